using UnityEngine;

public class RateMe : MonoBehaviour {
	/// <summary>
	/// True while the rate-me dialog is up; promotions wait for it.
	/// </summary>
	public static bool rateMeOn;
}
