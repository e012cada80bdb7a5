/*
 * Mirrors the shared coin total into a UI text field, caching the shown value so the text is
 * rebuilt only when it changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateCoinCount : MonoBehaviour
{


    public Text _CoinText;
    private int currentCoinVal;

    void Awake()
    {
     
        // Sets the text at startup so it is correct before the first Update.
        currentCoinVal = StaticVariables.CoinValue;
        _CoinText.text = "" + currentCoinVal;
    }

    void Update()
    {
        if (currentCoinVal != StaticVariables.CoinValue)
        {

            currentCoinVal = StaticVariables.CoinValue;
            _CoinText.text = "" + currentCoinVal;

        }

    }
}
