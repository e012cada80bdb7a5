/*
 * Steps the player through eleven tutorial screens, numbered 0 to 10 in tutorialId. Each step
 * shows one arrow, attaches a ButtonHighLightScript to the matching control and sets the caption.
 * It also strips the highlight from the previous step's control. OnButtonClick advances the step,
 * with a 0.25 s lockout between taps, and a click on the last screen sends the player to
 * LoadingPage with MenuScene stored as the destination.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialHandler : MonoBehaviour
{
    /// <summary>
    /// Cleared on every accepted click and set again by InvokeTouch 0.25 s later, so rapid taps
    /// cannot skip steps.
    /// </summary>
    private bool isButtonEnabled = true;
    public GameObject btn_Shoot, btn_Aim, btn_Reload, btnDistraction, btn_BulletCount, btn_Grenade,
                      btn_HealthPack, btn_Freeze, btn_ZombieIndication, btn_Pause;

    public GameObject arr_Shoot, arr_Aim, arr_Reload, arr_distraction, arr_BulletCount, arr_Grenade,
                      arr_HealthPack, arr_Freeze, arr_ZombieIndication, arr_Pause;
    /// <summary>
    /// Current step, starting at 0. It only grows, and the value 10 is the final screen.
    /// </summary>
    private int tutorialId;

    public Text tutorailTxt;

    /// <summary>
    /// Each enable redraws the current step. The arrows are switched off first so that only that
    /// step's arrow shows.
    /// </summary>
    void OnEnable()
    {
        DisableAllArrows();
        SetTutorial();
    }
    public void OnButtonClick()
    {
        if (isButtonEnabled == false)
            return;

        if (EffectsSoundManager.Instance)
        {
            EffectsSoundManager.Instance.PlayButtonSound();
        }
        isButtonEnabled = false;
        DisableAllArrows();
        // Below 10 the step advances. At 10 the caption already shows the completion message, so
        // this click leaves the tutorial. From 0, ten clicks reach step 10 and the eleventh loads
        // the scene.
        if (tutorialId != 10)
        {
            tutorialId++;
            SetTutorial();
            // Invoked by method name, so renaming InvokeTouch would leave the button locked for
            // good.
            Invoke("InvokeTouch", 0.25f);
        }
        else
        {
            // Stores the destination scene in a shared static before switching to LoadingPage.
            StaticVariables.str_SceneToLoad = "MenuScene";
            SceneManager.LoadScene("LoadingPage");
        }
    }
    void InvokeTouch()
    {
        isButtonEnabled = true;
    }
    /// <summary>
    /// Each case undoes the previous step's highlight and then sets up its own, so the cases must
    /// be entered in order 0, 1, 2 and so on. Jumping ahead would leave an earlier button still
    /// highlighted. Ids outside 0–10 match no case and change nothing.
    /// </summary>
    void SetTutorial()
    {
        switch (tutorialId)
        {
            case 0:
                arr_Shoot.SetActive(true);
                btn_Shoot.AddComponent<ButtonHighLightScript>();
                tutorailTxt.text = "Press SHOOT button to fire once, Press and Hold to fire Continuously";
                break;
            case 1:
                // Removing the iTween component stops any tween on the button. The scale is then
                // reset to one so the button does not keep a mid-tween size.
                Destroy(btn_Shoot.GetComponent<ButtonHighLightScript>());
                Destroy(btn_Shoot.GetComponent<iTween>());
                btn_Shoot.transform.localScale = Vector3.one;
                arr_Aim.SetActive(true);
                btn_Aim.AddComponent<ButtonHighLightScript>();
                tutorailTxt.text = "Press to Aim and shoot the Zombies";
                break;
            case 2:
                Destroy(btn_Aim.GetComponent<ButtonHighLightScript>());
                Destroy(btn_Aim.GetComponent<iTween>());
                btn_Aim.transform.localScale = Vector3.one;
                arr_Reload.SetActive(true);
                btn_Reload.AddComponent<ButtonHighLightScript>();
                tutorailTxt.text = "Helps to reload bullets for gun.";
                break;
            case 3:
                Destroy(btn_Reload.GetComponent<ButtonHighLightScript>());
                Destroy(btn_Reload.GetComponent<iTween>());
                btn_Reload.transform.localScale = Vector3.one;
                arr_BulletCount.SetActive(true);
                btn_BulletCount.AddComponent<ButtonHighLightScript>();
                tutorailTxt.text = "Indicates Avaliable Bullet Count. Tapping on this will help to purchase more bullets.";
                break;
            case 4:
                Destroy(btn_BulletCount.GetComponent<ButtonHighLightScript>());
                Destroy(btn_BulletCount.GetComponent<iTween>());
                btn_BulletCount.transform.localScale = Vector3.one;
                arr_Grenade.SetActive(true);
                btn_Grenade.AddComponent<ButtonHighLightScript>();
                tutorailTxt.text = "Tap to throw Grenade towards zombies and kill them.";
                break;
            case 5:
                Destroy(btn_Grenade.GetComponent<ButtonHighLightScript>());
                Destroy(btn_Grenade.GetComponent<iTween>());
                btn_Grenade.transform.localScale = Vector3.one;
                arr_HealthPack.SetActive(true);
                btn_HealthPack.AddComponent<ButtonHighLightScript>();
                tutorailTxt.text = "Tap to refill player health.";
                break;
            case 6:
                Destroy(btn_HealthPack.GetComponent<ButtonHighLightScript>());
                Destroy(btn_HealthPack.GetComponent<iTween>());
                btn_HealthPack.transform.localScale = Vector3.one;
                arr_Freeze.SetActive(true);
                btn_Freeze.AddComponent<ButtonHighLightScript>();
                tutorailTxt.text = "Freeze powerup will stop Zombies movement for 3 secs.";
                break;
            case 7:
                Destroy(btn_Freeze.GetComponent<ButtonHighLightScript>());
                Destroy(btn_Freeze.GetComponent<iTween>());
                btn_Freeze.transform.localScale = Vector3.one;
                arr_ZombieIndication.SetActive(true);
                btn_ZombieIndication.AddComponent<ButtonHighLightScript>();
                tutorailTxt.text = "Indicates the progression of level. When bar is filled, Level get completed.";
                break;
            case 8:
                Destroy(btn_ZombieIndication.GetComponent<ButtonHighLightScript>());
                Destroy(btn_ZombieIndication.GetComponent<iTween>());
                btn_ZombieIndication.transform.localScale = Vector3.one;
                arr_Pause.SetActive(true);
                btn_Pause.AddComponent<ButtonHighLightScript>();
                tutorailTxt.text = "Shows health Of Player,Complete levels before player health becomes Zero.";
                break;
            case 9:
                Destroy(btn_Pause.GetComponent<ButtonHighLightScript>());
                Destroy(btn_Pause.GetComponent<iTween>());
                btn_Pause.transform.localScale = Vector3.one;
                arr_distraction.SetActive(true);
                btnDistraction.AddComponent<ButtonHighLightScript>();
                tutorailTxt.text = "Use this button to distract Zombies..!!";
                break;
            case 10:
                Destroy(btnDistraction.GetComponent<ButtonHighLightScript>());
                Destroy(btnDistraction.GetComponent<iTween>());
                btnDistraction.transform.localScale = Vector3.one;
                // Completion is saved as soon as the final screen appears, before the player
                // clicks out.
                PlayerPrefs.SetString("IsTutorialComplete", "True");
                tutorailTxt.text = "Succesfully Completed tutorial, Play and kill Zombies.. !!";
                break;
        }
    }
    /// <summary>
    /// Turns off all ten arrows. SetTutorial then turns on just one.
    /// </summary>
    void DisableAllArrows()
    {
        arr_Aim.SetActive(false);
        arr_BulletCount.SetActive(false);
        arr_Freeze.SetActive(false);
        arr_Grenade.SetActive(false);
        arr_HealthPack.SetActive(false);
        arr_Pause.SetActive(false);
        arr_Reload.SetActive(false);
        arr_Shoot.SetActive(false);
        arr_ZombieIndication.SetActive(false);
        arr_distraction.SetActive(false);
    }
}
