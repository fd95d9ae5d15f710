/*
 * Keeps one persistent object that downloads an app list as JSON and fills two grids. Apps under
 * "list1" are packed itemsInOneList per ScrollChild row into moreAppsGrid, and apps under "list2"
 * get one child each in featuredAppsGrid. Entries whose bundle_id equals myBundleId are skipped.
 * Links are appended to lists in creation order, and the click handlers rebuild list indexes from
 * the GameObject names given during creation. The panel opens only while
 * CrossPromo.presentcrossPromo and RateMe.rateMeOn are both false.
 */
using UnityEngine;
using System.Collections;
using MiniJSON;
using System.Collections.Generic;

public class MoreApps : MonoBehaviour {
	
	public string myBundleId;
	public GameObject moreAppsButton;
	public GameObject moreAppsPanel;
	public GameObject scrollChildPrefab;
	public GameObject featuredChildPrefab;
	public UIGrid moreAppsGrid;
	public UIGrid featuredAppsGrid;
	public static bool moreAppsFound;
	public int itemsInOneList;
	public GameObject myScroll;

	/// <summary>
	/// Filled in the order icon buttons get listeners; InstallClick indexes it by row and slot, so
	/// this order must match creation.
	/// </summary>
	private List<string>moreAppLinks=new List<string>();
	private List<string>featuredAppLinks=new List<string>();
	private int myListCount;
	private int iconsAppsChildCreated;

	private int noOfElementsCreated;
	private int featuredCount;

	public static MoreApps _instance;
	public static bool generatedOnce;
	void Start () {
		if(!generatedOnce){
			_instance=this;
			DontDestroyOnLoad (gameObject);
			if(Application.internetReachability != NetworkReachability.NotReachable){
				StartCoroutine("GetMoreApps");
			}
			generatedOnce=true;
		}
		else{
			Destroy (gameObject);
		}
	}

	public void CallMoreApps(){
		// Claims the shared flag, so CrossPromo's promo image click is ignored while the panel is
		// open.
		if(!CrossPromo.presentcrossPromo && !RateMe.rateMeOn){
			Debug.Log("get more aps");
			moreAppsPanel.SetActive(true);
			CrossPromo.presentcrossPromo = true;
		}
	}

