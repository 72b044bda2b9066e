/*
 * Out-of-bounds trigger: when anything enters, it drops the ball's owner and switches the main
 * camera's InGameState to a throw-in placed at a nearby goal ring's x and z, at the ball's height.
 */
using UnityEngine;
public class BallDetection : MonoBehaviour {

    public Sphere sphere;
    public bool baseLine;
    GameObject[] goalRing;
    GameObject nearestRing; 
    void Start () {

        sphere = (Sphere)FindObjectOfType(typeof(Sphere));
        goalRing = GameObject.FindGameObjectsWithTag("GoalRings");
    }

    void Update () {

    }

    void OnTriggerEnter(Collider other) {

        Debug.Log("check: ball detected outside, resetting player and ball position to baseline");

        // If several rings lie within 12 units, the last one found wins; if none do, nearestRing
        // keeps its previous value.
        foreach (GameObject go in goalRing) {

            float dist = Vector3.Distance(gameObject.transform.position,go.transform.position);

            if (dist < 12f) {

                nearestRing = go;

                Debug.Log(nearestRing.transform.position);
            }
        }

        sphere.owner = null;

        Camera.main.GetComponent<InGameState>().state = InGameState.GameState.THROW_IN;

        Camera.main.GetComponent<InGameState>().positionSide = new Vector3(nearestRing.transform.position.x,sphere.gameObject.transform.position.y,nearestRing.transform.position.z);

        Camera.main.GetComponent<InGameState>().baseLine = baseLine;

    }
}
