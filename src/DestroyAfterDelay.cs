using UnityEngine;

/// <summary>
/// Removes a dead body a few seconds after it is added.
/// </summary>
public class DestroyAfterDelay : MonoBehaviour {

	public float f_Delay = 3f;

	void Start() {
		Destroy(gameObject, f_Delay);
	}
}
