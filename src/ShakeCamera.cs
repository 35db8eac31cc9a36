/*
 * Shakes this object with 0.3-unit up-right steps and matching steps back, one step per 0.1
 * seconds, then after three upward steps re-enables maincamerascript and disables itself.
 */
using UnityEngine;

public class ShakeCamera : MonoBehaviour {

    bool shakeBool;
    float time;
    int counter;

    // Update is called once per frame
    void Update() {
        if(!shakeBool && Time.time>time) {
            counter += 1;
            time = Time.time + 0.1f;
            transform.position = new Vector3(transform.position.x + 0.3f, transform.position.y + 0.3f, transform.position.z);
            shakeBool = true;
        } else if(shakeBool && Time.time>time) {
            time = Time.time + 0.1f;
            transform.position = new Vector3(transform.position.x - 0.3f, transform.position.y - 0.3f, transform.position.z);
            shakeBool = false;
        }
        // This is reached in the frame of the third upward step, so no step back follows it.
        if(counter==3) {
            GetComponent<maincamerascript>().enabled=true;
            counter=0;
            shakeBool=false;
            enabled=false;
        }
    }
}
