/*
 * Toggles a stored controls-side preference between 0 and 1 and moves the bullet button, mine
 * button and control object to the matching side of the screen. Flip can also be called alone to
 * apply the stored side without changing it. With a 1000 px wide screen and value 1, the bullet
 * button goes to x 900, the mine button to 750 and the control to 200; value 0 mirrors these to
 * 100, 250 and 800.
 */
using UnityEngine;

public class FlipButtonsUI : MonoBehaviour
{
    public GameObject bulletButton;
    public GameObject mineButton;
    public GameObject control;

    public void ControlsPos()
    {
        // An unset key reads as 0, so the first toggle switches to side 1.
        if(PlayerPrefs.GetInt("controlsPos") == 0)
        {
            PlayerPrefs.SetInt("controlsPos", 1);
        }
        else
        {
            PlayerPrefs.SetInt("controlsPos", 0);
        }
        Flip();
    }

    public void Flip()
    {
        if(PlayerPrefs.GetInt("controlsPos") == 1)
        {
            bulletButton.transform.position = new Vector2(9 * Screen.width / 10f, bulletButton.transform.position.y);

            // The mine button takes the bullet button's y, so both buttons stay on one row.
            mineButton.transform.position = new Vector2((7.5f) * Screen.width / 10, bulletButton.transform.position.y);

            control.transform.position = new Vector2(Screen.width / 5f, 2 * Screen.height / 7f);
        }
        else
        {
            bulletButton.transform.position = new Vector2(Screen.width / 10f, bulletButton.transform.position.y);

            mineButton.transform.position = new Vector2((2.5f) * Screen.width / 10, bulletButton.transform.position.y);

            control.transform.position = new Vector2(4 * Screen.width / 5f, 2 * Screen.height / 7f);
        }
    }
}
