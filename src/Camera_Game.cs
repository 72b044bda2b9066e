/*
 * Moves the camera around the ball or its owner in a mode held in the static state. Start picks
 * LOW_CAMERA for quick matches and NORMAL otherwise, then updateCameraStates turns the mode into
 * targetOffsetPos and a near clip plane; it has to be called again after state changes because
 * Update only reads targetOffsetPos. In NORMAL and LOW_CAMERA, Update computes newPos and target
 * and a final block eases the camera toward them from last frame's values, while BEHIND places the
 * camera from the InGameState and the isShooting, isScored and isPassing flags. raycastCamera
 * makes renderers between ball and camera transparent.
 */
using System.Xml.Serialization;
using UnityEngine;
public class Camera_Game : MonoBehaviour {

    public Sphere sphere;
    /// <summary>
    /// Defaults to true, and BEHIND checks it before isScored and isPassing, so those only take
    /// effect once this is cleared.
    /// </summary>
    public bool isShooting = true;
    
    Transform mainCam;
    Transform ball;
    Transform ballOwner;
    Camera thisCamera;

    // PlayerRing
    // OponentRing
    GameObject playerRing;
    GameObject opponentRing;

    // Lerp parameter
    Vector3 target;
    float smoothTime = 0.1f;

    /// <summary>
    /// World-space offset from the followed point for NORMAL and LOW_CAMERA; BEHIND uses only its z
    /// as a distance behind the camera's facing.
    /// </summary>
    public Vector3 targetOffsetPos;
    public enum CameraState {ABOVE,NORMAL,FAR,BEHIND,LOW_CAMERA}
    public static CameraState state;

    /// <summary>
    /// Last frame's position and look point; lerping from them by a small fraction each frame gives
    /// exponential easing.
    /// </summary>
    Vector3 oldPos;
    Vector3 oldTarget;

    public InGameState inGame;

    public bool isPassing;
    public bool isScored;

    void Start ()
    {
        mainCam = transform;
        thisCamera = gameObject.GetComponent<Camera>();
        ball = sphere.transform;
         
        if (sphere.owner != null) {

            ballOwner = sphere.owner.transform;
        }
        
        target = ball.position;
        
        if (GameModeManager.mode == GameModeManager.GameMode.QUICK_MATCH) {

            state = CameraState.LOW_CAMERA;
            
        } else {
            
            state = CameraState.NORMAL;
        }
        
        updateCameraStates();       
    }

