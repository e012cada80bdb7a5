/*
 * Floats its object to local y moveVal over timer seconds while fading its CanvasGroup alpha from
 * 1 to 0 over the same time, then destroys the object once the move ends.
 */
using UnityEngine;

public class CurrentMoveeffect : MonoBehaviour {

	public float moveVal = 250.0f;
	public float timer = 1.5f; 

	// Use this for initialization
	void Start () {
	
		iTween.MoveTo (gameObject, iTween.Hash("y",moveVal,
			"time",timer,
			"islocal",true,
			"easetype",iTween.EaseType.linear,
			"oncompletetarget",gameObject,"oncomplete","OnMoveComplete"));

		iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0.0f,"time",timer, "onupdate", "ChangeFadeValue", "onupdatetarget", gameObject));
	}

	public void ChangeFadeValue(float val)
	{
		gameObject.GetComponent<CanvasGroup>().alpha = val;
	}

	void OnMoveComplete()
	{
		Destroy (gameObject);
	}
}
