/*
 * On the server only, places one power-up at each object tagged PowerSpawnPoint when the server
 * starts, and spawns each to the clients.
 */
using UnityEngine;
using UnityEngine.Networking;

public class PowerSpawnerNetwork : NetworkBehaviour {

    [SerializeField]
    private GameObject powerUpPrefab;

    private GameObject[] powerSpawnPoints;

    public override void OnStartServer(){
        powerSpawnPoints = GameObject.FindGameObjectsWithTag("PowerSpawnPoint");


        // With no tagged points, no power-ups are created.
        for (int i = 0; i < powerSpawnPoints.Length; i++){
            SpawnPowerUp(powerSpawnPoints[i].transform.position);
        }

    }

	void SpawnPowerUp(Vector3 position){
        GameObject powerUp = Instantiate(powerUpPrefab,position, Quaternion.identity);
        NetworkServer.Spawn(powerUp);
    }
}
