/*
 * Shows an achievement dialog by scaling its background up from zero, then destroys the whole
 * dialog hierarchy when that tween completes or when the player opens the achievements menu.
 */
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class AchievementDialogManager : MonoBehaviour{

    public GameObject background;

    void Start() {

        // The tween ignores time scale and calls CloseDialog on this object when it ends.
        iTween.ScaleFrom(background,iTween.Hash("x",0,"y",0,"z",0,"Time",2, "ignoretimescale", true,"oncomplete","CloseDialog","oncompletetarget",this.gameObject));

        Time.timeScale = 1f;
    }
    
    void Update() {

    }

    public void CloseDialog(){

        Destroy(transform.root.gameObject);
    }

    public void OpenAchievementMenu() {

        MenuManager.previousState = MenuManager.state;
        MenuManager.state = MenuManager.MenuState.ACHIEVEMENT_MENU;
        Instantiate (Resources.Load ("Menus/PlayerAchievementsMenu"));
        Destroy(transform.root.gameObject);
    }
    IEnumerator Hold()
    {
        yield return new WaitForSeconds(3);
        CloseDialog();
    }
}
