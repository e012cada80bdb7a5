/*
 * Fails the level when a collider on the Zombie layer enters this trigger: it disables the
 * trigger, destroys that zombie and takes one of UIManager's two fail paths based on mbAdResume.
 * ResumeGame switches the trigger back on.
 */
using UnityEngine;

public class ZombieTriggerFail : MonoBehaviour {

	// Use this for initialization
    private Collider mcol_zombieTrigger;
	void Start () 
    {
        mcol_zombieTrigger = this.gameObject.GetComponent<Collider>();
	}
	
    void OnTriggerEnter(Collider _enterTrig)
    {
        if (_enterTrig.gameObject.layer == LayerMask.NameToLayer("Zombie"))
        {
            Debug.Log("Disable");
            // Disabled first, so further zombies cannot fail the level again until ResumeGame.
            mcol_zombieTrigger.enabled = false;
            Destroy(_enterTrig.gameObject);
            if (UIManager.Instance.mbAdResume == false)
            {
                UIManager.Instance.OnAdLevelFailed();
            }
            else
            {
                UIManager.Instance.OnLevelFailed();
            }
        }
    }

    public void ResumeGame()
    {
        Debug.Log("Enable");
        mcol_zombieTrigger.enabled = true;
    }
}
