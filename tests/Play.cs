using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene the way the host does, on fresh game state and a fresh PlayerPrefs file, and
/// taps its buttons.
/// </summary>
public static class Play
{
	static (FieldInfo, object)[] s_Initial;
	public static StringWriter Log;

	public static void Fresh()
	{
		if (s_Initial == null)
		{
			Scenes.RegisterAll();
			s_Initial = typeof(StaticVariables).GetFields(BindingFlags.Static | BindingFlags.Public).Where(f => !f.IsLiteral).Select(f => (f, f.GetValue(null))).ToArray();
		}
		foreach ((FieldInfo field, object value) in s_Initial) field.SetValue(null, value);
		PlayGameServicesHandler.Instance.UnlockedAchievements.Clear();
		BillingManager.PaysForTests = false;
		Log = new StringWriter();
		Console.SetOut(Log);
		StandIn.Reset(Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
	}

	/// <summary>Loads the scene on fresh state and lets its entry run.</summary>
	public static void Scene(string name, float wait = 2f)
	{
		Fresh();
		Load(name, wait);
	}

	/// <summary>Loads a scene keeping the state and PlayerPrefs, as a later visit does.</summary>
	public static void Load(string name, float wait = 2f)
	{
		StandIn.LoadScene(name);
		Wait(wait);
	}

	public static void Wait(float seconds) => StandIn.Step(seconds);

	public static void Click(string name, float wait = 0f)
	{
		Button button = UnityEngine.Object.FindObjectsOfType<Button>().LastOrDefault(b => b.name == name);
		Assert.True(button != null, "no active button " + name);
		button.onClick.Invoke();
		if (wait > 0f) Wait(wait);
	}

	public static GameObject Find(string name) => UnityEngine.Object.FindObjectsOfType<GameObject>().LastOrDefault(g => g.name == name);
	public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();
	public static string Text(string name) => Find(name).GetComponent<Text>().text;
	public static bool Active(string name) => Find(name) != null;
	public static string Scene() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
	public static bool Logged(string text) => Log.ToString().Contains(text);
}
