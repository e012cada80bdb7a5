using UnityEngine;

public partial class rotation : MonoBehaviour {
	// Degrees turned each frame about the local axes.
	public float x, y, z;
}
