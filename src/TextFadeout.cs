using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows its Text at once and fades it out after a pause.
/// </summary>
public class TextFadeout : MonoBehaviour {

	public float f_ShowTime = 1.5f;
	public float f_FadeTime = 0.5f;

	public void Fadein() {
		iTween.Stop(gameObject);
		OnFadeUpdate(1f);
	}

	public void FadeOut() {
		iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", f_FadeTime, "delay", f_ShowTime, "easetype", iTween.EaseType.linear, "onupdate", "OnFadeUpdate"));
	}

	void OnFadeUpdate(float val) {
		Text _text = GetComponent<Text>();
		_text.color = new Color(_text.color.r, _text.color.g, _text.color.b, val);
	}
}
