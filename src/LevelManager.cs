/*
 * Stores per-level settings keyed by level number and exposes the entry for the static current
 * index. GameManager copies that entry at game start.
 */
using UnityEngine;
using System;
using AdvancedInspector;

[AdvancedInspector]
public class LevelManager : MonoBehaviour {

	public static LevelManager Instance;
	/// <summary>
	/// This index is static, and DotRotator reads it when recording cleared levels.
	/// </summary>
	public static int currentLevelIndex = 0;

	public enum Direction{
		ClockWise = -1,
		AntiClockWise = 1
	}
	[Serializable]
	public class LevelDetail{
		public float rotationalSpeed;
		public int initialDot;
		public int playingDot;
		public Direction initialDirection;
		public bool isDirectionChange = false;
		public float timeAfterDirectionIsChange = 0f;
		public bool isRotationalSpeedChange = false;
		public float timeAfterRotationalSpeedIsChange = 0f;
		public float newRotationalSpeed;
	}


	[Serializable]
	public class IntLevelDetailDictionary : UDictionary<int, LevelDetail>{}

	[Inspect]
	public IntLevelDetailDictionary dictionaryLevelDetail = new IntLevelDetailDictionary();

	public LevelDetail CurrentLevelDetail {
		get {
			return dictionaryLevelDetail [currentLevelIndex];
		}
	}

	void Awake(){
		Instance = this;
	}
}
