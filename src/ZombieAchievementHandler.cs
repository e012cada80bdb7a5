/*
 * Compares saved counters and purchase flag strings against fixed thresholds and asks the Play
 * Games handler to unlock the matching achievement, numbered 0 to 9. The static Instance is set in
 * Awake, so calls through it fail before this object has awoken. Every check runs on each call, so
 * achievements already earned are requested again.
 */
using UnityEngine;

public class ZombieAchievementHandler : MonoBehaviour {

    /// <summary>
    /// Holds whichever instance ran Awake last.
    /// </summary>
    public static ZombieAchievementHandler Instance;

	void Awake () {

        Instance = this;

    }

    public void CheckForAchievements()
    {

        if (StaticVariables.ACH_HeadShotCount >= 10)
        {

            PlayGameServicesHandler.Instance.UnlockAchievement(0);

        }

        if (StaticVariables.ACH_GrenadeCount >= 5)
        {

            PlayGameServicesHandler.Instance.UnlockAchievement(1);

        }

        // Flags are one character per item; the length check keeps Substring from throwing, e.g.
        // "00100" unlocks while "00" is skipped.
        if (PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked).Length>2 && PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked).Substring(2, 1) == "1")
        {

            PlayGameServicesHandler.Instance.UnlockAchievement(2);

        }

        if (StaticVariables.ACH_FreezeCount >= 3)
        {

            PlayGameServicesHandler.Instance.UnlockAchievement(3);

        }

        if (StaticVariables.ACH_HealthPackCount >= 10)
        {

            PlayGameServicesHandler.Instance.UnlockAchievement(4);

        }

        if (PlayerPrefs.GetString(StaticVariables.str_ArmorPurchased).Length>2 && PlayerPrefs.GetString(StaticVariables.str_ArmorPurchased).Substring(2,1)=="1")
        {

            PlayGameServicesHandler.Instance.UnlockAchievement(5);

        }

        // A count of 100 also meets the 10 threshold, so achievements 0 and 6 are both requested.
        if (StaticVariables.ACH_HeadShotCount >= 100)
        {

            PlayGameServicesHandler.Instance.UnlockAchievement(6);

        }



        // Reads the fourth character, so at least four characters are required.
        if (PlayerPrefs.GetString(StaticVariables.str_GlovesPurchased).Length>3 && PlayerPrefs.GetString(StaticVariables.str_GlovesPurchased).Substring(3, 1) == "1")
        {

            PlayGameServicesHandler.Instance.UnlockAchievement(7);

        }
        if (StaticVariables.ACH_AmmoCount >= 150)
        {

            PlayGameServicesHandler.Instance.UnlockAchievement(8);

        }


        // Needs exactly five '1' characters; a longer run of ones does not match.
        if (PlayerPrefs.GetString(StaticVariables.str_GunsUnlocked) == "11111")
        {

            PlayGameServicesHandler.Instance.UnlockAchievement(9);

        }
        

    }

}
