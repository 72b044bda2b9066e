/*
 * Each physics step, casts a ray forward from this object, whose parent carries the Sphere, to
 * catch a dunk reaching the board or baseline. When the ball owner plays one of the three dunk
 * clips and the hit is under 0.2 units away, it freezes player movement, then turns a dunk that
 * has barely begun into a shoot, or else pushes all dunk clips to 80% and fades to idle.
 */
using System.Xml.Serialization;
using UnityEngine;
public class AnimationController : MonoBehaviour {

    RaycastHit hit;
    int layerName;

    Sphere sphere;

    void Start()
    {
        sphere = transform.parent.gameObject.GetComponent<Sphere>();
    }

    void Update()
    {
    }

    void FixedUpdate()
    {
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * hit.distance, Color.red);

            // Only a held ball matters, and the owner must carry a legacy Animation component.
            if (sphere.owner != null) 
            {
                Animation anim = sphere.owner.GetComponent<Animation>();

                if (anim.IsPlaying("dunk") || anim.IsPlaying("dunk2_") || anim.IsPlaying("dunk3_"))
                {
                    if (hit.collider.name.Equals("Baseline_Trigger") || hit.collider.name.Equals("Board"))
                    {
                        if(hit.distance < 0.2){
                            // The factor is static and shared, so this stops movement for every
                            // Player that reads it.
                            Player.playerSpeedFactor = 0.0f;


                            // Start thresholds differ per clip, 0.05, 0.12 and 0.04 of normalized
                            // time; jumping to 1 ends the dunk before the shoot plays, and
                            // isdunkShoot is cleared.
                            if (anim.IsPlaying("dunk") && anim["dunk"].normalizedTime < 0.05){

                                anim["dunk"].normalizedTime = 1;
                                anim.Play("shoot");
                            
                                sphere.isdunkShoot = false;
                            } 

                            else if (anim.IsPlaying("dunk2_") && anim["dunk2_"].normalizedTime < 0.12){

                                anim["dunk2_"].normalizedTime = 1;
                                anim.Play("shoot");

                                sphere.isdunkShoot = false;
                            }

                            else if (anim.IsPlaying("dunk3_") && anim["dunk3_"].normalizedTime < 0.04){

                                anim["dunk3_"].normalizedTime = 1;
                                anim.Play("shoot");
                         
                                sphere.isdunkShoot = false;
                            }

                            else {
                                anim["dunk"].normalizedTime = 0.8f;
                                anim["dunk2_"].normalizedTime = 0.8f;
                                anim["dunk3_"].normalizedTime = 0.8f;
                                                              
                                anim.CrossFade("idle");
                            }
                        }
                    }
                }
            }

        }
    }
}
