// Stand-in for the AdMob ad service component: shows no ads, counts and logs requests and shows.
using UnityEngine;

public class AdMob : MonoBehaviour {
	public int requests, shows;

	public void RequestInterstitial(){
		requests++;
		Debug.Log("AdMob: RequestInterstitial " + requests);
	}

	public void ShowInterstitial(){
		shows++;
		Debug.Log("AdMob: ShowInterstitial " + shows);
	}
}
