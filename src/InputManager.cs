/*
 * During play, each new single touch or each Space key press pushes the dot stack and lowers the
 * displayed arrow count by one, stopping at 0.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {
    public TextMesh ArrowRemText;

	void Update () {
		if (GameManager.Instance.currentState == GameManager.GameState.GamePlay && Input.touchCount == 1) {

			if (Input.GetTouch(0).phase == TouchPhase.Began){
				DotStack.Instance.PushDotStackUpward ();
                // Because the label is parsed, its text must hold a plain integer whenever play is
                // active.
                int rem = int.Parse(ArrowRemText.text) - 1;
                if (rem >= 0)
                    ArrowRemText.text = rem.ToString();
				
			}
		
		}
	
        if(GameManager.Instance.currentState == GameManager.GameState.GamePlay && Input.GetKeyDown(KeyCode.Space))
        {
            DotStack.Instance.PushDotStackUpward();
            int rem = int.Parse(ArrowRemText.text) - 1;
            if (rem >= 0)
                ArrowRemText.text = rem.ToString();
        }
    }
}
