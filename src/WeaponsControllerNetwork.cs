using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// On "FireButtons": the fire buttons call its public methods, which fire through the local plane's
/// PlayerShoot commands, with counts on the buttons as in single-player.
/// </summary>
public class WeaponsControllerNetwork : MonoBehaviour
{
    public GameObject bulletButton, mineButton, missileButton, rocketButton;
    public Text bulletButtonText, mineButtonText, rocketButtonText;

    GameObject player;
    int bulletCounter;
    // Mines and rockets share one count, as in single-player.
    int fireCounter;

    public void AssignPlayer(string playerName)
    {
        player = GameObject.Find(playerName);
    }

    public void FireBullet()
    {
        if (bulletCounter > 0)
        {
            bulletCounter--;
            player.GetComponent<PlayerShoot>().CmdFireBullet();
            bulletButtonText.text = "Bullets\nx" + bulletCounter;
            if (bulletCounter == 0)
            {
                bulletButton.SetActive(false);
            }
        }
    }

    public void FireMine()
    {
        if (fireCounter > 0)
        {
            fireCounter--;
            player.GetComponent<PlayerShoot>().CmdFireMine();
            mineButtonText.text = "Mine\nx" + fireCounter;
            if (fireCounter == 0)
            {
                mineButton.SetActive(false);
            }
        }
    }

    public void FireRocket()
    {
        if (fireCounter > 0)
        {
            fireCounter--;
            player.GetComponent<PlayerShoot>().CmdFireRocket();
            rocketButtonText.text = "Rockets\nx" + fireCounter;
            if (fireCounter == 0)
            {
                rocketButton.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Single use: one missile per grant, then the button hides.
    /// </summary>
    public void FireMissile()
    {
        player.GetComponent<PlayerShoot>().CmdFireMissile();
        missileButton.SetActive(false);
    }

    /// <summary>
    /// The single-player power-up rules: bullets first, then a random weapon whose button is not
    /// shown, or a shield while the plane has none. Mine, missile and rockets exclude each other.
    /// </summary>
    public void AssignRandomPower()
    {
        if (!bulletButton.activeInHierarchy)
        {
            bulletButton.SetActive(true);
            bulletButtonText.text = "Bullets\n x100";
            bulletCounter = 100;
            return;
        }
        List<int> index = new List<int>();
        // A shielded plane is tagged "sheild" until its shield is gone.
        if (player.tag != "sheild")
        {
            index.Add(3);
        }
        if (!mineButton.activeInHierarchy)
        {
            index.Add(0);
        }
        if (!missileButton.activeInHierarchy)
        {
            index.Add(1);
        }
        if (!rocketButton.activeInHierarchy)
        {
            index.Add(2);
        }
        int i = index[Random.Range(0, index.Count)];
        if (i == 3)
        {
            player.GetComponent<PlayerShoot>().CmdFireSheild();
            return;
        }
        mineButton.SetActive(i == 0);
        missileButton.SetActive(i == 1);
        rocketButton.SetActive(i == 2);
        fireCounter = 3;
        mineButtonText.text = "Mine\nx3";
        rocketButtonText.text = "Rockets\nx3";
    }

    /// <summary>
    /// Hides every weapon button when the local plane dies.
    /// </summary>
    public void DisableAllWeapons()
    {
        bulletButton.SetActive(false);
        mineButton.SetActive(false);
        missileButton.SetActive(false);
        rocketButton.SetActive(false);
    }
}
