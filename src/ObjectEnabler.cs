/*
 * Turns each listed object on when it is within a fixed distance of the player object and off
 * otherwise, checking once at start and again on every call to CheckForObjectEnabler.
 */
using UnityEngine;

public class ObjectEnabler : MonoBehaviour
{
    [SerializeField] private GameObject[] _objArray;
    GameObject _PlayerObj;

    float radius = 45;

    // Start is called before the first frame update
    void Start()
    {
        _PlayerObj = FindObjectOfType<InputControl>().gameObject;
        CheckForObjectEnabler();    
    }

    public void CheckForObjectEnabler()
    {
        foreach(GameObject _obj in _objArray)
        {
            if (_obj == null) continue;
            // Null entries are skipped, and an object exactly 45 units away counts as inside.
            if (Vector3.Distance(_obj.transform.position, _PlayerObj.transform.position) <= radius)
            {
                if (!_obj.activeInHierarchy)
                {
                    _obj.SetActive(true);
                }
            }
            else
            {
                if (_obj.activeInHierarchy)
                {
                    _obj.SetActive(false);
                }
            }
        }
    }
}
