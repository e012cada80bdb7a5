/*
 * Builds in code the objects a scene would hold. Obj makes a named GameObject under a parent at a
 * local position and sets whether it is active. Add, Txt, Img and Btn each build on Obj and add
 * components to the new object. Services makes the services bridge and the effects sound object,
 * and fills every clip slot with an empty clip that carries only its name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a scene file would hold: named objects, texts, images and buttons wired to their handlers.
/// Art is blank.
/// </summary>
public static class Kit
{
	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		GameObject go = new GameObject(name);
		// Passing false keeps the local values, so the localPosition set next is measured from the
		// parent; a null parent puts the object at the root.
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Each call makes one new GameObject through Obj and returns the component added to it.
	/// </summary>
	public static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true) where T : Component, new()
		=> Obj(name, parent, x, y, z, active).AddComponent<T>();

	public static Text Txt(string name, Transform parent, string text = "")
	{
		Text t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}

	/// <summary>
	/// Active is passed by name, so the object sits at 0, 0, 0.
	/// </summary>
	public static Image Img(string name, Transform parent, bool active = true) => Add<Image>(name, parent, active: active);

	public static GameObject Btn(string name, Transform parent, Action onClick)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Image>();
		// The handler runs on every onClick.Invoke, which is how Play.Click presses a button.
		go.AddComponent<Button>().onClick.AddListener(onClick);
		return go;
	}

	/// <summary>Sets a private serialized field, as the scene file does.</summary>
	public static void Set(object target, string field, object value)
		=> target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(target, value);

	/// <summary>
	/// Only the name is set, so clips that were played can be told apart by that name.
	/// </summary>
	public static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>The services bridge and the effects sound manager that every scene with buttons has.</summary>
	public static void Services()
	{
		Obj("ExternalInterfaceHandler").AddComponent<ExternalInterfaceHandler>();
		GameObject go = Obj("EffectsSound");
		go.AddComponent<AudioSource>();
		EffectsSoundManager sound = go.AddComponent<EffectsSoundManager>();
		sound.Clip_Button = Clip("Button");
		sound.Clip_GunSelect = Clip("GunSelect");
		sound.Clip_Lc_1 = Clip("LevelComplete1");
		sound.Clip_Lc_2 = Clip("LevelComplete2");
		sound.Clip_Lf_1 = Clip("LevelFailed1");
		sound.Clip_Lf_2 = Clip("LevelFailed2");
		// Each of these slots gets two clips.
		sound.Clip_Zombies = new[] { Clip("ZombieHitPlayer1"), Clip("ZombieHitPlayer2") };
		sound.Clip_People = new[] { Clip("ZombieHitPeople1"), Clip("ZombieHitPeople2") };
		sound.Clip_BossZombie = new[] { Clip("BossGrowl1"), Clip("BossGrowl2") };
	}
}
