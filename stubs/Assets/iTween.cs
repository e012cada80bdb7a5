// Stand-in for the iTween tweening asset, written from the game's calls: one component per tween on its target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeInSine, easeOutElastic, easeOutBounce }
	public enum LoopType { pingPong }

	Hashtable m_Args;
	string m_strKind;
	float m_fTime, m_fDelay, m_fElapsed;
	bool m_bStarted, m_bForward = true, m_bStopped;
	Vector3 m_vFrom, m_vTo;
	Quaternion m_qFrom, m_qTo;
	float m_fFrom, m_fTo;

	#region Launch
	/// <summary>Key and value pairs; keys match without regard to case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	static void Launch(GameObject target, Hashtable args, string kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.m_Args = args;
		tween.m_strKind = kind;
		tween.m_fTime = Number(args, "time", 1f);
		tween.m_fDelay = Number(args, "delay", 0f);
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, "move");
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, "scale");
	public static void ValueTo(GameObject target, Hashtable args) => Launch(target, args, "value");
	public static void ShakeRotation(GameObject target, Hashtable args) => Launch(target, args, "shake");
	public static void LookTo(GameObject target, Hashtable args) => Launch(target, args, "look");

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) { tween.m_bStopped = true; Destroy(tween); }
	}
	#endregion

	#region Values
	static float Number(Hashtable args, string key, float fallback) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

	bool Local => m_Args.ContainsKey("islocal") && (bool)m_Args["islocal"];

	Vector3 Current
	{
		get => m_strKind == "scale" ? transform.localScale : Local ? transform.localPosition : transform.position;
		set { if (m_strKind == "scale") transform.localScale = value; else if (Local) transform.localPosition = value; else transform.position = value; }
	}

	Vector3 Target(Vector3 from)
	{
		if (m_strKind == "scale" && m_Args["scale"] is Vector3 v) return v;
		return new Vector3(Number(m_Args, "x", from.x), Number(m_Args, "y", from.y), Number(m_Args, "z", from.z));
	}

	void Begin()
	{
		m_bStarted = true;
		switch (m_strKind)
		{
			case "move":
			case "scale":
				m_vFrom = Current;
				m_vTo = Target(m_vFrom);
				break;
			case "value":
				m_fFrom = Number(m_Args, "from", 0f);
				m_fTo = Number(m_Args, "to", 1f);
				break;
			case "shake":
				m_qFrom = transform.localRotation;
				m_vTo = new Vector3(Number(m_Args, "x", 0f), Number(m_Args, "y", 0f), Number(m_Args, "z", 0f));
				break;
			case "look":
				Vector3 at = m_Args["looktarget"] is Transform t ? t.position : (Vector3)m_Args["looktarget"];
				m_qFrom = transform.rotation;
				Vector3 look = Quaternion.LookRotation(at - transform.position).eulerAngles, now = m_qFrom.eulerAngles;
				m_qTo = m_Args["axis"] as string == "y" ? Quaternion.Euler(now.x, look.y, now.z) : Quaternion.Euler(look);
				break;
		}
	}

	static float Ease(EaseType type, float t)
	{
		switch (type)
		{
			case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeInSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
			case EaseType.easeOutElastic:
				return t <= 0f || t >= 1f ? t : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
			case EaseType.easeOutBounce:
				const float n = 7.5625f, d = 2.75f;
				if (t < 1 / d) return n * t * t;
				if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
				if (t < 2.5 / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
				t -= 2.625f / d; return n * t * t + 0.984375f;
			default: return t;
		}
	}

	void Apply(float t)
	{
		// With no easetype given, this stub eases with easeOutSine, unlike iTween, whose default
		// ease type is easeOutExpo.
		float e = Ease(m_Args["easetype"] is EaseType type ? type : EaseType.easeOutSine, t);
		switch (m_strKind)
		{
			case "move":
			case "scale": Current = m_vFrom + (m_vTo - m_vFrom) * e; break;
			case "value": Callback("onupdate", m_fFrom + (m_fTo - m_fFrom) * e); break;
			case "look": transform.rotation = Quaternion.Slerp(m_qFrom, m_qTo, e); break;
			case "shake":
				Vector3 s = m_vTo * (1f - t);
				transform.localRotation = t >= 1f ? m_qFrom : m_qFrom * Quaternion.Euler(UnityEngine.Random.Range(-s.x, s.x), UnityEngine.Random.Range(-s.y, s.y), UnityEngine.Random.Range(-s.z, s.z));
				break;
		}
	}

	void Callback(string key, object value = null)
	{
		if (!(m_Args[key] is string method)) return;
		GameObject target = m_Args[key + "target"] as GameObject ?? gameObject;
		if (target) target.SendMessage(method, value);
	}
	#endregion

	void Update()
	{
		if (m_Args == null || m_bStopped) return;
		m_fElapsed += Time.deltaTime;
		if (m_fElapsed < m_fDelay) return;
		if (!m_bStarted) Begin();
		float t = m_fTime <= 0f ? 1f : Mathf.Clamp01((m_fElapsed - m_fDelay) / m_fTime);
		Apply(m_bForward ? t : 1f - t);
		if (t < 1f) return;
		if (m_Args["looptype"] is LoopType loop && loop == LoopType.pingPong)
		{
			m_bForward = !m_bForward;
			m_fElapsed = m_fDelay;
			return;
		}
		m_bStopped = true;
		Callback("oncomplete");
		Destroy(this);
	}
}
