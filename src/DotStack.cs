/*
 * Holds the column of dots waiting below the rotator and moves it upward on each push. On play,
 * the column is rebuilt from pooled dots, spaced evenly downward. DotRotator removes the front dot
 * when it reaches the ring.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DotStack : MonoBehaviour {
	public static DotStack Instance;
	public List<GameObject> listDotStack = new List<GameObject> ();

	private float speed;

	void Awake(){
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		speed = GameManager.Instance.dotUpwardSpeed;
	}

	void OnEnable(){
		EventManager.EventOnPlay += Initialization;
	}

	void OnDisable(){
		EventManager.EventOnPlay -= Initialization;
	}

	public void PushDotStackUpward(){
		CurveArch.Instance.CurveArchLineEffect ();
		StartCoroutine (CoroutinePushDotStackUpward ());
	}

	IEnumerator CoroutinePushDotStackUpward(){
		// The column climbs until the front dot reaches the rotator's lower edge, the stack is
		// empty, or play ends. DotRotator's trigger also halts it through StopAllCoroutines.
		while (GameManager.Instance.currentState == GameManager.GameState.GamePlay && listDotStack.Count > 0 && listDotStack [0].transform.position.y < DotRotator.Instance.rendererRotator.bounds.min.y) {
			transform.Translate (new Vector3 (0, Time.deltaTime * speed, 0));
			yield return null;
		}
	}

	void Initialization(){
		transform.position = Vector3.zero;
		transform.rotation = Quaternion.identity;
		listDotStack.Clear ();
		int numberOfDot = GameManager.Instance.playingDot;
		float distance = GameManager.Instance.distanceBetweenPlayingDot;
		DotRotator.Instance.rendererRotator.transform.rotation = Quaternion.identity;
		float radRotator = DotRotator.Instance.rendererRotator.bounds.extents.y;
		// This is the first dot's height. For example, a rotator half-height of 1 and a spacing of
		// 0.5 give -(1.5)+0.9 = -0.6, with later dots at -1.1, -1.6 and so on.
		float newPosY = -(radRotator + distance) + 0.9f;
		for (int i = 0; i < numberOfDot; i++) {
			GameObject dot = PoolManager.Instance.GetPooledObj ("Dot",-1);
			dot.transform.position = new Vector3 (0, newPosY, 0);
			dot.transform.rotation = Quaternion.identity;
			dot.SetActive (true);
			listDotStack.Add (dot);
			dot.transform.SetParent (transform);
			newPosY -= distance;
		}
	}
}
