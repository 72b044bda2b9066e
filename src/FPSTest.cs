/*
 * Averages the frame rate over half-second windows into the attached GUIText, and if it stays
 * under 30 long enough while Everyplay video is supported, stops recording and switches Everyplay
 * off.
 */
using UnityEngine;
public class FPSTest : MonoBehaviour{

    private float updateInterval = 0.5f;
    
    private float accum;
    private int frames;
    private float fpsRate;
    private float totalTime;
    
    private float timeleft;

    void Start (){

        Application.targetFrameRate = 60;

        timeleft = updateInterval;
    }

    void Update (){

        timeleft -= Time.deltaTime;

        // Adds the frame rate scaled by timeScale: deltaTime 0.02 at timeScale 1 adds 50.
        accum += Time.timeScale/ Time.deltaTime;
        
        ++frames;

        if (timeleft <= 0.0f) {

            fpsRate = accum / frames;

            GetComponent<GUIText>().text = "FPS = " + fpsRate.ToString("f2");
            
            if (fpsRate < 30 && GameConstants.isEveryPlayVideoSupported) {

                totalTime +=updateInterval;

                // Each slow window adds 0.5 and a window at 30 fps or more resets it, so the fifth
                // slow window in a row (2.5) triggers the check.
                if (totalTime > 2) {

                    checkFPSforEveryPlay();
                }
                
            } else {

                totalTime = 0;
            }

            timeleft = updateInterval;

            accum = 0.0f;

            frames = 0;
        }
    }

    void checkFPSforEveryPlay () {

        if (Everyplay.IsRecording()) {

            GameConstants.stopRecording();
        }

        GameConstants.isEveryPlayVideoSupported = false;

        ControllerScript.EveryPlayOnOff(0);
    }
}
