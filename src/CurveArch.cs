/*
 * Shows a "normal" or "stretched" arch object, one at a time, in response to pushes of the dot
 * stack. Each push shows the normal one for three frames, then switches to the stretched one if
 * more than one dot is still queued. Before each game starts, the stretched one is shown.
 */
using UnityEngine;
using System.Collections;

public class CurveArch : MonoBehaviour {

	public static CurveArch Instance;

	public GameObject gameObjectInNormalCondition;
	public GameObject gameObjectInStrachedCondition;

	void Awake(){
		Instance = this;
	}

	void OnEnable(){
		EventManager.EventBeforePlay += Initialization;
	}

	void OnDisable(){
		EventManager.EventBeforePlay -= Initialization;
	}

	public void CurveArchLineEffect(){
		// Stopping earlier runs means that with rapid pushes, an older coroutine cannot switch the
		// objects after a newer one has started.
		StopAllCoroutines ();
		StartCoroutine (EffectCurveArchLine ());
	}

	IEnumerator EffectCurveArchLine(){
		gameObjectInNormalCondition.SetActive (true);
		gameObjectInStrachedCondition.SetActive (false);
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		if (DotStack.Instance.listDotStack.Count > 1) {
			gameObjectInNormalCondition.SetActive (false);
			gameObjectInStrachedCondition.SetActive (true);
		}
		yield return null;
	}

	void Initialization(){
		gameObjectInNormalCondition.SetActive (false);
		gameObjectInStrachedCondition.SetActive (true);
	}
}
