using UnityEngine;

public class Phala : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void EEen()
    {
    }

    public void Chart()
    {
    }
}
