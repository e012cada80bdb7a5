/*
 * Runs a timed freeze power-up overlay. OnEnableFreeze shows a blue image at its starting colour
 * and fills a timer. Update drains both while StaticVariables.m_bFreezePowerUp is true, and
 * OnDisableFreeze hides them and clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreezePowerUpScript : MonoBehaviour {

	public GameObject	_FreezeBlueImg;

	public Image	_FreezeTimer;

	private float	_fFreezeTime;

	private Color	_OldColor;

	#region Functions

	#region Enable and Disable Freeze

	public void OnEnableFreeze() {
		_FreezeBlueImg.SetActive(true);

		_FreezeBlueImg.GetComponent<Image>().color = _OldColor;

		_fFreezeTime = StaticVariables.m_fFreezeTime;

		_FreezeTimer.fillAmount = 1f;
	}

	public void OnDisableFreeze() {
		_FreezeTimer.fillAmount = 0f;
		StaticVariables.m_bFreezePowerUp = false;
		_FreezeBlueImg.SetActive(false);
	}

	#endregion on enable and disable freeze

	#endregion functions

	#region MonoBehaviour Functions

	void Start() {
		_OldColor = _FreezeBlueImg.GetComponent<Image>().color;
	}

	void Update() {

		if(!StaticVariables.m_bFreezePowerUp) {
			return;
		}

		_fFreezeTime -= Time.deltaTime;

		float _timeVal = _fFreezeTime / StaticVariables.m_fFreezeTime;

		_FreezeTimer.fillAmount = _timeVal;

		// The overlay fades with time left but never below 0.15 alpha. An original alpha of 0.8
		// gives 0.4 at half time, and 0.08 at a tenth, which is raised to 0.15.
		float _alphaVal = _timeVal * _OldColor.a;

		if(_alphaVal < 0.15f) {
			_alphaVal = 0.15f;
		}

		_FreezeBlueImg.GetComponent<Image>().color = new Color(_OldColor.r, _OldColor.g, _OldColor.b, _alphaVal);

		if(_fFreezeTime <= 0f) {
			OnDisableFreeze();
		}

	}
	#endregion MonoBehaviour functions
}
