using UnityEngine;

public class UIManager : MonoBehaviour {
	public static UIManager Instance;
	public GameObject[] panels;

	void Awake(){
		Instance = this;
	}

	public void InactiveAll(){
		foreach (GameObject panel in panels) {
			panel.SetActive (false);
		}
	}
}
