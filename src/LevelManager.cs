/*
 * Activates one level-data object when the scene loads. It picks the first in the Tutorial scene,
 * and otherwise the one at StaticVariables.m_iCurrentLevel minus one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
	public GameObject[] _levelDatas;

	void Awake() {
		if (SceneManager.GetActiveScene ().name == "Tutorial") {
			_levelDatas[0].SetActive(true);
		} else {
			int val = StaticVariables.m_iCurrentLevel - 1;
			Debug.Log("Level Activate: " + val);
			// Out-of-range levels fall back to the first: level 3 picks index 2, but with only two
			// entries it picks 0.
			if(_levelDatas.Length <= val) {
				val = 0;
			}
			_levelDatas[val].SetActive(true);
		}
	}

	/// <summary>
	/// Maps the current level number to an index by which digit the scene name contains, testing
	/// "1", then "2", then "3". For example, level 9 in a scene whose name contains "1" gives 1.
	/// Levels not listed for the matched digit, or names with none of these digits, give 0.
	/// </summary>
	int getLevelValueBasedOnScene()
	{
		string s_scene = SceneManager.GetActiveScene ().name;

		int i_Val = 0;

		if (s_scene.Contains ("1")) {
			if (StaticVariables.m_iCurrentLevel == 3) {
				i_Val = 0;
			}
			if (StaticVariables.m_iCurrentLevel == 9) {
				i_Val = 1;
			}

			if (StaticVariables.m_iCurrentLevel == 11) {
				i_Val = 2;
			}		

			if (StaticVariables.m_iCurrentLevel == 15) {
				i_Val = 3;
			}
				
		} else if (s_scene.Contains ("2")) {

			if (StaticVariables.m_iCurrentLevel == 2) {
				i_Val = 0;
			}

			if (StaticVariables.m_iCurrentLevel == 5) {
				i_Val = 1;
			}

			if (StaticVariables.m_iCurrentLevel == 7) {
				i_Val = 2;
			}

			if (StaticVariables.m_iCurrentLevel == 8) {
				i_Val = 3;
			}					
						
			if (StaticVariables.m_iCurrentLevel == 14) {
				i_Val = 4;
			}

		} else if (s_scene.Contains ("3")) {

			if (StaticVariables.m_iCurrentLevel == 1) {
				i_Val = 0;
			}

			if (StaticVariables.m_iCurrentLevel == 4) {
				i_Val = 1;
			}

			if (StaticVariables.m_iCurrentLevel == 6) {
				i_Val = 2;
			}

			if (StaticVariables.m_iCurrentLevel == 10) {
				i_Val = 3;
			}
						
			if (StaticVariables.m_iCurrentLevel == 12) {
				i_Val = 4;
			}

			if (StaticVariables.m_iCurrentLevel == 13) {
				i_Val = 5;
			}
		}

		return i_Val;
	}
}
