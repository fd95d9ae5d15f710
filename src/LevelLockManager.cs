using UnityEngine;

public class LevelLockManager : MonoBehaviour {
	public static LevelLockManager instance;

	void Awake(){
		instance = this;
	}

	public int getNumberOfLevelsCrossed(){
		return PlayerPrefs.GetInt ("LevelsCrossed");
	}

	public void setNumberOfLevelsCrossed(int levelsCrossed){
		PlayerPrefs.SetInt ("LevelsCrossed", levelsCrossed);
	}
}
