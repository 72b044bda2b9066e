/*
 * Shows the win screen after a knockout, tournament or world-cup run: Start picks the title and
 * coin prize by game mode, adds the prize to the coin total through GameConstants.updateCoins, and
 * gives the amount to the counting label. Destroy removes the whole menu and, in world-cup modes,
 * also loads the menu scene.
 */
using UnityEngine;

public class VictoryMenuListener : MonoBehaviour {

	public UILabel text;
	public UILabel winningPrize;
	// Use this for initialization
	void Start () {
		// Coins are credited in Start, so each creation of this menu adds the prize once; other
		// modes change no labels and add no coins.
		if(GameModeManager.mode == GameModeManager.GameMode.KNOCKOUT){
			text.text="KNOCKOUT WON";
			winningPrize.text=koGameConstants.coinsToWinSuddenDeathTournament.ToString();
			GameConstants.updateCoins(GameConstants.getCoins()+(koGameConstants.coinsToWinSuddenDeathTournament));
			winningPrize.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = koGameConstants.coinsToWinSuddenDeathTournament;
		} else if(GameModeManager.mode == GameModeManager.GameMode.TOURNAMENT){
			text.text="TOURNAMENT WON";
			winningPrize.text=GameConstants.coinsEarntournamentWin.ToString();
			GameConstants.updateCoins(GameConstants.getCoins()+(GameConstants.coinsEarntournamentWin));
			winningPrize.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsEarntournamentWin;
		} else if(GameModeManager.mode == GameModeManager.GameMode.WORLDCUP ||GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL){
			text.text="WORLDCUP WON";
			winningPrize.text=wcGameConstants.coinsToWinCup.ToString();
			GameConstants.updateCoins(GameConstants.getCoins()+(wcGameConstants.coinsToWinCup));
			winningPrize.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = wcGameConstants.coinsToWinCup;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Destroy(){
		Destroy(transform.root.gameObject);
		// World-cup and quarterfinal modes also load the menu scene; other modes only remove this
		// menu.
		if(GameModeManager.mode == GameModeManager.GameMode.WORLDCUP||GameModeManager.mode == GameModeManager.GameMode.QUARTERFINAL){
			ControllerScript.LoadMenuScene();
		}
	}
}
