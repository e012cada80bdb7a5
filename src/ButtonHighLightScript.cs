using UnityEngine;

/// <summary>
/// Pulses its button's scale until the component and its tween are removed.
/// </summary>
public class ButtonHighLightScript : MonoBehaviour {

	void Start() {
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 1.2f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
}
