// Stand-in for the ConsoliAds ad SDK: there is no ad network here. Each interstitial request is
// printed and its placement index kept in requests, where the host can read it; no ad is ever
// shown and nothing is ever paid.
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();

	public readonly List<int> requests = new List<int>();

	public void ShowInterstitial(int sceneIndex)
	{
		Debug.Log("ConsoliAds: interstitial asked for placement " + sceneIndex + ", none shown");
		requests.Add(sceneIndex);
	}
}
