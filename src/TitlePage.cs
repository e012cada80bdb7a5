/*
 * Runs the title screen intro. Start hides the title and the tap-to-play text by zeroing their
 * alpha, then a coroutine blinks the letter B on an uneven rhythm, fades the title in with an
 * iTween value tween, and pulses the prompt without end. Taps do nothing until the coroutine sets
 * isStartPlaying, after which OnButtonClick loads MenuScene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TitlePage : MonoBehaviour
{
    public Image obj_LetterB, obj_Title;
    public Text obj_TapToPlay;
    private bool isStartPlaying;

    /// <summary>
    /// Base blink interval in seconds. The blink steps scale it, so the blink sequence lasts 0.35 ×
    /// 7 + 0.0875 + 0.175 + 0.525 ≈ 3.24 s.
    /// </summary>
    private float delayTime = 0.35f;
    public void OnButtonClick()
    {
        if (isStartPlaying)
        {
            SceneManager.LoadScene("MenuScene");
        }
    }
    // Use this for initialization
    void Start()
    {
        onUpdateTitle(0f);
        onUpdateText(0f);
        StartCoroutine(playTitleEffect());
    }

    IEnumerator playTitleEffect()
    {
        obj_LetterB.enabled = false;

        yield return new WaitForSeconds(delayTime);
        obj_LetterB.enabled = true;
        yield return new WaitForSeconds(delayTime);
        obj_LetterB.enabled = false;
        yield return new WaitForSeconds(delayTime);
        obj_LetterB.enabled = true;
        yield return new WaitForSeconds(delayTime * 0.25f);
        obj_LetterB.enabled = false;
        yield return new WaitForSeconds(delayTime);
        obj_LetterB.enabled = true;
        yield return new WaitForSeconds(delayTime * 0.5f);
        obj_LetterB.enabled = false;
        yield return new WaitForSeconds(delayTime);
        obj_LetterB.enabled = true;
        yield return new WaitForSeconds(delayTime * 1.5f);
        obj_LetterB.enabled = false;
        yield return new WaitForSeconds(delayTime);
        obj_LetterB.enabled = true;
        yield return new WaitForSeconds(delayTime);
        // iTween runs a value from 0 to 1 over 4 s and calls onUpdateTitle by name on this object
        // at each update, so renaming that method stops the fade without any error.
        iTween.ValueTo(obj_Title.gameObject, iTween.Hash("from", 0f, "to", 1f,
                                                               "onupdate", "onUpdateTitle",
                                                               "onupdatetarget", this.gameObject, "time", 4));
        // Taps start working about 6.74 s after Start, half a second before the title fade ends.
        yield return new WaitForSeconds(3.5f);
        isStartPlaying = true;
        // Pings the prompt alpha between 0 and 1, taking 1.5 s each way.
        iTween.ValueTo(obj_Title.gameObject, iTween.Hash("from", 0f, "to", 1f,
                                                               "onupdate", "onUpdateText",
                                                               "onupdatetarget", this.gameObject,
                                                                   "time", 1.5f, "looptype", iTween.LoopType.pingPong));

    }
    /// <summary>
    /// Each callback rebuilds the colour as white with the given alpha, which replaces any tint set
    /// on the graphic.
    /// </summary>
    public void onUpdateTitle(float val)
    {
        obj_Title.color = new Color(1f, 1f, 1f, val);
    }

    public void onUpdateTitleB(float val)
    {
        obj_LetterB.color = new Color(1f, 1f, 1f, val);
    }

    public void onUpdateText(float val)
    {
        obj_TapToPlay.color = new Color(1f, 1f, 1f, val);
    }
}
