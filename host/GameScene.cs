/*
 * Builds the game scene in code: shared services, the player with its camera and weapon holder,
 * one zombie prefab, two level layouts under a LevelManager, and then the in-game UI. Game drives
 * the whole build and calls ZombiePrefab, ZombiePoint, Position and Layout as helpers. GameScreen
 * runs last, so the UI is built after the world objects. Every zombie point in both layouts refers
 * to the same prefab but carries its own ZombieCharacteristics, and that is how the points differ
 * in behaviour. Layouts, later positions and all zombie points start inactive, so the components
 * that read them decide what turns on and when.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using static Kit;

/// <summary>
/// Builder of the game scene: the player, two level layouts (a civilians level and a boss level),
/// the zombie prefab and the game screen.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// The zombie template is a root on the "Zombie" layer, marked as a prefab, with a navigation
	/// agent, an animator with an attack event, a controller and two hit spheres. The controller
	/// gets a default ZombieCharacteristics here; each spawn point keeps its own set through
	/// ZombiePoint.
	/// </summary>
	static GameObject ZombiePrefab()
	{
		GameObject zombie = Obj("Zombie");
		zombie.layer = LayerMask.NameToLayer("Zombie");
		StandIn.MarkPrefab(zombie);
		zombie.AddComponent<SphereCollider>();
		NavMeshAgent agent = zombie.AddComponent<NavMeshAgent>();
		agent.speed = 1.5f;
		// A stopping distance of 1.5 makes the agent halt about 1.5 units short of its destination
		// instead of walking onto it.
		agent.stoppingDistance = 1.5f;
		Animator animator = zombie.AddComponent<Animator>();
		StandIn.AddAnimationEvent(animator, "AttackTrigger", 1.5f, "HitPlayerThroughAnimation");
		ZombieController controller = zombie.AddComponent<ZombieController>();
		controller._Animator = animator;
		controller._zombieCharacteristics = new ZombieCharacteristics();
		// Each of the three hit clips carries only a length (1, 1 and 1.2 seconds). The field is
		// filled by its name through Set rather than by a direct assignment.
		Set(controller, "_hitAnimations", new[] { new AnimationClip { length = 1f }, new AnimationClip { length = 1f }, new AnimationClip { length = 1.2f } });
		// Head and body are separate child spheres: the head at 1.7 with radius 0.2, the body at
		// 1.1 with radius 0.4. A hit therefore lands on one named child or the other.
		Add<SphereCollider>("Head", zombie.transform, 0, 1.7f, 0).radius = 0.2f;
		Add<SphereCollider>("Body", zombie.transform, 0, 1.1f, 0).radius = 0.4f;
		return zombie;
	}

	/// <summary>
	/// Creates an inactive spawn point at x and z under the given position parent. It holds the
	/// shared prefab together with this point's own characteristics and returns the point's
	/// GameObject for the caller's array.
	/// </summary>
	static GameObject ZombiePoint(string name, Transform parent, float x, float z, GameObject prefab, ZombieCharacteristics characteristics)
	{
		ZombieGenerationPointController point = Add<ZombieGenerationPointController>(name, parent, x, 0, z, active: false);
		point.obj_ZombiePrefab = prefab;
		point.mZombieCharacteristics = characteristics;
		return point.gameObject;
	}

	/// <summary>
	/// Builds one stop of a layout: a "PositionN" parent at z, active only if asked, with a
	/// CharacterPoint under it and an inactive distraction object under that. It also adds a player
	/// waypoint one unit earlier, placed directly under the layout. For number 2 at z 20, this
	/// gives Position2 at 20 and PlayerWaypoint2 at 19. The boss waypoint list starts empty, and
	/// the caller fills _ZombiePoint afterwards.
	/// </summary>
	static LevelDataAtPosition Position(Transform layout, int number, float z, bool active, int zombies)
	{
		Transform parent = Obj("Position" + number, layout, 0, 0, z, active).transform;
		Transform characterPoint = Obj("CharacterPoint", parent).transform;
		Obj("DistractionObject", characterPoint, 0, 1, 3, active: false);
		return new LevelDataAtPosition {
			i_ZombiesCount = zombies, _CharacterPoint = characterPoint, _MoveWayPointForBoss = new GameObject[0],
			_MoveWayPointForPlayer = new[] { Obj("PlayerWaypoint" + number, layout, 0, 0, z - 1) } };
	}

	/// <summary>
	/// Returns an inactive LevelData with an inactive rain object, its own directional light and a
	/// skybox material named NightSky. The caller then sets weather flags and kill targets on it.
	/// </summary>
	static LevelData Layout(string name, Transform parent)
	{
		LevelData level = Add<LevelData>(name, parent, active: false);
		level.obj_Rain = Obj("Rain", level.transform, active: false);
		level.Light_Directional = Add<Light>("Directional Light", level.transform);
		level._newSkybox = new Material { name = "NightSky" };
		return level;
	}

	static void Game()
	{
		Services();
		Add<ZombieAchievementHandler>("ZombieAchievementHandler");

		GameObject player = Obj("Player");
		player.tag = "Player";
		FPSPlayer fps = player.AddComponent<FPSPlayer>();
		fps.PlayerWeaponsComponent = player.AddComponent<PlayerWeapons>();
		player.AddComponent<InputControl>();
		PlayerNavmeshScript navmesh = player.AddComponent<PlayerNavmeshScript>();
		navmesh.nav_agent = player.AddComponent<NavMeshAgent>();
		// The NavMeshAgent is added but left disabled; PlayerNavmeshScript reaches it through
		// nav_agent.
		navmesh.nav_agent.enabled = false;
		navmesh._fLookSpeed = 5f;
		PlayerMovementScript movement = player.AddComponent<PlayerMovementScript>();
		movement._fFollowSpeed = 3f;
		movement._fLookSpeed = 5f;
		// The camera is a child of the player, so it moves with it. The weapon holder and the hand
		// hang under the camera in turn.
		GameObject camera = Obj("FPS Camera", player.transform, 0, 1.6f, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothMouseLook>();
		camera.AddComponent<CameraRenderingScript>();
		Obj("Hand", Obj("FPS Weapons", camera.transform).transform);
		Image blood = Img("BloodCamSplash", camera.transform);
		blood.tag = "BloodCamSplash";
		// An alpha of 0 keeps the red splash invisible until something raises it.
		blood.color = new Color(1, 0, 0, 0);

		// Built once; every zombie point in both levels refers to this same object.
		GameObject zombie = ZombiePrefab();
		LevelManager levels = Add<LevelManager>("LevelManager");

		// Level 1: three zombies chase the player, then two go for a civilian at the second position.
		LevelData level1 = Layout("Level_1", levels.transform);
		level1.isRainActivate = true;
		level1.isChangeDirectionLightColor = true;
		level1.light_color = new Color(0.6f, 0.6f, 0.8f);
		level1._intensity = 0.7f;
		// This target of 5 equals the zombie counts of the two positions, 3 + 2.
		level1.i_TotalZombieTarget = 5;
		// Only the first position starts active; the second, 20 units further along z, starts
		// inactive.
		LevelDataAtPosition first = Position(level1.transform, 1, 0, true, 3);
		LevelDataAtPosition second = Position(level1.transform, 2, 20, false, 2);
		// Position returns only the data object, so each position's parent transform is read back
		// from its character point.
		Transform firstParent = first._CharacterPoint.parent, secondParent = second._CharacterPoint.parent;
		// A single waypoint at z 6, used as the path of the Walk_Run zombie.
		GameObject[] runPath = { Obj("RunPath", level1.transform, 0, 0, 6) };
		first._ZombiePoint = new[] {
			ZombiePoint("ZombiePoint1", firstParent, -3, 12, zombie, new ZombieCharacteristics { mZombieFunctioningType = ZombieFunctioningType.Walk, _fIdleTime = 1f }),
			ZombiePoint("ZombiePoint2", firstParent, 0, 14, zombie, new ZombieCharacteristics { mZombieFunctioningType = ZombieFunctioningType.Walk_Run, _fIdleTime = 1f, _fWalkTime = 3f, mPathFollowArray = runPath }),
			ZombiePoint("ZombiePoint3", firstParent, 3, 12, zombie, new ZombieCharacteristics { mZombieFunctioningType = ZombieFunctioningType.CrawlWalk_StandUp_Run, _fIdleTime = 1f, _fWalkTime = 2f }) };
		// The civilian stands 3 units along z inside the second position, tagged "People", with a
		// health bar 2 units above it.
		HumanAnimationController civilian = Add<HumanAnimationController>("Civilian", secondParent, 0, 0, 3);
		civilian.tag = "People";
		civilian._Animator = civilian.gameObject.AddComponent<Animator>();
		civilian.obj_HealthBar = Obj("HealthBar", Obj("HealthBarParent", civilian.transform, 0, 2, 0).transform);
		// A local function, so each call makes a fresh characteristics object and the two hunters
		// never share one instance. Both hunt this civilian in KillCivilians mode.
		ZombieCharacteristics CivilianHunter() => new ZombieCharacteristics {
			mZombieFunctioningType = ZombieFunctioningType.Walk, _fIdleTime = 1f, mZombieGamePlayMode = ZombieGamePlayMode.KillCivilians, obj_Civilians = civilian.transform };
		second._ZombiePoint = new[] { ZombiePoint("ZombiePoint4", secondParent, -3, 12, zombie, CivilianHunter()), ZombiePoint("ZombiePoint5", secondParent, 3, 12, zombie, CivilianHunter()) };
		// The array order is the order of the stops: index 0 is the first position.
		level1._levelDataAtPosition = new[] { first, second };

		// Level 2: the boss walks its waypoints while one zombie at each position comes for the player.
		LevelData level2 = Layout("Level_Boss", levels.transform);
		level2.i_TotalZombieTarget = 5;
		LevelDataAtPosition bossFirst = Position(level2.transform, 1, 0, true, 2);
		LevelDataAtPosition bossSecond = Position(level2.transform, 2, 20, false, 2);
		bossFirst._ZombiePoint = new[] { ZombiePoint("BossZombiePoint1", bossFirst._CharacterPoint.parent, 0, 14, zombie, new ZombieCharacteristics { mZombieFunctioningType = ZombieFunctioningType.Walk, _fIdleTime = 1f }) };
		bossSecond._ZombiePoint = new[] { ZombiePoint("BossZombiePoint2", bossSecond._CharacterPoint.parent, 0, 14, zombie, new ZombieCharacteristics { mZombieFunctioningType = ZombieFunctioningType.Walk, _fIdleTime = 1f }) };
		// The three boss waypoints go on the first position only; the second keeps the empty list
		// from Position.
		bossFirst._MoveWayPointForBoss = new[] { Obj("BossPoint1", level2.transform, 5, 0, 15), Obj("BossPoint2", level2.transform, -5, 0, 25), Obj("BossPoint3", level2.transform, 0, 0, 30) };
		level2._levelDataAtPosition = new[] { bossFirst, bossSecond };
		// The boss sits directly under the layout at z 20, outside both position objects, with
		// 1000 health and 20 attack.
		ZombieBossHandler boss = Add<ZombieBossHandler>("Boss", level2.transform, 0, 0, 20);
		boss.tag = "Boss";
		boss._zombieCharacteristics = new ZombieCharacteristics { _fHealthVal = 1000f, _fAttackVal = 20f };
		boss.mt_MovePoints = new Transform[3];
		NavMeshAgent bossAgent = boss.gameObject.AddComponent<NavMeshAgent>();
		bossAgent.stoppingDistance = 2f;
		StandIn.AddAnimationEvent(boss.gameObject.AddComponent<Animator>(), "Attack", 1.5f, "AttackPlayer");
		Add<SphereCollider>("BossBody", boss.transform, 0, 1.5f, 0).radius = 1f;
		boss.obj_HealthBar = Obj("BossHealthBar", Obj("BossHealthBarParent", boss.transform, 0, 3, 0).transform);

		// Index 0 is the civilians level and index 1 the boss level.
		levels._levelDatas = new[] { level1.gameObject, level2.gameObject };

		// A trigger sphere behind the starting area at z -3, carrying ZombieTriggerFail and
		// attached to no parent here.
		SphereCollider failTrigger = Add<SphereCollider>("FailTrigger", null, 0, 0, -3);
		failTrigger.isTrigger = true;
		failTrigger.gameObject.AddComponent<ZombieTriggerFail>();
		// The near and far houses are handed to ObjectEnabler's _objArray by field name through
		// Set.
		Set(Add<ObjectEnabler>("ObjectEnabler"), "_objArray", new[] { Obj("NearHouse", null, 10, 0, 10), Obj("FarHouse", null, 0, 0, 120) });
		Add<PreventFromStopMoving>("Flag", null, -6, 0, 8).gameObject.AddComponent<Cloth>();

		GameScreen();
	}

	/// <summary>
	/// Builds the HUD under the UIManager. UiBtn wires each button so that a click calls
	/// ui.OnButtonClick with that button's own name, so renaming a button changes the command it
	/// sends.
	/// </summary>
	static void GameScreen()
	{
		UIManager ui = Add<UIManager>("UIManager");
		Transform root = ui.transform;
		GameObject UiBtn(string name, Transform parent) => Btn(name, parent, () => ui.OnButtonClick(name));

		ui.txt_Score = Txt("Score", root, "0");
		ui.img_ProgressBar = Img("ProgressBar", root);
		// The progress bar starts empty, as do the distraction and freeze timers further down.
		ui.img_ProgressBar.fillAmount = 0f;
		ui.t_ScoreEffectParent = Obj("ScoreEffects", root).transform;
		// The floating score text is a template object with Text, CanvasGroup and movement, marked
		// as a prefab.
		ui.obj_ScoreEffect = Obj("ScoreEffect");
		ui.obj_ScoreEffect.AddComponent<Text>();
		ui.obj_ScoreEffect.AddComponent<CanvasGroup>();
		ui.obj_ScoreEffect.AddComponent<CurrentMoveeffect>();
		StandIn.MarkPrefab(ui.obj_ScoreEffect);

		ui.obj_KillZombieButtons = Obj("KillZombieButtons", root);
		UiBtn("Distraction", ui.obj_KillZombieButtons.transform);
		// The save-people panel starts hidden while the kill-zombie buttons show.
		ui.obj_SavePeopleButtons = Obj("SavePeopleButtons", root, active: false);
		Txt("SavePeopleText", ui.obj_SavePeopleButtons.transform, "Save the civilian!");
		UiBtn("Freeze", root);
		// Shoot and DirectionSwipe are not built through UiBtn; each only gets a ButtonClickInGame
		// component.
		Add<ButtonClickInGame>("Shoot", root);
		Add<ButtonClickInGame>("DirectionSwipe", root);

		ui.script_Distraction = Add<DistractionScript>("Distraction Power", root);
		ui.script_Distraction._distractionTimer = Img("DistractionTimer", root);
		ui.script_Distraction._distractionTimer.fillAmount = 0f;
		ui.script_Freeze = Add<FreezePowerUpScript>("Freeze Power", root);
		ui.script_Freeze._FreezeBlueImg = Img("FreezeOverlay", root, active: false).gameObject;
		// The freeze overlay is translucent blue and starts hidden.
		ui.script_Freeze._FreezeBlueImg.GetComponent<Image>().color = new Color(0.3f, 0.6f, 1f, 0.6f);
		ui.script_Freeze._FreezeTimer = Img("FreezeTimer", root);
		ui.script_Freeze._FreezeTimer.fillAmount = 0f;

		GameTimerScript timer = Add<GameTimerScript>("GameTimer", root);
		timer.txt_Timer = Txt("Timer", timer.transform);
		timer.img_TimerBar = Img("TimerBar", timer.transform);
		// The fill bar's start and end markers sit at -100 and 100, and the indicator begins at
		// the end marker's 100.
		timer.obj_FillBarStart = Obj("FillBarStart", timer.transform, -100);
		timer.Obj_FillbarEnd = Obj("FillBarEnd", timer.transform, 100);
		timer.obj_TimerIndicator = Obj("TimerIndicator", timer.transform, 100);

		EnemyMapHandler radar = Add<EnemyMapHandler>("Radar", root);
		// Markers are parented to the radar itself; their template is a bare Image object marked
		// as a prefab.
		radar.t_MarkerParent = radar.transform;
		radar.obj_MarkerPrefab = Obj("RadarMarker");
		radar.obj_MarkerPrefab.AddComponent<Image>();
		StandIn.MarkPrefab(radar.obj_MarkerPrefab);

		// The popup buttons use UiBtn too, so they report to the UIManager by name.
		ui.obj_ContinuePopup = Popup("ContinuePopup", root, UiBtn, "WatchVideo", "NoThanks");
		ui.obj_LevelCompletePopup = Popup("LevelCompletePopup", root, UiBtn, "Continue");
		ui.obj_LevelFailedPopup = Popup("LevelFailedPopup", root, UiBtn, "Menu");
		ui._fadeImg = Img("Fade", root);
	}

	/// <summary>
	/// Makes an inactive popup with PopUpAnimations that scales one "&lt;name&gt;Panel" child. Its
	/// buttons come from the caller's factory, keeping their order, so the caller decides which
	/// handler they report to. For "ContinuePopup" with "WatchVideo" and "NoThanks",
	/// arr_smallButton holds those two in that order.
	/// </summary>
	static GameObject Popup(string name, Transform parent, System.Func<string, Transform, GameObject> button, params string[] buttons)
	{
		GameObject popup = Obj(name, parent, active: false);
		PopUpAnimations animations = popup.AddComponent<PopUpAnimations>();
		animations.arr_ScalingObjects = new[] { Obj(name + "Panel", popup.transform) };
		animations.arr_smallButton = System.Array.ConvertAll(buttons, b => button(b, popup.transform));
		return popup;
	}
}
