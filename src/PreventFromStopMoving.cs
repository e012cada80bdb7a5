using UnityEngine;

public class PreventFromStopMoving : MonoBehaviour {

	// Use this for initialization
    Cloth cloth;
    private float count;
	void Start () 
    {
        cloth = transform.GetComponent<Cloth>();
        count = Random.Range(0.0f, 3.0f);
	}
	
	// Update is called once per frame
	void Update () 
    {
        cloth.useGravity = true;
        // Count starts at 0–3, so gravity stays on for about 27–30 s, then is off for one frame.
        if (count >= 30)
        {
            cloth.useGravity = false;
            count = Random.Range(0.0f, 3.0f);
        }
        count += Time.deltaTime;
	}
}
