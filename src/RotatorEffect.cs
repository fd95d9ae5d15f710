using UnityEngine;

public class RotatorEffect : MonoBehaviour {
	public enum Effect {
		LevelClear
	}
	public static RotatorEffect Instance;
	public Effect effect;
	public Color levelClearColor = new Color (0.3f, 0.9f, 0.4f, 1f);

	void Awake(){
		Instance = this;
	}

	/// <summary>
	/// Level clear colours the wheel and grows it. DotRotator.Initialization resets both.
	/// </summary>
	public void ApplyEffect(){
		if (effect == Effect.LevelClear) {
			DotRotator.Instance.rendererRotator.material.color = levelClearColor;
			DotRotator.Instance.rendererRotator.transform.localScale = new Vector3 (0.6f, 0.6f, 1f);
		}
	}
}
