/*
 * Checks the in-game power-ups and touch controls on a level started by GameFlowTests.Start, whose
 * Zombies and Zombie helpers are imported statically. Distraction and Freeze are timed through
 * their timer images and StaticVariables flags, while the Shoot and swipe handlers are called
 * directly with PointerEventData to see which game states and inputs they respect.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static GameFlowTests;

public class PowerUpTests
{
	[Fact]
	public void DistractionTurnsEveryZombieToTheDecoyUntilItRunsOut()
	{
		Start(1.5f);
		Play.Click("Distraction", 0.1f);
		GameObject decoy = Play.Find("DistractionObject");
		Assert.True(decoy.activeSelf);
		Assert.True(Zombies.All(z => z._Player == decoy));
		// Resetting a spawn point and stepping one frame checks that zombies spawned during the
		// distraction also target the decoy.
		Play.Find("ZombiePoint1").GetComponent<ZombieGenerationPointController>().ResetData();
		Play.Wait(Time.FrameStep);
		Assert.Equal(4, Zombies.Count(z => z._Player == decoy));
		Assert.InRange(Play.Find("DistractionTimer").GetComponent<Image>().fillAmount, 0.95f, 1f);

		Play.Wait(4.9f);
		// A second tap about 5.1 s in does not restart the timer: the fill reads 0.5, consistent
		// with a 10 s run, and by 10.6 s the power-up has ended.
		Play.Click("Distraction", 0.1f);
		Assert.Equal(0.5f, Play.Find("DistractionTimer").GetComponent<Image>().fillAmount, 1);
		Play.Wait(3f);
		// While zombies attack the decoy, the player's hit points are still 1e6.
		Assert.Equal(1e6f, FPSPlayer.Instance.hitPoints);
		Assert.NotNull(decoy.GetComponent<iTween>());
		Assert.Contains(Zombies, z => z.mZombieState == ZombieState.Attack);

		Play.Wait(2.5f);
		Assert.False(StaticVariables.m_bDistractionPowerUp);
		Assert.False(decoy.activeSelf);
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		Assert.True(Zombies.All(z => z._Player == player));
		Assert.Equal(ZombieState.Run, Zombie("ZombiePoint2").mZombieState);
	}

	[Fact]
	public void FreezeStopsZombiesAndFadesItsOverlayForThreeSeconds()
	{
		Start(2f);
		Play.Click("Freeze");
		Image overlay = Play.Find("FreezeOverlay").GetComponent<Image>();
		// The overlay starts at alpha 0.6, reads 0.3 at 1.5 s and 0.15 at 2.8 s; the timer at half
		// after 1.5 s gives a 3 s freeze, in which zombies hold their positions and animators
		// stop.
		Assert.Equal(0.6f, overlay.color.a, 3);
		Assert.Equal(1, StaticVariables.ACH_FreezeCount);
		Vector3[] at = Zombies.Select(z => z.transform.position).ToArray();

		Play.Wait(1.5f);
		Assert.Equal(0.3f, overlay.color.a, 1);
		Assert.Equal(0.5f, Play.Find("FreezeTimer").GetComponent<Image>().fillAmount, 1);
		Assert.Equal(at, Zombies.Select(z => z.transform.position));
		Assert.True(Zombies.All(z => z._Animator.speed == 0f));
		Play.Wait(1.3f);
		Assert.Equal(0.15f, overlay.color.a, 3);

		// By 3.3 s the overlay is hidden and the flag cleared, and half a second later the zombies
		// have moved.
		Play.Wait(0.5f);
		Assert.False(Play.Active("FreezeOverlay"));
		Assert.False(StaticVariables.m_bFreezePowerUp);
		Play.Wait(0.5f);
		Assert.NotEqual(at, Zombies.Select(z => z.transform.position));

		// A second use restarts the overlay at alpha 0.6.
		Play.Click("Freeze");
		Assert.Equal(0.6f, overlay.color.a, 3);
	}

	[Fact]
	public void ShootHoldsFireOnlyInGamePlayWithoutAGrenade()
	{
		Start(1f);
		InputControl input = FPSPlayer.Instance.GetComponent<InputControl>();
		ButtonClickInGame shoot = Play.Find("Shoot").GetComponent<ButtonClickInGame>();
		// Pressing Shoot starts fire and cancels a pending reload; outside GamePlay, or while a
		// grenade is held, pressing does not fire.
		input.reloadPress = true;
		shoot.OnPointerDown(new PointerEventData());
		Assert.True(input.fireHold);
		Assert.False(input.reloadPress);

		StaticVariables.mGameState = e_GAME_STATE.none;
		shoot.OnPointerUp(new PointerEventData());
		Assert.False(input.fireHold);
		shoot.OnPointerDown(new PointerEventData());
		Assert.False(input.fireHold);

		StaticVariables.mGameState = e_GAME_STATE.GamePlay;
		input.grenadeHold = true;
		shoot.OnPointerDown(new PointerEventData());
		Assert.False(input.fireHold);
	}

	[Fact]
	public void SwipesTurnTheCameraOnlyInGamePlay()
	{
		Start(1f);
		InputControl input = FPSPlayer.Instance.GetComponent<InputControl>();
		ButtonClickInGame swipe = Play.Find("DirectionSwipe").GetComponent<ButtonClickInGame>();
		Transform camera = Play.Find("FPS Camera").transform;
		float yaw = camera.eulerAngles.y;
		swipe.OnBeginDrag(new PointerEventData { position = new Vector2(100, 100) });
		swipe.OnDrag(new PointerEventData { position = new Vector2(200, 50) });
		// A drag from (100, 100) to (200, 50), a delta of (100, −50), shows up as look input (1,
		// −0.5), and ending the drag zeroes it.
		Assert.Equal((1f, -0.5f), (input.lookX, input.lookY));
		Play.Wait(Time.FrameStep);
		Assert.True(camera.eulerAngles.y > yaw + 1f);
		swipe.OnEndDrag(new PointerEventData { position = new Vector2(200, 50) });
		Assert.Equal((0f, 0f), (input.lookX, input.lookY));

		swipe.OnBeginDrag(new PointerEventData { position = new Vector2(100, 100) });
		swipe.OnDrag(new PointerEventData { position = new Vector2(200, 100) });
		StaticVariables.mGameState = e_GAME_STATE.none;
		// A drag after the state leaves GamePlay sets lookX to 0 instead of keeping the value from
		// the previous drag.
		swipe.OnDrag(new PointerEventData { position = new Vector2(300, 100) });
		Assert.Equal(0f, input.lookX);
	}
}
