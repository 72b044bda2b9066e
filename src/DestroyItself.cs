/*
 * Destroys its own GameObject 3 seconds after Start if it is named Light, and 5 seconds otherwise.
 */
using UnityEngine;
public class DestroyItself : MonoBehaviour {

    void Start () {

        if (gameObject.name.Equals("Light")) {

            Invoke ("destroyNow",3);

        } else {

            Invoke ("destroyNow",5);
        }
    }
    void Update () {

    }

    void destroyNow () { 

        Destroy(gameObject);
    }
}
