/*
 * StartGame fires three static events in a fixed order: before-play, on-play, then after-play.
 * Level settings load first, objects are built next, and spinning begins last.
 */
using UnityEngine;

public class EventManager : MonoBehaviour {

	public delegate void ThisDelegate();
	public static event ThisDelegate EventBeforePlay;
	public static event ThisDelegate EventOnPlay;
	public static event ThisDelegate EventAfterPlay;

	public static EventManager Instance;

	void Awake(){
		Instance = this;
	}

	public void StartGame(){
		if (EventBeforePlay != null) {
			EventBeforePlay ();
		}
		if (EventOnPlay != null) {
			EventOnPlay ();
		}
		if (EventAfterPlay != null) {
			EventAfterPlay ();
		}
	}
}
