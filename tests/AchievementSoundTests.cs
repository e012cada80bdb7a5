/*
 * Checks that every achievement unlocks only once its condition holds and that a tenth head shot
 * unlocks achievement 0. It also checks that effect clips follow the sound setting and that the
 * volume tween runs only while music is on. Start, Shoot and Played come from GameFlowTests, and
 * unlocks are read from the shared PlayGameServicesHandler instance.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameFlowTests;

public class AchievementSoundTests
{
	/// <summary>
	/// Sorted so the comparisons hold whatever order the achievements were unlocked in.
	/// </summary>
	static int[] Unlocked => PlayGameServicesHandler.Instance.UnlockedAchievements.OrderBy(i => i).ToArray();

	[Fact]
	public void EachAchievementUnlocksExactlyWhenItsConditionHolds()
	{
		Play.Scene(StaticVariables.str_LsSceneSelected, 0f);
		PlayerPrefs.SetString(StaticVariables.str_GunsUnlocked, "11011");
		PlayerPrefs.SetString(StaticVariables.str_ArmorPurchased, "0100");
		PlayerPrefs.SetString(StaticVariables.str_GlovesPurchased, "111");
		// Each count sits below the value the second pass uses, so nothing may unlock on this
		// check.
		StaticVariables.ACH_HeadShotCount = 9;
		StaticVariables.ACH_GrenadeCount = 4;
		StaticVariables.ACH_FreezeCount = 2;
		StaticVariables.ACH_HealthPackCount = 9;
		StaticVariables.ACH_AmmoCount = 149;
		ZombieAchievementHandler.Instance.CheckForAchievements();
		Assert.Empty(Unlocked);

		PlayerPrefs.SetString(StaticVariables.str_GunsUnlocked, "11111");
		PlayerPrefs.SetString(StaticVariables.str_ArmorPurchased, "0010");
		PlayerPrefs.SetString(StaticVariables.str_GlovesPurchased, "0001");
		StaticVariables.ACH_HeadShotCount = 100;
		StaticVariables.ACH_GrenadeCount = 5;
		StaticVariables.ACH_FreezeCount = 3;
		StaticVariables.ACH_HealthPackCount = 10;
		StaticVariables.ACH_AmmoCount = 150;
		ZombieAchievementHandler.Instance.CheckForAchievements();
		Assert.Equal(Enumerable.Range(0, 10), Unlocked);
	}

	[Fact]
	public void TheTenthHeadshotUnlocksItsAchievement()
	{
		Start(2f);
		// A head shot adds one to this count, so 9 becomes the tenth.
		StaticVariables.ACH_HeadShotCount = 9;
		Shoot(Zombies[0], 1, head: true);
		Play.Wait(0.2f);
		Assert.Equal(new[] { 0 }, Unlocked);
	}

	[Fact]
	public void GunSelectPlaysItsClip()
	{
		Play.Scene("LevelSelectionScene");
		Play.Click("Next");
		Assert.True(Played("GunSelect"));
	}

	[Fact]
	public void EffectClipsTakeTheSoundSettingAndLevelSoundsPickOneOfTwo()
	{
		Play.Scene("MenuScene");
		EffectsSoundManager sound = EffectsSoundManager.Instance;
		AudioSource effects = Play.Find("EffectsSound").GetComponent<AudioSource>();
		StaticVariables.SoundState = 0;
		sound.PlayZombieHitPeopleSound();
		Assert.Equal(0f, effects.volume);

		// Twenty calls leave room for the random pick to land on both clips.
		for (int i = 0; i < 20; i++) sound.PlayLFSound();
		Assert.True(Played("LevelFailed1") && Played("LevelFailed2"));
	}

	[Fact]
	public void TheVolumeTweenRunsOnlyWhileMusicIsOn()
	{
		Play.Scene("MenuScene");
		AudioSource effects = Play.Find("EffectsSound").GetComponent<AudioSource>(), music = Play.Find("BGSounds").GetComponent<AudioSource>();
		EffectsSoundManager.Instance.SetEffectsVolumeTween(0.25f);
		Play.Wait(0.6f);
		Assert.Equal(0.25f, effects.volume, 3);
		Assert.Equal(1f, music.volume, 3);

		// With music off the second tween does not run, so the volume stays at 0.25.
		StaticVariables.MusicState = 0;
		EffectsSoundManager.Instance.SetEffectsVolumeTween(1f);
		Play.Wait(0.6f);
		Assert.Equal(0.25f, effects.volume, 3);
	}
}
