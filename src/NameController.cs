/*
 * Keeps the player's display name in PlayerPrefs. On first run it stores a default name, then
 * shows the saved name in the placeholder. Input callbacks save an edited name and swap the
 * visible text to show it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameController : MonoBehaviour
{
    public GameObject namePlaceholder;
    public GameObject text;
    public GameObject showText;

    void Start()
    {
        // An unset flag reads as 0, so the default name is written only once.
        if(PlayerPrefs.GetInt("FirstNameSet") == 0)
        {
            PlayerPrefs.SetString("PlayerName", "NOOBIE");
            PlayerPrefs.SetInt("FirstNameSet", 1);
        }
        namePlaceholder.GetComponent<Text>().text = PlayerPrefs.GetString("PlayerName");
    }

    public void NameChange(string name)
    {
        PlayerPrefs.SetString("PlayerName", name);
    }

    public void NameChanged(string name)
    {
        // The input's own text is hidden and this label shows the entered name in its place.
        showText.GetComponent<Text>().text = name;

        text.GetComponent<Text>().enabled = false;
        showText.GetComponent<Text>().enabled = true;
    }
}
