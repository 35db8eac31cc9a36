using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Position sync uses channel 1 with a 0.1 second send interval.
/// </summary>
[NetworkSettings (channel = 1, sendInterval = 0.1f)] // syncvar

public class PlayerSyncPos : NetworkBehaviour {

    [SyncVar (hook = "SyncPositionValues")]
    private Vector3 syncPos;

    public float lerpRate;

    public float rotSpeed;

    [SerializeField] private Transform myTransform;

    Vector3 rotDirection;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        LerpPosition();
    }

    void FixedUpdate(){
        TransmitPosition();
    }


    /// <summary>
    /// Remote planes ease toward the last synced position and turn to face the direction of travel;
    /// the local plane is left alone.
    /// </summary>
    void LerpPosition(){
        if (!isLocalPlayer){ // then this position came from the network
                                                    // and we need to lerp to it = interpolate between
                                                    // positions usingspace-time
            myTransform.position = Vector3.Lerp(myTransform.position, syncPos, Time.deltaTime * lerpRate);

            // rotation
            rotDirection = syncPos - myTransform.position;
            // Once the plane reaches syncPos the direction is zero and Atan2(0,0) gives 0, turning
            // the plane toward facing right.
            float rotz = Mathf.Atan2(rotDirection.y, rotDirection.x) * Mathf.Rad2Deg;
            Quaternion target = Quaternion.AngleAxis(rotz,Vector3.forward);

            transform.rotation = Quaternion.RotateTowards(transform.rotation, target, Time.deltaTime * rotSpeed);


        }

    }

    [Command]
    void CmdProvidePostionToServer(Vector3 pos){
        syncPos = pos;
    }

    /// <summary>
    /// The hook must assign the field itself, since a SyncVar hook replaces the automatic update.
    /// </summary>
    void SyncPositionValues(Vector3 latestPos){
        syncPos = latestPos; 
    }

    /// <summary>
    /// The local player sends its position every fixed step; the server stores it and syncs it out
    /// to the other clients.
    /// </summary>
    void TransmitPosition(){
        if (isLocalPlayer)
        {
            // then it is us and send our position, otherwise the lerp function will take it from the network
            CmdProvidePostionToServer(myTransform.position);
        }
    }



}