	IEnumerator GetMoreApps(){
		string url="http://promo.example/crosspromo/index.php/admin/dashboard/getApps";
		
		WWW w = new WWW (url);
		yield return w;
		
		Debug.Log (w.text);
		if(w.error==null){
			if(w.text.Contains("list")){
				
				IDictionary responseDic =(IDictionary)Json.Deserialize(w.text);
				IDictionary responseListDict = (IDictionary)responseDic["list"];
				IDictionary responseListDictIcons = (IDictionary)responseListDict["list1"];
				myListCount = responseListDictIcons.Count;

				// i is the 1-based JSON key; the inner loop advances it after every slot but the
				// last, so with itemsInOneList 3 row one reads keys 1, 2, 3 and the outer i++
				// moves to 4.
				for(int i=1;i<=responseListDictIcons.Count;i++){
					iconsAppsChildCreated++;
					GameObject scrollChild = (GameObject)Instantiate(scrollChildPrefab);
					scrollChild.transform.parent = moreAppsGrid.transform;
					scrollChild.transform.localScale = Vector3.one;
					// Rows above 9 get a "9" prefix, so row 12 is named "912" and InstallClick
					// subtracts 900 to get 12 back.
					if(iconsAppsChildCreated>9){
						scrollChild.transform.name = "9"+iconsAppsChildCreated;
					}
					else{
						scrollChild.transform.name = iconsAppsChildCreated.ToString();
					}
						
					
					ScrollChild childScript = scrollChild.GetComponent<ScrollChild>();
					
					for(int j=0;j<itemsInOneList;j++){
						
						// Once i passes the last key, the remaining slots in this row are hidden.
						if(i<=responseListDictIcons.Count){
							IDictionary parentDict = (IDictionary)responseListDictIcons[i.ToString()];
							if(this.myBundleId.CompareTo(parentDict["bundle_id"].ToString())!=0){
								childScript.scrollChildren[j].myLabel.text = parentDict["app_name"].ToString();
								
								if(parentDict.Contains("app_url")){
									childScript.scrollChildren[j].launchUrlButton.onClick.Add(new EventDelegate(InstallClick));
									moreAppLinks.Add(parentDict["app_url"].ToString());
								}
								
								string imageUrl = parentDict["promotion_image"].ToString();
								WWW ww = new WWW(imageUrl);
								// Each icon image is awaited before the next slot is filled, so
								// icons load one at a time.
								yield return ww;
								childScript.scrollChildren[j].myTexture.mainTexture = ww.texture;
								noOfElementsCreated++;
							}
							else{
								// A skipped own-app entry hides its slot if it is the last key;
								// otherwise j steps back while i still advances, so the same slot
								// is refilled from the next key.
								if(i==responseListDictIcons.Count){
									childScript.scrollChildren[j].myObject.SetActive(false);
								}
								else{
									j=j-1; 
								}
							}
						}
						else{
							childScript.scrollChildren[j].myObject.SetActive(false);
						}

						if(j!=itemsInOneList-1){
							i++;
						}
					}
				}
				
				// With 2 per row and fewer than 7 icons, or 3 per row and fewer than 10, myScroll
				// is destroyed; other row sizes keep it.
				if(itemsInOneList==2){
					if(noOfElementsCreated<7){
						Destroy(myScroll);
					}
				}
				else if(itemsInOneList==3){
					if(noOfElementsCreated<10){
						Destroy(myScroll);
					}
				}

				moreAppsGrid.Reposition();


				IDictionary responseListFeatured = (IDictionary)responseListDict["list2"];

				for(int i=1;i<=responseListFeatured.Count;i++){
					IDictionary parentDict = (IDictionary)responseListFeatured[i.ToString()];
					if(this.myBundleId.CompareTo(parentDict["bundle_id"].ToString())!=0){

						featuredCount++;

						GameObject scrollChild = (GameObject)Instantiate(featuredChildPrefab);
						scrollChild.transform.parent = featuredAppsGrid.transform;
						scrollChild.transform.localScale = Vector3.one;
						if(featuredCount>9){
							scrollChild.transform.name = "9"+featuredCount;
						}
						else{
							scrollChild.transform.name = featuredCount.ToString();
						}
					
						ScrollChild childScript = scrollChild.GetComponent<ScrollChild>();


							// A featured child holds one link; InstallClickFeatured reads the
							// child's name as its 1-based index.
							if(parentDict.Contains("app_url")){
								childScript.launchUrlButton.onClick.Add(new EventDelegate(InstallClickFeatured));
								featuredAppLinks.Add(parentDict["app_url"].ToString());
							}
							
							string imageUrl = parentDict["dialogue_image"].ToString();
							WWW ww = new WWW(imageUrl);
							yield return ww;
							childScript.myTexture.mainTexture = ww.texture;
						
					
						featuredAppsGrid.Reposition();
					}
				}
				moreAppsFound = true;
				// moreAppsFound is set in any case, but the button is shown only if neither the
				// rate prompt nor gameplay is active at this moment.
				if(!RateMe.rateMeOn && GameManager.Instance.currentState!=GameManager.GameState.GamePlay){
					moreAppsButton.SetActive(true);
				}
			}
			else{
				Debug.Log("empty");
			}
		}

	}

	IEnumerator FetchMoreAppImages(UITexture imageContainer,string imageUrl){
		WWW w = new WWW (imageUrl);
		yield return w;
		imageContainer.mainTexture = w.texture;
	}

	
	void InstallClick(){

		int current=0;
		// The grandparent name is the row and the parent name the 1-based slot, and a failed parse
		// leaves 0; row "2", slot "3" with 3 per row gives index (2-1)*3+(3-1)=5.
		int.TryParse(UIButton.current.transform.parent.parent.name,out current);
		int child=0;
		int.TryParse(UIButton.current.transform.parent.name,out child);
		if(current > 900){
			current-=900;
		}
		Application.OpenURL(moreAppLinks[(current-1)*itemsInOneList+(child-1)]);
	}

	void InstallClickFeatured(){
		Debug.Log (UIButton.current.transform.name);
		int child=0;
		int.TryParse(UIButton.current.transform.name,out child);
		// Undoes the "9" prefix, so "911" becomes index 11-1=10.
		if(child > 900){
			child-=900;
		}
		Application.OpenURL(featuredAppLinks[child-1]);
	}

    
	public void DeactivateMoreApps(){
		moreAppsPanel.SetActive(false);
		CrossPromo.presentcrossPromo = false;
	}
}