    /// <summary>
    /// Only sets fields; ABOVE and FAR keep whatever near clip plane the previous mode left.
    /// </summary>
    public void updateCameraStates() {
        
        // the camera hovers (helps you orientate better if you're playing on more than one level)
        if (state == CameraState.ABOVE)
        {
            targetOffsetPos = new Vector3(0,30,0);

            // normal camera view (good practice to set this as default, especially for newbie gamers)
        } 

        else if (state == CameraState.NORMAL) {

            // NORMAL sits 15 units toward negative x and 8 up, so following (2,1,5) gives the
            // camera goal (-13,9,5).
            targetOffsetPos = new Vector3(-15f, 8f, 0);

            thisCamera.nearClipPlane = 0.3f;
            
        } 

        else if (state == CameraState.LOW_CAMERA) {
            
            targetOffsetPos = new Vector3(-15f, 8f, 0);

            thisCamera.nearClipPlane = 0.3f;

        }

        else if (state == CameraState.FAR) {

            targetOffsetPos = new Vector3(-40f, 20f, 0);
            
        }
            
            // failure to use this camera mode appropriately could induce motion sickness in players, overwhelming them with action
        else if (state == CameraState.BEHIND) {

            targetOffsetPos = new Vector3(0, 6f, 20f);

            // Nothing nearer than 8 units is drawn while BEHIND follows an owner; the loose-ball
            // branches in Update set it back to 0.3.
            thisCamera.nearClipPlane = 8;

        }
    }
    
    
    void Update () {

        // ballOwner is refreshed but never cleared, so it still points at the last owner after the
        // ball comes loose.
        if (sphere.owner != null) {

            ballOwner = sphere.owner.transform;
        }
        
        oldPos = mainCam.position;

        Vector3 newPos = Vector3.zero;

        if (state == CameraState.NORMAL) {
            
            // follows the ball
            if (sphere.owner == null)
            {
                // newPos uses last frame's target before target is refreshed, so the camera goal
                // trails the ball by one frame.
                newPos = new Vector3 (target.x + targetOffsetPos.x, target.y + targetOffsetPos.y, target.z + targetOffsetPos.z);
                target = ball.position;
                
                // follows the ball owner
            } else {
                
                raycastCamera ();
                newPos = new Vector3 (ballOwner.position.x + targetOffsetPos.x, ballOwner.position.y + targetOffsetPos.y, ballOwner.position.z + targetOffsetPos.z);
                target = ballOwner.position;
            }
        } 

        else if (state == CameraState.LOW_CAMERA) {

            // follows the ball
            if (sphere.owner == null)
            {
                newPos = new Vector3 (target.x + targetOffsetPos.x, target.y + 2, target.z + targetOffsetPos.z);

                target = ball.position;
                
                // follows the ball owner
            } else {

                newPos = new Vector3 (ballOwner.position.x + targetOffsetPos.x, ballOwner.position.y + targetOffsetPos.y/2, ballOwner.position.z);

                target = ballOwner.position;
            }
        }

        // failure to use this camera mode appropriately could induce motion sickness in players, overwhelming them with action
        else if (state == CameraState.BEHIND && Time.timeScale != 0) {
            
            // follows the ball
            if (sphere.owner == null) {
                
                if (inGame.lastTouched == null) {
                    
                    // No one has touched the ball yet: ease toward a point 15 units back along x
                    // and 5 up, at 4% per frame.
                    newPos = new Vector3 (target.x - 15f, target.y + 5, target.z);
                    
                    target = ball.position;

                    thisCamera.nearClipPlane = 0.3f;

                    Vector3 currentTarget = Vector3.Lerp(oldTarget,target,0.04f);
                    
                    // target the ball!
                    mainCam.position = Vector3.Lerp(oldPos,newPos,0.04f);

                    mainCam.LookAt(currentTarget);

                    oldTarget = currentTarget;
                } 

                else if (isShooting) {
                    
                    target = new Vector3(ball.position.x,mainCam.position.y,ball.position.z);

                    // Keeps the current rotation and places the camera targetOffsetPos.z + 5 units
                    // behind the ball along it, 25 with the BEHIND offset, plus 1 up.
                    mainCam.position = mainCam.rotation * Vector3.back * (targetOffsetPos.z+5f) + ball.position + Vector3.up;

                }
                
                // player whack the ball for scoring
                else if (isScored) {

                    thisCamera.nearClipPlane = 0.3f;

                    Transform enemyRing;
                    
                    if (inGame.lastTouched.tag == "PlayerTeam") {

                        // smash the ball to the enemies' ring
                        enemyRing = GameObject.FindGameObjectWithTag("OponentRing").transform;
                        
                    } else {
                        
                        // smash the ball to enemies' ring
                        enemyRing = GameObject.FindGameObjectWithTag("PlayerRing").transform;
                    }

                    // The ball scored, camera shown it to landing
                    target = enemyRing.position;

                    Vector3 currentTarget = Vector3.Lerp(oldTarget,target,0.05f);

                    mainCam.LookAt(currentTarget);

                    oldTarget = currentTarget;

                    // A 0.1 lerp toward a point 2 units away moves the camera 0.2 units per frame,
                    // toward +z when the ring's z is negative and toward -z otherwise.
                    if(target.z < 0f) {

                        newPos = new Vector3(mainCam.position.x,mainCam.position.y,mainCam.position.z + 2f);

                        mainCam.position = Vector3.Lerp(mainCam.position,newPos,0.1f);
                        
                    } else {
                        
                        newPos = new Vector3(mainCam.position.x,mainCam.position.y,mainCam.position.z - 2f);

                        mainCam.position = Vector3.Lerp(mainCam.position,newPos,0.1f);
                    }
                }

                // passing!
                else if (isPassing && inGame.state != InGameState.GameState.THROW_IN_DOING) {

                    thisCamera.nearClipPlane = 0.3f;
                    
                    target = new Vector3(ball.position.x,mainCam.position.y,ball.position.z);

                    mainCam.position = mainCam.rotation * Vector3.back * targetOffsetPos.z + ball.position + Vector3.up*3f;
                }
                
            // follows the ball owner
            } else {

                thisCamera.nearClipPlane = 8;

                // ball in play mode
                if(inGame.state != InGameState.GameState.THROW_IN_CHASING) {

                    Transform enemyRing;

                    if (sphere.owner.tag == "PlayerTeam") {
                        
                        // with the ball, camera picks the enemy ring
                        enemyRing = GameObject.FindGameObjectWithTag("OponentRing").transform;
                        
                    } else {
                        
                        enemyRing = GameObject.FindGameObjectWithTag("PlayerRing").transform;
                    }

                    // let the camera target below the enemy ring
                    target = new Vector3(enemyRing.position.x,enemyRing.position.y - 3,enemyRing.position.z);
                    
                    // execution of the camera below the player
                    mainCam.position = mainCam.rotation * Vector3.back * targetOffsetPos.z + ballOwner.position + Vector3.up*3f;

                    Vector3 currentTarget = Vector3.Lerp(oldTarget,target,0.05f);

                    mainCam.LookAt(currentTarget);

                    oldTarget = currentTarget;

                // the ball is out (auto-camera to chase the player waiting for throw-in)
                } else {

                    // During THROW_IN_CHASING, turn 10% of the way toward the owner's facing each
                    // frame, then sit 19 units behind and 4 up.
                    mainCam.rotation = Quaternion.Slerp(mainCam.rotation,ballOwner.rotation,smoothTime);

                    oldTarget = new Vector3(mainCam.rotation.x,mainCam.rotation.y,mainCam.rotation.z);

                    raycastCamera ();

                    mainCam.position = mainCam.rotation * Vector3.back * (targetOffsetPos.z - 1f) + ballOwner.position + Vector3.up*4f;

                }

            }
        }

        // camera stuff
        if (state != CameraState.BEHIND) {

            // Default camera transform
            Vector3 currentTarget = Vector3.Lerp(oldTarget,target,0.04f);

            // Eases 5% of the remaining distance per frame: going from 0 toward 10, the first
            // frame moves 0.5 units.
            mainCam.position = Vector3.Lerp(oldPos,newPos,0.05f);

            mainCam.LookAt(currentTarget);

            oldTarget = currentTarget;
        }
    }

    /// <summary>
    /// Casts from the ball, or from the world origin if no Sphere exists, toward the camera for up
    /// to 2000 units and gives each hit renderer's material the Transparent/Diffuse shader; reading
    /// r.material gives each renderer its own material instance, and nothing in this class restores
    /// the shader.
    /// </summary>
    void raycastCamera () {
        
        Vector3 objectPos = Vector3.zero;
        
        Sphere sph = (Sphere)FindObjectOfType(typeof(Sphere));
        
        if (sph) {
            
            objectPos = sph.transform.position;
        }
        
        Vector3 toCamera = GetComponent<Camera>().transform.position - objectPos;
        
        var hits = Physics.RaycastAll(objectPos, toCamera.normalized, 2000);
        
        foreach (RaycastHit hit in hits)
        {
            if (hit.collider.GetComponent<Renderer>() != null)
            {
                Renderer r = hit.collider.GetComponent<Renderer>();
                
                r.material.shader = Shader.Find ("Transparent/Diffuse");
                
                Color col = r.material.color;
                
                r.material.color = col;
            }
        }
    }
}
