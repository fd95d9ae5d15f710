/*
 * Holds the tuning values and game state that other scripts read each frame. Before each game, it
 * copies the current level's settings from LevelManager and enters GamePlay. Other code stops play
 * by setting the state back to None.
 */
using UnityEngine;
using AdvancedInspector;

public class GameManager : MonoBehaviour {
	public enum GameState {
		None,
		GamePlay
	}
	public static GameManager Instance;
	public float distanceBetweenPlayingDot;
	public float dotUpwardSpeed;
	public float rotationalSpeed;
	public int initialDot;
	public int playingDot;

	public int initialDirection;

	public bool isDirectionChange = false;

	public float timeAfterDirectionIsChange = 0f;

	public bool isRotationalSpeedChange = false;

	public float timeAfterRotationalSpeedIsChange = 0f;

	public float newRotationalSpeed;

	public GameState currentState;

	private int _fiveSecondNotificationId;

	/// <summary>
	/// On resume, this cancels the stored notification id and all other pending notifications.
	/// Pausing does nothing.
	/// </summary>
	void OnApplicationPause(bool isPause){
		if (isPause) {
			return;
		} else {
			EtceteraAndroid.cancelNotification (_fiveSecondNotificationId);
			EtceteraAndroid.cancelAllNotifications ();
		}
	}

	void Awake(){
		Instance = this;
	}

	void OnEnable(){
		EventManager.EventBeforePlay += Initialization;
	}

	void OnDisable(){
		EventManager.EventBeforePlay -= Initialization;
	}

	void Initialization(){
		rotationalSpeed = LevelManager.Instance.CurrentLevelDetail.rotationalSpeed;
		initialDot = LevelManager.Instance.CurrentLevelDetail.initialDot;
		playingDot = LevelManager.Instance.CurrentLevelDetail.playingDot;
		// The enum cast gives -1 for clockwise and 1 for anticlockwise, which is the sign
		// DotRotator multiplies into its rotation.
		initialDirection = (int)LevelManager.Instance.CurrentLevelDetail.initialDirection;
		isDirectionChange = LevelManager.Instance.CurrentLevelDetail.isDirectionChange;
		timeAfterDirectionIsChange = LevelManager.Instance.CurrentLevelDetail.timeAfterDirectionIsChange;
		isRotationalSpeedChange = LevelManager.Instance.CurrentLevelDetail.isRotationalSpeedChange;
		timeAfterRotationalSpeedIsChange = LevelManager.Instance.CurrentLevelDetail.timeAfterRotationalSpeedIsChange;
		newRotationalSpeed = LevelManager.Instance.CurrentLevelDetail.newRotationalSpeed;
		// This is set last, so code that checks for GamePlay sees the new level's values.
		currentState = GameState.GamePlay;
	}
}
