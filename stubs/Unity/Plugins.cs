// Stands in for the plug-ins that reach sign-in, device and ad services: Google Play Games, Etcetera and
// Google Mobile Ads. Each says on the console what it is asked to do.
using UnityEngine;

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		public static void Activate(){
			Debug.Log("PlayGamesPlatform.Activate");
		}
	}
}

public static class EtceteraAndroid {
	public static void cancelNotification(int notificationId){
		Debug.Log("EtceteraAndroid.cancelNotification " + notificationId);
	}

	public static void cancelAllNotifications(){
		Debug.Log("EtceteraAndroid.cancelAllNotifications");
	}
}

namespace GoogleMobileAds.Api {
	public class AdRequest {
	}

	public class InterstitialAd {
		public static int shown;
		string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId){
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request){
			loaded = true;
			Debug.Log("InterstitialAd.LoadAd " + adUnitId);
		}

		public bool IsLoaded(){
			return loaded;
		}

		public void Show(){
			shown++;
			Debug.Log("InterstitialAd.Show " + adUnitId);
		}
	}
}
