using UnityEngine;

/// <summary>
/// A row of the More Apps list holds one per app in scrollChildren; an app's own holds its widgets.
/// </summary>
public class ScrollChild : MonoBehaviour {
	public ScrollChild[] scrollChildren;
	public UILabel myLabel;
	public UITexture myTexture;
	public UIButton launchUrlButton;
	public GameObject myObject;
}
