/*
 * Drives the spinning ring that dots are fired onto. On play, it resets the ring and places pooled
 * dots evenly around it. After play starts, a coroutine turns it each frame, flipping direction
 * and switching between two speeds on timers taken from GameManager. A dot from DotStack that hits
 * its trigger is snapped onto the rim and reparented here. When the stack is empty, a level-clear
 * sequence runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using System.Collections.Generic;

public class DotRotator : MonoBehaviour {

	public static DotRotator Instance;
	public Renderer rendererRotator;
	public Renderer rendererArrow;
	public TextMesh arrowsLeft;
	public List<GameObject> listRotatingDot = new List<GameObject>();

	private int direction;
	private float rotationalSpeed;
	private bool isDirectionChange;
	private bool isSpeedChange;
	private float timeForChangeDirection;
	private float timeForChangeSpeed;
	private float radialDistance;

	void Awake(){
		Instance = this;
		Application.targetFrameRate = 60;
	}

	// Use this for initialization
	void Start () {
		// This is the radius where attached dots sit: the rotator's half-height plus the arrow's
		// half-height, less 0.1.
		radialDistance = rendererRotator.bounds.extents.y + rendererArrow.bounds.extents.y - 0.1F;
		if (Advertisement.isSupported)
		{
			Advertisement.allowPrecache = true;
			Advertisement.Initialize ("YOUR_ADS_GAME_ID", false);  // Pass the gameId
		}
		else
		{
			Debug.Log("Platform not supported");
		}
	}

	void OnEnable(){
		EventManager.EventOnPlay += Initialization;
		EventManager.EventAfterPlay += SpinDotRotator;
	}

	void OnDisable(){
		EventManager.EventOnPlay -= Initialization;
		EventManager.EventAfterPlay -= SpinDotRotator;
	}


	void OnTriggerEnter2D(Collider2D other){
		// Only dots parented to the stack count. Dots already on the ring are parented here, so
		// they are ignored.
		if (other.transform.parent == DotStack.Instance.transform) {
			if (GameManager.Instance.currentState == GameManager.GameState.GamePlay) {
				SoundManager.Instance.PlayAudioSourceWithName ("Arrow_Push");
			}
			DotStack.Instance.StopAllCoroutines ();
			GameObject firstDot = DotStack.Instance.listDotStack [0];
			float previousPositionY = firstDot.transform.position.y;
			// The front dot is placed directly below the centre, at radialDistance.
			firstDot.transform.position = new Vector3 (0, -radialDistance + transform.position.y, 0);
			float newPositionY = firstDot.transform.position.y;
			DotStack.Instance.listDotStack.Remove (firstDot);
			listRotatingDot.Add (firstDot);
			firstDot.transform.SetParent (transform);
			// The stack shifts by the same distance the front dot jumped (upward if it rose), so
			// the next dot keeps its spacing behind the one just attached. The dot was reparented
			// first, so this move does not carry it.
			DotStack.Instance.transform.position -= new Vector3 (0, previousPositionY - newPositionY, 0);
			Debug.LogError ("InsideTrigger");
			if (DotStack.Instance.listDotStack.Count == 0) {
				StartCoroutine (EffectClearLevel ());
			}
		}
	}

	void CheckForDirectionChange(){
		// Each flip adds one interval to the deadline instead of counting from now, so flips keep
		// a fixed schedule. For example, an interval of 2 starting at time 10 flips after 12, 14
		// and 16.
		if (isDirectionChange && Time.time > timeForChangeDirection) {
			if (direction == 1) {
				direction = -1;
			} else {
				direction = 1;
			}
			timeForChangeDirection += GameManager.Instance.timeAfterDirectionIsChange;
		}
	}

	void CheckForSpeedChange(){
		if (isSpeedChange && Time.time > timeForChangeSpeed) {
			if (rotationalSpeed == GameManager.Instance.rotationalSpeed) {
				rotationalSpeed = GameManager.Instance.newRotationalSpeed;
			} else {
				rotationalSpeed = GameManager.Instance.rotationalSpeed;
			}
			timeForChangeSpeed += GameManager.Instance.timeAfterRotationalSpeedIsChange;
		}
	}

	IEnumerator CoroutineSpinDotRotator(){
		while (GameManager.Instance.currentState == GameManager.GameState.GamePlay) {
			CheckForDirectionChange ();
			CheckForSpeedChange ();
			// The turn is degrees per second times direction (1 or -1), so a speed of 90 turns a
			// quarter circle each second.
			transform.Rotate (new Vector3 (0, 0, direction * Time.deltaTime * rotationalSpeed));
			yield return null;
		}
	}

	IEnumerator EffectClearLevel(){
		yield return null;
		yield return null;
		if (GameManager.Instance.currentState == GameManager.GameState.GamePlay) {
			print ("cleared");
			// Leaving GamePlay ends the spin loop and stops InputManager from pushing, and a
			// second clear cannot pass the check above.
			GameManager.Instance.currentState = GameManager.GameState.None;
          // The stored progress is the 1-based number of the level just cleared, and it only
          // increases.
          if(LevelLockManager.instance.getNumberOfLevelsCrossed()<LevelManager.currentLevelIndex+1)
            LevelLockManager.instance.setNumberOfLevelsCrossed(LevelManager.currentLevelIndex+1);
			Debug.Log ("my current level = " + LevelManager.currentLevelIndex);
            // "Fail" counts clears here, starting at 0 if the key is missing. On the fourth clear
            // since the last reset, an interstitial is shown and the count returns to 0, unless
            // "RemoveAds" exists.
            PlayerPrefs.SetInt("Fail", PlayerPrefs.GetInt("Fail") + 1);

            if (!PlayerPrefs.HasKey("RemoveAds") && PlayerPrefs.GetInt("Fail") > 3)
            {

                GoogleMobileAdsDemoScript._instance.ShowInterstitial();
                PlayerPrefs.SetInt("Fail", 0);
          
            }
            RotatorEffect.Instance.effect = RotatorEffect.Effect.LevelClear;
			RotatorEffect.Instance.ApplyEffect();
			DotRotator.Instance.arrowsLeft.text = string.Empty;
          
		}
	}

	void Initialization(){
		rendererRotator.gameObject.transform.localPosition = Vector3.zero;
		rendererRotator.gameObject.transform.rotation = Quaternion.identity;
		rendererRotator.gameObject.transform.localScale = new Vector3 (0.5f, 0.5f, 1f);
		rendererRotator.material.color = Color.white;
		transform.rotation = Quaternion.identity;
		listRotatingDot.Clear ();
		int numberOfDot = GameManager.Instance.initialDot;
		// This spaces the dots evenly. For example, 4 dots give 90 degrees, placing them at 0, 90,
		// 180 and 270 around the centre.
		float angle = 360f / numberOfDot;
		for (int i = 0; i < numberOfDot; i++){
			GameObject dot = PoolManager.Instance.GetPooledObj ("Dot",-1);
			Vector3 pos = new Vector3 ();
			pos.x = Mathf.Cos (i * angle * Mathf.Deg2Rad) * (radialDistance);
			pos.y = Mathf.Sin (i * angle * Mathf.Deg2Rad) * (radialDistance) + transform.position.y;
			pos.z = 0f;
			dot.transform.position = pos;
			dot.transform.rotation = Quaternion.FromToRotation(Vector3.up, transform.position - dot.transform.position); // to shoot the dots from the centre
			dot.transform.SetParent (transform);
			dot.SetActive (true);
			listRotatingDot.Add (dot);
		}
	}

	void SpinDotRotator(){
		Debug.LogError ("TouchedHere");
		// This shows the starting arrow count, which InputManager then lowers on each push.
		arrowsLeft.text = DotStack.Instance.listDotStack.Count.ToString ();
		direction = GameManager.Instance.initialDirection;
		rotationalSpeed = GameManager.Instance.rotationalSpeed;
		isDirectionChange = GameManager.Instance.isDirectionChange;
		isSpeedChange = GameManager.Instance.isRotationalSpeedChange;
		timeForChangeDirection = Time.time + GameManager.Instance.timeAfterDirectionIsChange;
		timeForChangeSpeed = Time.time + GameManager.Instance.timeAfterRotationalSpeedIsChange;
		StartCoroutine (CoroutineSpinDotRotator());
	}
}
