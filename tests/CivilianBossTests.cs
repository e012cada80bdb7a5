using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using static GameFlowTests;

public class CivilianBossTests
{
	/// <summary>
	/// Start leaves the player invulnerable, ClearPosition kills every zombie at the first
	/// position, and the 9 s wait covers the walk to the second.
	/// </summary>
	static HumanAnimationController ToCivilians()
	{
		Start(2f);
		ClearPosition();
		Play.Wait(9f);
		return Play.Find<HumanAnimationController>();
	}

	[Fact]
	public void CivilianHuntersHurtTheCivilianWhoseHealthBarFacesThePlayer()
	{
		HumanAnimationController civilian = ToCivilians();
		Assert.True(Play.Active("SavePeopleButtons"));
		Vector3 civilianAt = civilian.transform.position;
		Assert.Equal(civilianAt, Zombies[0].nav_agent.destination);
		Transform bar = Play.Find("HealthBarParent").transform;
		// The health bar must face the player to within one degree.
		Assert.True(Quaternion.Angle(bar.rotation, Quaternion.LookRotation(FPSPlayer.Instance.transform.position - bar.position)) < 1f);

		Play.Wait(9f);
		Assert.True(civilian.f_HealthVal < 100f);
		// The bar's x scale is health over 100, so 60 health gives 0.6.
		Assert.Equal(civilian.f_HealthVal / 100f, civilian.obj_HealthBar.transform.localScale.x, 3);
		Assert.Equal("Hit", StandIn.LastTrigger(civilian._Animator));
		Assert.True(Played("ZombieHitPeople"));
		// The player keeps the 1e6 hit points from Start, because these zombies hurt only the
		// civilian.
		Assert.Equal(1e6f, FPSPlayer.Instance.hitPoints);
	}

	[Fact]
	public void TheCivilianNearDeathOffersOneContinueThenDiesAndFailsTheLevel()
	{
		HumanAnimationController civilian = ToCivilians();
		Play.Wait(20f);
		Assert.True(Play.Active("ContinuePopup"));
		// The continue popup is up and the civilian's health is held at 10.
		Assert.Equal(10f, civilian.f_HealthVal);

		Play.Click("WatchVideo", 0.5f);
		Assert.Equal(100f, civilian.f_HealthVal);
		Assert.Equal(1f, civilian.obj_HealthBar.transform.localScale.x);

		// The continue is spent, so this time health runs out and the level fails.
		Play.Wait(30f);
		Assert.True(civilian.f_HealthVal <= 0f);
		Assert.Equal("Dead", StandIn.LastTrigger(civilian._Animator));
		Assert.False(Play.Active("HealthBarParent"));
		Assert.True(Play.Active("LevelFailedPopup"));
	}

	[Fact]
	public void CiviliansIdleAndReplayOnlyARepeatedHit()
	{
		Play.Scene(StaticVariables.str_LsSceneSelected, 0f);
		// Activating the parent of the second position's character point brings its civilian to
		// life without the walk there.
		LevelData.Instance._levelDataAtPosition[1]._CharacterPoint.parent.gameObject.SetActive(true);
		HumanAnimationController civilian = Play.Find<HumanAnimationController>();
		Play.Wait(Time.FrameStep);
		Assert.Equal("Idle", StandIn.LastTrigger(civilian._Animator));
		Assert.InRange(civilian._Animator.GetInteger("IdleVal"), 1, 3);
		civilian.ChangeAnimation(ZombieState.Fear);
		Assert.Equal("Fear", StandIn.LastTrigger(civilian._Animator));
		civilian._Animator.SetTrigger("Other");
		// A repeated Fear is not sent again, so Other stays the last trigger. A repeated Hit,
		// below, is sent again.
		civilian.ChangeAnimation(ZombieState.Fear);
		Assert.Equal("Other", StandIn.LastTrigger(civilian._Animator));
		civilian.ChangeAnimation(ZombieState.Hit);
		civilian._Animator.SetTrigger("Other");
		civilian.ChangeAnimation(ZombieState.Hit);
		Assert.Equal("Hit", StandIn.LastTrigger(civilian._Animator));
	}

	static ZombieBossHandler StartBoss(float wait)
	{
		Play.Fresh();
		// Level and boss flag are set before the load, so the scene is built for the boss fight.
		StaticVariables.m_iCurrentLevel = 2;
		StaticVariables.sv_bBossFight = true;
		StandIn.LoadScene(StaticVariables.str_LsSceneSelected);
		FPSPlayer.Instance.maximumHitPoints = FPSPlayer.Instance.hitPoints = 1000f;
		Play.Wait(wait);
		return Play.Find<ZombieBossHandler>();
	}

