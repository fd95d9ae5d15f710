/*
 * Fades a black overlay to full opacity, swaps UI panels while the screen is covered, then fades
 * back and hides itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeManager : MonoBehaviour {
	public static FadeManager Instance;
	public Image imageBlack;
	public float fadInOrOutTime = 0.5f;

	void Awake(){
		// It starts hidden, and coroutines cannot start on an inactive object, so a caller must
		// activate it before calling ActiveThisWithFaddingEffect.
		Instance = this;
		gameObject.SetActive (false);
	}

	public void ActiveThisWithFaddingEffect(GameObject panel){
		StartCoroutine (FadingEffect (panel));
	}

	IEnumerator FadingEffect(GameObject panel){
		float count = 0f;
		while (count < 1f) {
			// Steps by the frame's time, so each half takes fadInOrOutTime seconds.
			count += Time.deltaTime / fadInOrOutTime;
			imageBlack.color = new Color (0, 0, 0, count);
			yield return null;
		}
		UIManager.Instance.InactiveAll ();
        if(panel!=null)
		 panel.SetActive (true);
		count = 0;
		while (count < 1) {
			count += Time.deltaTime / fadInOrOutTime;
			imageBlack.color = new Color (0, 0, 0, 1 - count);
			yield return null;
		}
		gameObject.SetActive (false);
	}
}
