using UnityEngine;

public partial class rotation : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns by x, y, z degrees per frame about local axes, so speed tracks frame rate.
		transform.Rotate(x, y, z);
	}
}
