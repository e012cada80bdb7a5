/*
 * Registers the scenes, resets StandIn with the PlayerPrefs file and loads the title scene. It
 * then reads commands from standard input one line at a time. Each line is echoed, and Run either
 * steps time, fires UI events on named objects, loads a scene, sets level globals, opens the offer
 * page or prints the state through Show. An exception from one command is printed and the loop
 * carries on; end of input or "quit" stops it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: builds the title scene, then runs frames and passes on the commands typed on standard input.
/// PlayerPrefs are kept in a file under the user's data folder, or where PLAYERPREFS_FILE points.
/// </summary>
public static class Program
{
	const string Help = "commands: wait SECONDS | click NAME | press NAME | release NAME | drag NAME DX DY | gui TEXT | load SCENE | show | level THEME LEVEL | offer | help | quit";

	/// <summary>
	/// PLAYERPREFS_FILE wins when set; otherwise the file sits in a "zombie-shooter" folder under
	/// local application data.
	/// </summary>
	public static string PrefsPath() => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
		?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zombie-shooter", "playerprefs.txt");

	public static void Main()
	{
		Scenes.RegisterAll();
		StandIn.Reset(PrefsPath());
		StandIn.LoadScene("TitleScene");
		Console.WriteLine(Help);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines are skipped without an echo.
			if (line.Length == 0) continue;
			Console.WriteLine("> " + line);
			if (line == "quit") break;
			// For example, "wait abc" throws a FormatException, which prints as "[Error]
			// FormatException: …", and the next line is still read.
			try { Run(line); }
			catch (Exception e) { Console.WriteLine("[Error] " + e.GetType().Name + ": " + e.Message); }
		}
	}

	static GameObject Target(string name)
	{
		// FindObjectsOfType skips inactive objects, so only active ones match. When several share
		// the name, the last one found is taken; with no match, a note is printed and null
		// returned.
		GameObject go = UnityEngine.Object.FindObjectsOfType<GameObject>().LastOrDefault(g => g.name == name);
		if (go == null) Console.WriteLine("no active object named " + name);
		return go;
	}

	static void Run(string line)
	{
		// Splits only at the first space: "drag Flag 10 -5" gives the command "drag" and the
		// argument "Flag 10 -5".
		string[] words = line.Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		GameObject go;
		switch (words[0])
		{
			case "wait":
				// Invariant culture makes "0.5" parse the same under any locale.
				StandIn.Step(float.Parse(arg, CultureInfo.InvariantCulture));
				break;
			case "click":
				// Invokes only the last active Button with that name; other buttons sharing it are
				// not clicked.
				Button button = UnityEngine.Object.FindObjectsOfType<Button>().LastOrDefault(b => b.name == arg);
				if (button == null) Console.WriteLine("no active button named " + arg);
				else button.onClick.Invoke();
				break;
			case "press":
				// Calls every pointer-down handler on the object, each with a new event.
				if ((go = Target(arg)) != null) foreach (IPointerDownHandler h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData());
				break;
			case "release":
				if ((go = Target(arg)) != null) foreach (IPointerUpHandler h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData());
				break;
			case "drag":
				string[] p = arg.Split(' ');
				// Needs exactly a name and two numbers; any other count does nothing and prints
				// nothing.
				if (p.Length == 3 && (go = Target(p[0])) != null)
					Drag(go, float.Parse(p[1], CultureInfo.InvariantCulture), float.Parse(p[2], CultureInfo.InvariantCulture));
				break;
			case "gui":
				StandIn.ClickGuiButton(arg);
				// One frame step lets the GUI click take effect before the next command.
				StandIn.Step(Time.FrameStep);
				break;
			case "load":
				StandIn.LoadScene(arg);
				break;
			case "show":
				Show();
				break;
			case "level":
				// What the level selection screen (not in this code) sets; level 2 picks the boss layout.
				string[] level = arg.Split(' ');
				// A missing level number throws when it is indexed, and Main prints the error.
				StaticVariables.m_iCurrentTheme = int.Parse(level[0]);
				StaticVariables.m_iCurrentLevel = int.Parse(level[1]);
				// Only level 2 sets the boss flag; any other level clears it.
				StaticVariables.sv_bBossFight = StaticVariables.m_iCurrentLevel == 2;
				break;
			case "offer":
				// The ad service's part: it starts the offer page when it has a discount.
				if (MenuPageHandler.Instance == null) Console.WriteLine("the menu is not open");
				else
				{
					// Starts the offer page with no delay, then steps one frame so the coroutine
					// begins.
					MenuPageHandler.Instance.StartCoroutine(MenuPageHandler.Instance.ShowOfferPage(0f));
					StandIn.Step(Time.FrameStep);
				}
				break;
			default:
				Console.WriteLine(Help);
				break;
		}
	}

	/// <summary>A swipe: the drag events, one frame while the finger moves, then the end.</summary>
	public static void Drag(GameObject go, float dx, float dy)
	{
		// Starts at (500, 300) and ends at the start plus (dx, dy), so "drag X 100 0" ends at
		// (600, 300). Begin and drag handlers fire, one frame runs, and then the end handlers
		// receive the same end event.
		PointerEventData start = new PointerEventData { position = new Vector2(500, 300) };
		PointerEventData end = new PointerEventData { position = start.position + new Vector2(dx, dy) };
		foreach (IBeginDragHandler h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(start);
		foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(end);
		StandIn.Step(Time.FrameStep);
		foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(end);
	}

	/// <summary>
	/// Angles above 180 become negative: 350 prints as -10.0 and 90 stays 90.0.
	/// </summary>
	static string Angle(float degrees) => (degrees > 180f ? degrees - 360f : degrees).ToString("0.0", CultureInfo.InvariantCulture);
	static string Position(Vector3 p) => string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", p.x, p.y, p.z);

	/// <summary>
	/// Prints the scene, menu and game states and coins. If a player exists, it adds player and
	/// camera details, live zombies and the boss. It then lists enabled texts, bars, button names,
	/// touch targets and GUI labels.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("scene: " + SceneManager.GetActiveScene().name + "   menu: " + StaticVariables.mMenuState
			+ "   game: " + StaticVariables.mGameState + "   coins: " + StaticVariables.CoinValue);
		if (FPSPlayer.Instance)
		{
			Vector3 look = UnityEngine.Object.FindObjectOfType<SmoothMouseLook>().transform.eulerAngles;
			Console.WriteLine("hit points: " + FPSPlayer.Instance.hitPoints + "   camera yaw " + Angle(look.y) + " pitch " + Angle(look.x)
				+ "   bullets " + FPSPlayer.Instance.PlayerWeaponsComponent.bulletsLeft + " + " + StaticVariables.i_SelectedGun_avaAmmo);
			// Only zombies with health above 0 are listed.
			foreach (ZombieController z in UnityEngine.Object.FindObjectsOfType<ZombieController>().Where(z => z._zombieCharacteristics._fHealthVal > 0))
				Console.WriteLine("  zombie at " + Position(z.transform.position) + " health " + z._zombieCharacteristics._fHealthVal);
			ZombieBossHandler boss = UnityEngine.Object.FindObjectOfType<ZombieBossHandler>();
			if (boss) Console.WriteLine("  boss at " + Position(boss.transform.position) + " health " + boss._zombieCharacteristics._fHealthVal);
		}
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled))
			Console.WriteLine("  text " + t.name + ": " + t.text.Replace("\n", " "));
		// Images are picked by name suffix, so TimerBar and FreezeTimer both qualify.
		foreach (Image bar in UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.name.EndsWith("Bar") || i.name.EndsWith("Timer")))
			Console.WriteLine("  bar " + bar.name + ": " + bar.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
		Console.WriteLine("  buttons: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Button>().Select(b => b.name)));
		// Lists behaviours that take pointer-down or drag events; an object appears once for each
		// such component.
		string[] touch = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().Where(m => m is IPointerDownHandler || m is IDragHandler).Select(m => m.name).ToArray();
		if (touch.Length > 0) Console.WriteLine("  touch: " + string.Join(", ", touch));
		foreach (string label in StandIn.GuiShown) Console.WriteLine("  gui: " + label);
	}
}
