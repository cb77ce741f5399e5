/*
 * Caches its object's Animator on Awake and adds points to the shared StaticVariables.mScore.
 */
using UnityEngine;

public class ClickListeners : MonoBehaviour
{
	public Animator anim { get; private set; }//TRex Animator

	void Awake()
	{
		anim = GetComponent<Animator>();
	}

	public void AddUpScore(int points, string type, bool show)
	{
		StaticVariables.mScore += points;
	}
}
