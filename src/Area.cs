/*
 * Trigger volume that clears a Player's inArea flag when that player leaves; entries by players or
 * the ball are detected but change nothing.
 */
using UnityEngine;
public class Area : MonoBehaviour
{
    public Sphere sphere;

    void OnTriggerEnter (Collider other) 
    {
        if (other.gameObject.GetComponent<Player> ())
        {
        }
        
        if (other.gameObject.tag == "Ball")
        {
        }
    }

    void OnTriggerExit (Collider other) 
    {
        if (other.gameObject.GetComponent<Player> ())
        {
            other.gameObject.GetComponent<Player> ().inArea = false;
        }
    }
}
