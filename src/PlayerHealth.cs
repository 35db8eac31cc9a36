using UnityEngine;
using System.Collections;
using UnityEngine.Networking;
using UnityEngine.UI;

//Plane's health, sheild circle health and dmg deduction control are controlled in this script

   public class PlayerHealth :NetworkBehaviour {

    //Health of other players
    private Text enemyHealthText;
    private Text myHealthText;
    private Text enemyHealthText1;
    private Text enemyHealthText2;
    private Text enemyHealthText3;

    private bool shouldDie = false;
    /// <summary>
    /// Server writes are sent to clients, which run OnHealthChange with the new value.
    /// </summary>
    [SyncVar(hook = "OnHealthChange")]
    private int health = 100;
    public bool isDead = false;

    private string weaponUsed;

    public Transform healthBar;

    private GameObject[] respawnPoints;



    private GameObject localHealthBar;
    

    [SerializeField]
    private GameObject BigExplosion; // Use this for Death animation

    void Start()
    {

        if (isLocalPlayer) // if its a local player/(user)/local plane
        {
            localHealthBar = GameObject.Find("BigHealthBarInner");
        }
    }

    void Update()
    {
        CheckCondition();   
        
    }

    /// <summary>
    /// Runs every frame on every copy. Both the death and revive blocks are guarded by isDead so
    /// each fires once per death and once per respawn.
    /// </summary>
    void CheckCondition()
    {
        if (health <= 0 && !shouldDie && !isDead)
        {

            shouldDie = true;
        }

        if (health <= 0 && shouldDie && !isDead)
        {
            //disable shooting
            GetComponent<PlayerShoot>().enabled = false;

            
            //Disable all colliders on child
            BoxCollider[] childCols = GetComponentsInChildren<BoxCollider>();
            foreach (BoxCollider childCol in childCols)
            {
                childCol.enabled = false;
            }

            //Disable renderers on child
            Renderer[] childRends = GetComponentsInChildren<Renderer>();
            foreach (Renderer childRend in childRends)
            {
                childRend.enabled = false;
            }

            //Disable rigidbody
            GetComponent<Rigidbody>().isKinematic = true;
            
            // Death explosion

                Explosion();

            // checking if server has called, is on/&!server, name of weapon isnt equal to name of current player
            if(isServer && weaponUsed.Substring(6,7) != this.transform.name)
            {
                // Only the server scores kills; isServer is tested first, so weaponUsed, set only
                // by server commands, isn't read on a client. Needs weaponUsed of at least 13
                // chars: "BulletPlayer2".Substring(6,7) is "Player2", matching PlayerIdentity's
                // names.
                GameObject sender = null;

                if (weaponUsed == "BulletPlayer0")
                {
                    sender = GameObject.Find("Player0");
                }

                if (weaponUsed == "BulletPlayer1")
                {
                    sender = GameObject.Find("Player1");
                }

                if (weaponUsed == "BulletPlayer2")
                {
                    sender = GameObject.Find("Player2");
                }

                if (weaponUsed == "BulletPlayer3")
                {
                    sender = GameObject.Find("Player3");
                }

                // Unmatched names such as shield or collision kills leave sender null, so nobody
                // scores.
                if (sender != null)
                {
                    sender.GetComponent<ScoreControllerNetwork>().AddScore();
                }
            }

            
            if (isLocalPlayer)
            {

                GameObject.Find("FireButtons").GetComponent<WeaponsControllerNetwork>().DisableAllWeapons(); // Disabling all weapons except laser

                GameObject.Find("Main Camera").GetComponent<MainCameraScriptNetwork>().enabled = false; // disabling smoothing
                GameObject.Find("Main Camera").GetComponent<ShakeCameraNetwork>().enabled = true; // enabling Camera shake
                StartCoroutine(RespawnWithDelay());
            }

                // Set last so this block doesn't repeat while health stays at or below zero.
                isDead = true;
        }

        // Reached after CmdResetHealth brings health back above zero.
        if(health > 0 && isDead)
        {
            GetComponent<PlayerShoot>().enabled = true;

            //Enable all colliders on child
            BoxCollider[] childCols = GetComponentsInChildren<BoxCollider>();
            foreach (BoxCollider childCol in childCols)
            {
                childCol.enabled = true;
            }

            //Enable renderers on child
            Renderer[] childRends = GetComponentsInChildren<Renderer>();
            foreach (Renderer childRend in childRends)
            {
                childRend.enabled = true;
            }

            //Enable rigidbody
            GetComponent<Rigidbody>().isKinematic = false;

            isDead = false;
            shouldDie = false;
        }
    }

    [Command]
    public void CmdDeductHealth(int dmg, GameObject weapon) // deduct health and destroy the bullet that hit the plane
    {                                                       // (On a server)
        // Health can go below zero; CheckCondition treats anything up to zero as dead.
        health = health - dmg;
        weaponUsed = weapon.transform.name;

        Destroy(weapon);
    }

    [Command]
    public void CmdPlayersCollided() // player collided with one other
    {
        health = 0;

        weaponUsed = "PlayersCollided";
    }

    [Command]
    public void CmdPlayerCollidedWithSheild(string weapon) 
    {
        health = 0;
        weaponUsed = weapon;
    }

    void OnHealthChange(int hlth)
    {
        // With a hook the field isn't set automatically on clients, so it is assigned here.
        health = hlth;

        // syncing variable globally  *Gets invoked on all client/server, but only work with an object(Plane) of network*

        healthBar.localScale = new Vector3( 2 * health / 100f, healthBar.localScale.y, healthBar.localScale.z);

        // localHealthBar is only found for the local player, so others would hit null.
        if (isLocalPlayer)
        {
            localHealthBar.GetComponent<RectTransform>().localScale = new Vector3(3 * health / 100f, localHealthBar.transform.localScale.y, localHealthBar.transform.localScale.z);
        }



    }
                    
    [Command]
    private void CmdResetHealth() // reeseting health if respawned
    {
        health = 100;     
    }

    void Explosion()
    {
        GameObject explosionClone = Instantiate(BigExplosion, transform.position, Quaternion.identity);
        Destroy(explosionClone, 3f);
    }
       
    IEnumerator RespawnWithDelay()
    {
        // Same 3 s the explosion clone lives.
        yield return new WaitForSeconds(3);

        respawnPoints = GameObject.FindGameObjectsWithTag("SpawnPoint");
        int i = Random.Range(0, respawnPoints.Length); // choosing random respawn point   
        this.gameObject.transform.position = respawnPoints[i].transform.position;
        
        CmdResetHealth(); // reset health
        GameObject.Find("FireButtons").GetComponent<WeaponsControllerNetwork>().AssignRandomPower(); // Assigns random power for weapons
    }
}
