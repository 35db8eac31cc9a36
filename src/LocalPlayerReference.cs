using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the local player's name for scene objects that need to find its plane.
/// </summary>
public class LocalPlayerReference : MonoBehaviour
{
    public GameObject gameOverPanel;

    //For 4 player win condition
    public string localPlayerName;

    public Text playerLeftText;

    public void SetPlayerName(string playerName)
    {
        this.localPlayerName = playerName;
    }

    public void PlayerLeft(string pname)
    {
        playerLeftText.gameObject.SetActive(true);
        playerLeftText.text = pname + " left the game!";
        // The leave notice is hidden again three seconds after the last leave.
        StopAllCoroutines();
        StartCoroutine(DisablePlayerLeftText());
    }

    IEnumerator DisablePlayerLeftText()
    {
        yield return new WaitForSeconds(3);
        playerLeftText.gameObject.SetActive(false);

    }
}
