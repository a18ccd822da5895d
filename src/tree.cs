/*
 * At Start, shows myButton only if the COUNTER asset records at least one visit, and hides it
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class TREE : MonoBehaviour
{
    public COUNTER visitData;

    public Button myButton;
    void Start()
    {
        if (myButton != null)
        {
            // Checked once here, so a later change to the count does not update the button.
            myButton.gameObject.SetActive(visitData.xSceneVisits > 0);
        }
    }
}
