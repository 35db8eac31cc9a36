using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Once setfalse has been called, the object deactivates itself one second later, measured from
/// level load time.
/// </summary>
public class SetFalseByTime : MonoBehaviour {

    float time;

    // Use this for initialization
    void Start() {

    }
    public void setfalse() {
        // time starts at 0 until this is called, so if it is never called the object still
        // deactivates a little after the level has run for one second.
        time = Time.timeSinceLevelLoad;
    }

    // Update is called once per frame
    void Update() {
        if (Time.timeSinceLevelLoad > time + 1) {
            gameObject.SetActive(false);
        }
    }
}
