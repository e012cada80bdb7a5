using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class GameFlowTests
{
	public static ZombieController[] Zombies => Object.FindObjectsOfType<ZombieController>();
	/// <summary>
	/// Picks the zombie nearest the named point by distance. With equal distances the first found
	/// wins, since OrderBy keeps the original order.
	/// </summary>
	public static ZombieController Zombie(string point) => Zombies.OrderBy(z => Vector3.Distance(z.transform.position, Play.Find(point).transform.position)).First();
	/// <summary>
	/// A head shot passes the zombie's first child as the hit object, and a body shot passes the
	/// zombie itself.
	/// </summary>
	internal static void Shoot(ZombieController zombie, int damage, bool head = false) => zombie.StartCoroutine(zombie.HitEffect(damage, head ? zombie.transform.GetChild(0).gameObject : zombie.gameObject));
	/// <summary>
	/// Names are matched by prefix, so LevelFailed also matches numbered clips such as
	/// LevelFailed1.
	/// </summary>
	public static bool Played(string clip) => StandIn.PlayedClips(Play.Find("EffectsSound").GetComponent<AudioSource>()).Any(c => c.name.StartsWith(clip));

	/// <summary>Starts level 1 of the game scene; an invulnerable player outlasts the zombies.</summary>
	internal static void Start(float wait = 1f, bool invulnerable = true, int level = 1)
	{
		Play.Fresh();
		StaticVariables.m_iCurrentLevel = level;
		StandIn.LoadScene(StaticVariables.str_LsSceneSelected);
		// Both hit-point values go to 1e6 after the load, so zombie attacks do not end the round.
		if (invulnerable) FPSPlayer.Instance.maximumHitPoints = FPSPlayer.Instance.hitPoints = 1e6f;
		Play.Wait(wait);
	}

	internal static void ClearPosition()
	{
		// Blasting every live zombie clears the current position.
		foreach (ZombieController zombie in Zombies) zombie.HitEffectOnBlast();
	}

	[Fact]
	public void HoldingShootKillsTheZombieInTheSights()
	{
		Play.Scene("LevelSelectionScene");
		Play.Click("Play", 4f);
		ZombieController ahead = Zombie("ZombiePoint2");
		ButtonClickInGame shoot = Play.Find("Shoot").GetComponent<ButtonClickInGame>();
		shoot.OnPointerDown(new PointerEventData());
		Play.Wait(0.5f);
		shoot.OnPointerUp(new PointerEventData());
		Assert.Equal(ZombieState.Dead, ahead.mZombieState);
		// 200 is the head-shot score seen in HeadshotKillsAtOnceForDoubleScore, twice the 100 of a
		// body kill.
		Assert.Equal((1, "200"), (UIManager.Instance.iTotalZombieKilled, Play.Text("Score")));
	}

	[Fact]
	public void LevelSetupActivatesTheLayoutAndPlacesThePlayer()
	{
		Play.Fresh();
		StaticVariables.m_iCurrentLevel = 7;
		// Zero here shows that level setup restores people health to 100.
		StaticVariables.m_fPeopleHealth = 0f;
		StandIn.LoadScene(StaticVariables.str_LsSceneSelected);
		Transform point = Play.Find("CharacterPoint").transform;
		// The point is turned and the player moved before the first frame. This lets the test see
		// the camera copy the turn while the player is still away.
		point.rotation = Quaternion.Euler(0, 90, 0);
		FPSPlayer.Instance.transform.position = new Vector3(5, 0, 5);
		Play.Wait(0.1f);
		Assert.True(Play.Active("Level_1") && !Play.Active("Level_Boss"));
		Assert.True(Play.Active("Rain"));
		Assert.Equal(0.7f, Play.Find("Directional Light").GetComponent<Light>().intensity);
		Assert.Equal("NightSky", RenderSettings.skybox.name);
		// Level 7 asks for five kills in all and three at this point.
		Assert.Equal((5, 3, 100f), (StaticVariables.m_iTotalZombiestoKill, StaticVariables.m_iZombiesToKillInPoint, StaticVariables.m_fPeopleHealth));
		Assert.Equal(3, Zombies.Length);
		Assert.Equal(e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		Assert.True(Quaternion.Angle(point.rotation, Play.Find("FPS Camera").transform.rotation) < 0.1f);
		Assert.NotEqual(point.position, FPSPlayer.Instance.transform.position);

		Play.Wait(0.5f);
		// The player reaches the point and the fade clears within 0.6 s.
		Assert.Equal(point.position, FPSPlayer.Instance.transform.position);
		Assert.Equal(0f, Play.Find("Fade").GetComponent<Image>().color.a, 2);
	}

	[Fact]
	public void ZombiesWaitWalkRunOrCrawlByTypeAndAttackOnArrival()
	{
		Start(0.1f, invulnerable: false);
		ZombieController walker = Zombie("ZombiePoint1"), walkRun = Zombie("ZombiePoint2"), crawler = Zombie("ZombiePoint3");
		// Each zombie holds its own characteristics object, not its point's, so the edit below
		// reaches only zombies made after ResetData.
		Assert.NotSame(Play.Find("ZombiePoint1").GetComponent<ZombieGenerationPointController>().mZombieCharacteristics, walker._zombieCharacteristics);
		Assert.Equal(ZombieState.None, walker.mZombieState);
		ZombieGenerationPointController point = Play.Find("ZombiePoint1").GetComponent<ZombieGenerationPointController>();
		point.mZombieCharacteristics = new ZombieCharacteristics { mZombieFunctioningType = ZombieFunctioningType.Run, _fIdleTime = 1f, mPathFollowArray = new GameObject[0] };
		point.ResetData();

		Play.Wait(1f);
		// After 1 s the first three zombies have started by type, and the new Run zombie runs
		// straight for the character point.
		Assert.Equal((ZombieState.Walk, ZombieState.Walk, ZombieState.CrawlWalk), (walker.mZombieState, walkRun.mZombieState, crawler.mZombieState));
		ZombieController runner = Zombies.Single(z => z._zombieCharacteristics.mZombieFunctioningType == ZombieFunctioningType.Run);
		Assert.Equal((ZombieState.Run, Play.Find("CharacterPoint").transform.position), (runner.mZombieState, runner.nav_agent.destination));
		// Counting from the load, the crawler stands at about 3.2 s, the walk-run zombie runs by
		// 4.2 s and the crawler runs by 5.2 s.
		Play.Wait(2.1f);
		Assert.Equal(ZombieState.CrawlToStand, crawler.mZombieState);
		Play.Wait(1f);
		Assert.Equal(ZombieState.Run, walkRun.mZombieState);
		Play.Wait(1f);
		Assert.Equal(ZombieState.Run, crawler.mZombieState);

		Play.Wait(6f);
		Vector3 target = Play.Find("CharacterPoint").transform.position;
		Assert.True(Vector3.Distance(walker.transform.position, target) <= 1.6f);
		Assert.Equal(ZombieState.Attack, walker.mZombieState);
		Assert.Equal("AttackTrigger", StandIn.LastTrigger(walker._Animator));
		Assert.True(FPSPlayer.Instance.hitPoints < 100f);
		// Hits take whole attack values from 100. With an attack of 20, for example, only 80, 60
		// and so on can pass.
		Assert.Equal(0f, FPSPlayer.Instance.hitPoints % walker._zombieCharacteristics._fAttackVal);
		Assert.True(Played("ZombieHitPlayer"));
	}

	[Fact]
	public void OutsideGamePlayZombiesStandStillWithTheirAnimatorsPaused()
	{
		Start(2f);
		StaticVariables.mGameState = e_GAME_STATE.none;
		ZombieController zombie = Zombies[0];
		Vector3 at = zombie.transform.position;
		Play.Wait(1f);
		// Outside GamePlay the zombie neither moves nor animates, and a hit from its animation
		// does no damage.
		Assert.Equal(at, zombie.transform.position);
		Assert.Equal(0f, zombie._Animator.speed);
		float hitPoints = FPSPlayer.Instance.hitPoints;
		zombie.HitPlayerThroughAnimation();
		Assert.Equal(hitPoints, FPSPlayer.Instance.hitPoints);

		StaticVariables.mGameState = e_GAME_STATE.GamePlay;
		Play.Wait(0.5f);
		Assert.NotEqual(at, zombie.transform.position);
		Assert.Equal(1f, zombie._Animator.speed);
	}

	[Fact]
	public void BodyHitsStunThenKillAndTheKillIsCountedOnce()
	{
		Start(2f);
		ZombieController zombie = Zombie("ZombiePoint1");
		ZombieState before = zombie.mZombieState;
		Shoot(zombie, 40);
		Vector3 at = zombie.transform.position;
		Play.Wait(0.3f);
		// 40 damage leaves 60 of 100 health. The zombie stands still through the hit, then returns
		// to its earlier state and moves on.
		Assert.Equal(60f, zombie._zombieCharacteristics._fHealthVal);
		Assert.Equal(ZombieState.Hit, zombie.mZombieState);
		Assert.Equal("HitTrigger", StandIn.LastTrigger(zombie._Animator));
		Assert.Equal(at, zombie.transform.position);
		Play.Wait(1f);
		Assert.Equal(before, zombie.mZombieState);
		Assert.NotEqual(at, zombie.transform.position);

		Shoot(zombie, 60);
		// Death comes only when the coroutine runs on, not within the Shoot call.
		Assert.NotEqual(ZombieState.Dead, zombie.mZombieState);
		Play.Wait(0.2f);
		Assert.Equal(ZombieState.Dead, zombie.mZombieState);
		// Further hits and a blast on a dead zombie add nothing: one kill, a score of 100 and a
		// fifth of the progress bar.
		Shoot(zombie, 60);
		zombie.HitEffectOnBlast();
		Assert.Equal((1, 1), (UIManager.Instance.iTotalZombieKilled, UIManager.Instance.iZombieKilledInPosition));
		Assert.Equal("100", Play.Text("Score"));
		Assert.Equal(0.2f, Play.Find("ProgressBar").GetComponent<Image>().fillAmount, 3);
		Play.Wait(3.5f);
		// A destroyed Unity object compares false, so the body is gone within 3.5 s of death.
		Assert.False(zombie);
	}

	[Fact]
	public void SpecialZombiesKeepMovingWhenHit()
	{
		Start(2f);
		ZombieController zombie = Zombies[0];
		zombie._isSpecialZombie = true;
		Vector3 at = zombie.transform.position;
		Shoot(zombie, 10);
		Play.Wait(0.3f);
		Assert.NotEqual(at, zombie.transform.position);
	}

	[Fact]
	public void HeadshotKillsAtOnceForDoubleScore()
	{
		Start(2f);
		Shoot(Zombie("ZombiePoint1"), 1, head: true);
		Play.Wait(0.2f);
		Assert.Equal("200", Play.Text("Score"));
		Assert.Equal(1, StaticVariables.ACH_HeadShotCount);
	}

	[Fact]
	public void EachKillFloatsItsScoreAndDropsTheRadarMarker()
	{
		Start(2f);
		Transform radar = Play.Find("Radar").transform;
		Assert.Equal(3, radar.childCount);
		Vector3 player = FPSPlayer.Instance.transform.position;
		foreach (ZombieController zombie in Zombies)
		{
			Vector3 offset = (zombie.transform.position - player) * 5f;
			// Each marker sits at five times the zombie's offset from the player, with world z
			// becoming the marker's y.
			Assert.Contains(Enumerable.Range(0, 3), i => Vector3.Distance(radar.GetChild(i).localPosition, new Vector3(offset.x, offset.z, 0)) < 1f);
		}
		Zombies[0].HitEffectOnBlast();
		Play.Wait(Time.FrameStep);
		// A kill removes its marker by the next frame.
		Assert.Equal(2, radar.childCount);

		Transform effect = Play.Find("ScoreEffects").transform.GetChild(0);
		Assert.Equal("+100", effect.GetComponent<Text>().text);
		// The floating score rises past 100 and is about half faded at 0.75 s, and it is destroyed
		// within another second.
		Play.Wait(0.75f);
		Assert.True(effect.localPosition.y > 100f);
		Assert.InRange(effect.GetComponent<CanvasGroup>().alpha, 0.3f, 0.7f);
		Play.Wait(1f);
		Assert.False(effect);
	}

	[Fact]
	public void ClearingAPositionWalksThePlayerToTheNext()
	{
		Start(2f);
		float timer = Play.Find("TimerBar").GetComponent<Image>().fillAmount;
		ClearPosition();
		Play.Wait(0.1f);
		// The state switches to PlayerMovement at once. The walk then changes position, buttons,
		// camera and hand while the round timer holds still.
		Assert.Equal(e_GAME_STATE.PlayerMovement, StaticVariables.mGameState);

		Play.Wait(1f);
		Assert.Equal(1, LevelData.Instance.currentZombiePoint);
		Assert.False(Play.Active("Position1"));
		Assert.True(Play.Active("Position2"));
		Assert.True(Play.Active("SavePeopleButtons") && !Play.Active("KillZombieButtons"));
		Quaternion look = Play.Find("FPS Camera").transform.rotation;
		Play.Wait(1f);
		Assert.True(FPSPlayer.Instance.transform.position.z > 1f);
		Assert.NotEqual(0f, Quaternion.Angle(look, Play.Find("FPS Camera").transform.rotation));
		Assert.NotEqual(Quaternion.identity, Play.Find("Hand").transform.localRotation);
		Assert.Equal(timer, Play.Find("TimerBar").GetComponent<Image>().fillAmount);

		Play.Wait(6f);
		Assert.Equal(e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		// After the walk the player stands on the point and play resumes. The second position
		// holds two zombies, and its kill count is reset.
		Assert.Equal(Play.Find("CharacterPoint").transform.position, FPSPlayer.Instance.transform.position);
		Assert.Equal(2, Zombies.Length);
		Assert.Equal(2, StaticVariables.m_iZombiesToKillInPoint);
		Assert.Equal(0, UIManager.Instance.iZombieKilledInPosition);
	}

	[Fact]
	public void AtTheLastPositionNothingMoves()
	{
		Start(2f);
		LevelData.Instance.currentZombiePoint = 1;
		// At the last position, index 1, the move changes neither the state nor the index.
		LevelData.Instance.StartCoroutine(LevelData.Instance.MovePlayerToNextPoint());
		Play.Wait(1.5f);
		Assert.Equal(e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		Assert.Equal(1, LevelData.Instance.currentZombiePoint);
	}

	[Fact]
	public void KillingTheLevelTargetCompletesTheLevelOnce()
	{
		Start(2f);
		ClearPosition();
		Play.Wait(9f);
		StaticVariables.CoinValue = 10;
		ClearPosition();
		Play.Wait(1f);
		Assert.True(Play.Active("LevelCompletePopup"));
		Assert.True(Played("LevelComplete"));
		// Completion adds 500 coins to the 10, and a second OnLevelComplete call adds none.
		Assert.Equal(510, StaticVariables.CoinValue);
		Assert.Equal(e_GAME_STATE.none, StaticVariables.mGameState);
		UIManager.Instance.OnLevelComplete();
		Assert.Equal(510, StaticVariables.CoinValue);

		Play.Click("Continue", 0.1f);
		Assert.Equal("LevelSelectionScene", Play.Scene());
	}

	[Fact]
	public void TheRoundTimerCountsInGamePlayAndEndsTheLevel()
	{
		Start(1f);
		Image bar = Play.Find("TimerBar").GetComponent<Image>();
		StaticVariables.mGameState = e_GAME_STATE.none;
		float left = bar.fillAmount;
		Play.Wait(2f);
		Assert.Equal(left, bar.fillAmount);

		StaticVariables.mGameState = e_GAME_STATE.GamePlay;
		// The bar empties over 90 s, so this wait leaves 45 s. With 0.99 left it waits 44.1 s, the
		// bar reads 0.5 and its indicator sits near x 0.
		Play.Wait(90f * left - 45f);
		Assert.Equal(0.5f, bar.fillAmount, 2);
		Assert.Equal(0f, Play.Find("TimerIndicator").transform.position.x, 0);
		Assert.False(Play.Active("LevelCompletePopup"));
		// Running out of time completes the level rather than failing it.
		Play.Wait(45.1f);
		Assert.True(Play.Active("LevelCompletePopup"));
	}

	[Fact]
	public void LosingOffersOneContinueThatRestartsThePosition()
	{
		Start(2f, invulnerable: false);
		Zombies[0].HitEffectOnBlast();
		// With one zombie blasted, the rest wear the player down to 0, and a continue is offered
		// first.
		Play.Wait(20f);
		Assert.Equal(0f, FPSPlayer.Instance.hitPoints);
		Assert.True(Play.Active("ContinuePopup"));
		Assert.False(Play.Active("LevelFailedPopup"));

		Play.Click("WatchVideo", 0.5f);
		Assert.False(Play.Active("ContinuePopup"));
		Assert.Equal(100f, FPSPlayer.Instance.hitPoints);
		// The continue refills health and puts the player back on the point. It also restarts the
		// position with three full-health zombies and zeroed kill counts.
		Assert.Equal(Play.Find("CharacterPoint").transform.position, FPSPlayer.Instance.transform.position);
		Assert.Equal((0, 0), (UIManager.Instance.iTotalZombieKilled, UIManager.Instance.iZombieKilledInPosition));
		Assert.Equal(3, Zombies.Length);
		Assert.True(Zombies.All(z => z._zombieCharacteristics._fHealthVal == 100f));
		Assert.Equal(e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		Assert.True(Play.Logged("[Player] re-armed"));

		Play.Wait(30f);
		// With the continue spent, the next death fails the level.
		Assert.True(Play.Active("LevelFailedPopup"));
		Assert.True(Played("LevelFailed"));
		Play.Click("Menu", 0.1f);
		Assert.Equal("MenuScene", Play.Scene());
	}

	[Fact]
	public void AZombieInTheFailTriggerEndsTheRoundAndDecliningFailsTheLevel()
	{
		Start(2f);
		ZombieController zombie = Zombies[0];
		zombie.transform.position = Play.Find("FailTrigger").transform.position;
		Play.Wait(0.1f);
		// A zombie in the fail trigger is destroyed, the trigger turns off and a continue is
		// offered. Taking the continue turns the trigger back on.
		Assert.False(zombie);
		Assert.False(Play.Find("FailTrigger").GetComponent<Collider>().enabled);
		Assert.True(Play.Active("ContinuePopup"));

		Play.Click("WatchVideo", 0.5f);
		Assert.True(Play.Find("FailTrigger").GetComponent<Collider>().enabled);

		FPSPlayer.Instance.maximumHitPoints = FPSPlayer.Instance.hitPoints = 10f;
		// Once the continue is used, a death goes straight to the failed popup.
		FPSPlayer.Instance.ApplyDamage(10f, null, false);
		Assert.True(Play.Active("LevelFailedPopup") && !Play.Active("ContinuePopup"));

		Start(2f);
		UIManager.Instance.OnAdLevelFailed();
		// Declining the continue after OnAdLevelFailed also fails the level.
		Play.Click("NoThanks", 0.5f);
		Assert.True(Play.Active("LevelFailedPopup") && !Play.Active("ContinuePopup"));
	}
}
