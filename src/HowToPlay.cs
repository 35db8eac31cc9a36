/*
 * Shows or hides the how-to-play panel by setting its active state from UI callbacks.
 */
using UnityEngine;

public class HowToPlay : MonoBehaviour
{
    public GameObject howToPlayPanel;

    public void ReturnToMainPanel()
    {
        howToPlayPanel.SetActive(false);
    }

    public void HowToPlayPanel()
    {
        howToPlayPanel.SetActive(true);
    }
}
