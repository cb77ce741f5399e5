/*
 * Keeps the object on terrain using downward rays on layer 8 that start range units above it.
 * Terrain reached within the first ray snaps the object up onto it. When no terrain lies within
 * half a unit below, the object falls at speed units per second.
 */
using UnityEngine;

public class GravityScript : MonoBehaviour {
    public float range = 10.0f;
    private float speed = 15f;
    // Use this for initialization
    void Start () {
}
 
    // Update is called once per frame
    void Update () {
    RaycastHit hit;
    int layerMask = 1 << 8;
        Vector3 position; 
        position = new Vector3(transform.position.x, transform.position.y + range, transform.position.z);
        if (Physics.Raycast(position, transform.TransformDirection(Vector3.down), out hit, range, layerMask))
        {
            if (hit.transform.tag == "Terrain")
            {
                // This is the hit point's height; for example, an object at 1.9 casts from 11.9,
                // so terrain hit 9.9 down gives 2.
                float y = position.y - hit.distance;
                transform.position = new Vector3(transform.position.x, y, transform.position.z);
            }
        }
        else
        {
             position = new Vector3(transform.position.x, transform.position.y + range, transform.position.z);
            if (!Physics.Raycast(position, transform.TransformDirection(Vector3.down), out hit, range + 0.5f, layerMask))
            {
                transform.Translate(Vector3.down* speed* Time.deltaTime);
            }
        }
    }
}