	[Fact]
	public void TheBossWalksItsWaypointRoarsOrIdlesThenChasesAndHurtsThePlayer()
	{
		ZombieBossHandler boss = StartBoss(0.5f);
		Assert.Equal(Play.Find("BossPoint1").transform, boss.mt_MovePoints[0]);
		NavMeshAgent agent = boss.GetComponent<NavMeshAgent>();
		Assert.Equal(Play.Find("BossPoint1").transform.position, agent.destination);

		// Allows up to 300 frames for the boss to reach its waypoint and then either roar or idle.
		for (int frame = 0; frame < 300 && boss.enum_animState != ZombieState.Roar && boss.enum_animState != ZombieState.Idle; frame++) Play.Wait(Time.FrameStep);
		Assert.InRange(Vector3.Distance(Play.Find("BossPoint1").transform.position, boss.transform.position), 1.9f, 2.01f);
		// The growl clip is played exactly when the boss chose to roar.
		Assert.Equal(boss.enum_animState == ZombieState.Roar, Played("BossGrowl"));
		float roar = Time.time;

		Vector3 player = GameObject.FindGameObjectWithTag("Player").transform.position;
		// The chase begins when the destination becomes the player's position, about 3 s after the
		// roar.
		for (int frame = 0; frame < 150 && agent.destination != player; frame++) Play.Wait(Time.FrameStep);
		Assert.Equal(3f, Time.time - roar, 1);
		Play.Wait(0.1f);
		// Speed is 3 just after the chase starts and drops to 2 two seconds later.
		Assert.Equal(3f, agent.speed);
		Play.Wait(2f);
		Assert.Equal(2f, agent.speed);

		Play.Wait(9f);
		Assert.Equal(ZombieState.Attack, boss.enum_animState);
		Assert.True(FPSPlayer.Instance.hitPoints < 1000f);
		Assert.True(Play.Logged("BOSS ATTACK"));
	}

	[Fact]
	public void BloodSplashFadesInOnAnAttackAndOutAfterwards()
	{
		ZombieBossHandler boss = StartBoss(1f);
		Image splash = Play.Find("BloodCamSplash").GetComponent<Image>();
		boss.AttackPlayer();
		Play.Wait(0.3f);
		Assert.Equal(1f, splash.color.a, 2);
		Play.Wait(2.6f);
		Assert.Equal(0f, splash.color.a, 2);

		// Outside GamePlay an attack does no damage.
		StaticVariables.mGameState = e_GAME_STATE.none;
		float hitPoints = FPSPlayer.Instance.hitPoints;
		boss.AttackPlayer();
		Assert.Equal(hitPoints, FPSPlayer.Instance.hitPoints);
	}

	[Fact]
	public void BossStagesCountAsKillsAndItsDeathScoresOnce()
	{
		ZombieBossHandler boss = StartBoss(1f);
		boss.StartCoroutine(boss.HitEffect(300f, boss.gameObject));
		// 300 damage leaves the bar at 0.7 and counts one kill. 100 more keeps the count at one,
		// and another 100, 500 in all, makes it two.
		Assert.Equal(0.7f, Play.Find("BossHealthBar").transform.localScale.x, 3);
		Assert.Equal(1, UIManager.Instance.iTotalZombieKilled);
		Assert.Equal(ZombieState.Hit, boss.enum_animState);
		boss.StartCoroutine(boss.HitEffect(100f, boss.gameObject));
		Assert.Equal(1, UIManager.Instance.iTotalZombieKilled);
		boss.StartCoroutine(boss.HitEffect(100f, boss.gameObject));
		Assert.Equal(2, UIManager.Instance.iTotalZombieKilled);

		// The boss dies within these two hits, and its death adds a single kill for three in all,
		// although both hits land.
		boss.StartCoroutine(boss.HitEffect(500f, boss.gameObject));
		boss.StartCoroutine(boss.HitEffect(500f, boss.gameObject));
		Assert.Equal(ZombieState.Dead, boss.enum_animState);
		Assert.True(StaticVariables.sv_bBossDead);
		Assert.Equal("10000", Play.Text("Score"));
		Assert.Equal(3, UIManager.Instance.iTotalZombieKilled);
	}

	[Fact]
	public void FreezeStopsTheBossAndThePlayersWalkSendsItOn()
	{
		ZombieBossHandler boss = StartBoss(1.5f);
		// Freeze halts the boss and its animator, and it moves again by 3.5 s.
		Play.Click("Freeze");
		Vector3 at = boss.transform.position;
		Play.Wait(1f);
		Assert.Equal(at, boss.transform.position);
		Assert.Equal(0f, boss.GetComponent<Animator>().speed);
		Play.Wait(2.5f);
		Assert.NotEqual(at, boss.transform.position);

		boss.StartCoroutine(boss.HitEffect(300f, boss.gameObject));
		// Clearing the position while the boss is hit leaves it idle. After the walk, the player
		// stands at PlayerWaypoint2 and the boss heads for its current move point.
		ClearPosition();
		Play.Wait(1.1f);
		Assert.Equal(ZombieState.Idle, boss.enum_animState);
		Play.Wait(8f);
		Assert.Equal(e_GAME_STATE.GamePlay, StaticVariables.mGameState);
		Assert.Equal(boss.mt_MovePoints[boss.mi_numberOfPosi].position, boss.GetComponent<NavMeshAgent>().destination);
		Assert.Equal(Play.Find("PlayerWaypoint2").transform.position, FPSPlayer.Instance.transform.position);
	}
}
