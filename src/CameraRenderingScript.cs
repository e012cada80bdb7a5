/*
 * Sets per-layer cull distances on the attached camera: layers 26 to 31 vanish beyond 15 to 100
 * units, while zero entries fall back to the far clip plane.
 */
using UnityEngine;

public class CameraRenderingScript : MonoBehaviour
{
    void Start()
    {
        var farClips = new float[32];

        farClips[26] = 15;
        farClips[27] = 30;
        farClips[28] = 40;
        farClips[29] = 50;
        farClips[30] = 75;
        farClips[31] = 100;

        GetComponent<Camera>().layerCullDistances = farClips;
    }
}
