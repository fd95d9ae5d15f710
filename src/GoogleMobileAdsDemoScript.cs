using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public static GoogleMobileAdsDemoScript _instance;
	public string interstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	private InterstitialAd interstitial;

	void Awake(){
		_instance = this;
	}

	void Start(){
		RequestInterstitial ();
	}

	void RequestInterstitial(){
		interstitial = new InterstitialAd (interstitialAdUnitId);
		interstitial.LoadAd (new AdRequest ());
	}

	/// <summary>
	/// Shows the loaded interstitial, then loads the next.
	/// </summary>
	public void ShowInterstitial(){
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			RequestInterstitial ();
		}
	}
}
