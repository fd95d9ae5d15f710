/*
 * Keeps one persistent cross-promotion object that, when the device has network access, posts
 * bundleId to three server endpoints and shows a main ad, a dialog box and a promo image from the
 * JSON replies. Each fetch coroutine goes on only if the request has no error and the reply text
 * contains "app_url". It then stores the app link and starts a loader coroutine that downloads the
 * image. Each loader waits until neither the rate prompt nor gameplay is active before showing its
 * UI. The static presentcrossPromo flag is shared with MoreApps: showing or removing the main ad
 * or the dialog sets or clears it, and PromoImageClick opens its link only while the flag is
 * false.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using MiniJSON;
using System.Collections.Generic;

public class CrossPromo : MonoBehaviour {

	public string bundleId;
	private string promoImageAppLink;
	private string dialogAppLink;
	public UITexture promoImage;
	public GameObject dialogBox;
	public UITexture dialogBoxImage;
	public UILabel okButtonText;
	public UILabel cancelButtonText;
	public UILabel titleText;
	public UILabel appName;
	public UITexture mainAd;
	public string mainAppLink;

	/// <summary>
	/// Marks that a promo overlay is on screen; the main ad, the dialog and the MoreApps panel set
	/// it, and their remove methods clear it.
	/// </summary>
	public static bool presentcrossPromo;
	public static bool generatedOnce;

	public static CrossPromo _instance;

	public bool promoImageLoaded;
	void Start () {

		// The first instance to reach Start keeps the object across scene loads; any later copy
		// destroys itself.
		if(!generatedOnce){

			_instance=this;
			DontDestroyOnLoad (gameObject);
			// Without network no fetch starts here, so no promo UI is shown unless
			// StartingCoroutingForCrossPromo is called later.
			if(Application.internetReachability != NetworkReachability.NotReachable){
				StartCoroutine(GetPromoApps());
				StartCoroutine(GetMainAd());
				StartCoroutine(GetDialogBox());
			}
			else{
				Debug.Log("no net");
			}

			generatedOnce=true;
		}
		else{
			Destroy (gameObject);
		}
	}

	IEnumerator GetMainAd(){

		string url="http://promo.example/crosspromo/index.php/admin/dashboard/getMainAdd";

		WWWForm wForm =new WWWForm ();
		wForm.AddField ("bundle_id",bundleId);
		WWW w = new WWW (url,wForm);
		yield return w;

		// The "app_url" substring check rejects replies that lack the fields read below before the
		// JSON is cast to a dictionary.
		if(w.error==null && w.text.Contains("app_url")){
			Debug.Log(w.text);
			IDictionary responseDic =(IDictionary)Json.Deserialize(w.text);
			string textureUrl=responseDic["main_image"].ToString();

			Debug.Log("texture url = "+textureUrl);
			mainAppLink=responseDic["app_url"].ToString();
			StartCoroutine(LoadMainAdImage(textureUrl));
		}
	}

	IEnumerator LoadMainAdImage(string url){

		WWW w = new WWW (url);

		yield return w;

		if(w.error==null){
			// Polls once per frame, so the ad appears only while neither the rate prompt nor
			// gameplay is active.
			while(RateMe.rateMeOn || GameManager.Instance.currentState==GameManager.GameState.GamePlay){
				yield return 0;
			}

			mainAd.gameObject.SetActive(true);
			presentcrossPromo = true;
			mainAd.mainTexture = w.texture;

		}
		
	}

	public void MainadAppUrlClick(){
		Application.OpenURL (mainAppLink);
	}

	public void RemoveMainAd(){
		mainAd.gameObject.SetActive (false);
		presentcrossPromo = false;
	}

	IEnumerator GetDialogBox(){
		string url="http://promo.example/crosspromo/index.php/admin/dashboard/DialogueBox";
		
		WWWForm wForm =new WWWForm ();
		wForm.AddField ("bundle_id",bundleId);
		WWW w = new WWW (url,wForm);
		yield return w;
		
		if(w.error==null && w.text.Contains("app_url")){
			IDictionary responseDic =(IDictionary)Json.Deserialize(w.text);
			string textureUrl=responseDic["promotion_image"].ToString();
			dialogAppLink=responseDic["app_url"].ToString();

			okButtonText.text = responseDic["app_download_text"].ToString();
			cancelButtonText.text = responseDic["app_cancel_text"].ToString();
			appName.text = responseDic["app_name"].ToString();
			titleText.text = responseDic["app_title"].ToString();
			StartCoroutine(LoadDialogImage(textureUrl));
			Debug.Log(w.text);
		}
	}
	
	IEnumerator LoadDialogImage(string url){
		
		WWW w = new WWW (url);
		
		yield return w;
		// A failed image download ends the coroutine and leaves the dialog hidden.
		if(w.error!=null){
			yield break;
		}

		while(RateMe.rateMeOn || GameManager.Instance.currentState==GameManager.GameState.GamePlay){
			yield return 0;
		}
		
		dialogBox.SetActive (true);
		presentcrossPromo = true;
		dialogBoxImage.mainTexture = w.texture;
	}
	
	public void DialogAppUrlClick(){
	
		Application.OpenURL (dialogAppLink);
	}
	
	public void RemoveDialogBox(){
	
		dialogBox.SetActive (false);
		presentcrossPromo = false;
	}
	

	/// <summary>
	/// Re-runs only the promo image and main ad fetches; the dialog box fetch is started only from
	/// Start.
	/// </summary>
	public void StartingCoroutingForCrossPromo(){
	
		StartCoroutine(GetPromoApps());
		StartCoroutine(GetMainAd());
	}
	public IEnumerator GetPromoApps(){

		string url="http://promo.example/crosspromo/index.php/admin/dashboard/promoImage";

		WWWForm wForm =new WWWForm ();
		wForm.AddField ("bundle_id",bundleId);
		WWW w = new WWW (url,wForm);
		yield return w;

		if(w.error==null && w.text.Contains("app_url")){
			IDictionary responseDic =(IDictionary)Json.Deserialize(w.text);
			string textureUrl=responseDic["promotion_image"].ToString();
			promoImageAppLink=responseDic["app_url"].ToString();
			StartCoroutine(LoadPromoImage(textureUrl));
			Debug.Log(w.text);
		}
	}
	
	IEnumerator LoadPromoImage(string url){
		
		WWW w = new WWW (url);
		
		yield return w;
		
		if(w.error==null){
			// Set as soon as the download succeeds, before the wait below, so it can be true while
			// the image is still hidden.
			promoImageLoaded = true;
			while(RateMe.rateMeOn || GameManager.Instance.currentState==GameManager.GameState.GamePlay){
				yield return 0;
			}
			promoImage.gameObject.SetActive(true);
			promoImage.mainTexture = w.texture;
		
		}
	}
	
	public void PromoImageClick(){
		// Clicks are ignored while another overlay holds the shared flag.
		if (!presentcrossPromo) {
						Application.OpenURL (promoImageAppLink);
				}
	}
}
