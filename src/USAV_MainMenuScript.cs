/*
 * Draws the main menu with Unity's immediate-mode GUI as up to three columns of buttons: Play and
 * Exit, then four missions, then ship types. Play reveals the mission column, and picking a
 * mission reveals the ships that mission allows. Picking a ship stores it in
 * USAV_GameConfigManager.instance and loads that mission's scene. The two toggles and the selected
 * mission are the only state kept between GUI calls.
 */
using UnityEngine;

public class USAV_MainMenuScript : MonoBehaviour {
	
	/// <summary>
	/// The ship column only appears once fighterToggle is true, so the starting MAINMENU value
	/// never filters any buttons.
	/// </summary>
	private bool newGameToggle = false;
	private bool fighterToggle = false;
	private eMissionType selectedMissionType = eMissionType.MAINMENU;
	/// <summary>
	/// Layout sizes are fractions of the screen, turned into pixels on every GUI call; gap is
	/// scaled by screen height even where it spaces columns horizontally.
	/// </summary>
	public float buttonWidth = 0.2f;
	public float buttonHeight = 0.1f;
	public float buttonGap = 0.2f;
	public float menuLocX = 0.05f;
	public float menuLocY = 0.0f;
	
	void OnGUI(){
		// At 1920x1080 with the defaults, width is 384, height 108, gap 216, locX 96 and locY 0.
		// The mission column then starts at x 696 and the ship column at x 1296, with rows at y 0,
		// 324, 648 and 972.
		int width = (int)(Screen.width * buttonWidth);
		int height = (int)(Screen.height * buttonHeight);
		int gap = (int)(Screen.height * buttonGap);
		int locX = (int)(Screen.width * menuLocX);
		int locY = (int)(Screen.height * menuLocY);

		
		if (GUI.Button(new Rect(locX, locY, width, height), "Play")) {
			// Clearing fighterToggle means that after the menu is closed and reopened, the ship
			// column stays hidden until a mission is picked again.
			newGameToggle = !newGameToggle;
			fighterToggle = false; //retoggle off
		}
		
        if(newGameToggle){
			//first layer of missions
			if (GUI.Button(new Rect(locX + width + gap, locY+(0*height + 0*gap), width, height), "Dog Fight")) {
				selectedMissionType = eMissionType.DOGFIGHT;
				fighterToggle = true;
			}
			
			if (GUI.Button(new Rect(locX + width + gap, locY+(1*height + 1*gap), width, height), "Skirmish")) {
				selectedMissionType = eMissionType.SKIRMISH;
				fighterToggle = true;
			}
			
			if (GUI.Button(new Rect(locX + width + gap, locY+(2*height + 2*gap), width, height), "Engagement")) {
				selectedMissionType = eMissionType.ENGAGEMENT;
				fighterToggle = true;
			}
			
			if (GUI.Button(new Rect(locX + width + gap, locY+(3*height + 3*gap), width, height), "Save The Universe")) {
				selectedMissionType = eMissionType.SAVETHEUNIVERSE;
				fighterToggle = true;
			}
			
        }
		
        if(fighterToggle){

			//second layer of ship choices
			if(selectedMissionType == eMissionType.SAVETHEUNIVERSE || selectedMissionType == eMissionType.ENGAGEMENT){
				if (GUI.Button(new Rect(locX + (2*width + 2*gap), locY+(3*height + 3*gap), width, height), "Battleship")) {
					// The ship type is stored on the config manager first, then the selected
					// mission decides which scene to load.
					USAV_GameConfigManager.instance.playerShipType = eShipType.BATTLESHIP;
					
					if(selectedMissionType == eMissionType.SAVETHEUNIVERSE){
						Application.LoadLevel("UniSaver_SaveTheUniverse");
					} else if (selectedMissionType == eMissionType.ENGAGEMENT){
						Application.LoadLevel("UniSaver_Engagement");
					}
					
				}
			}
			if(selectedMissionType == eMissionType.SAVETHEUNIVERSE || selectedMissionType == eMissionType.ENGAGEMENT || selectedMissionType == eMissionType.SKIRMISH){
				if (GUI.Button(new Rect(locX + (2*width + 2*gap), locY+(2*height + 2*gap), width, height), "Cruiser")) {
					USAV_GameConfigManager.instance.playerShipType = eShipType.CRUISER;
					
					
					if(selectedMissionType == eMissionType.SAVETHEUNIVERSE){
						Application.LoadLevel("UniSaver_SaveTheUniverse");
					} else if (selectedMissionType == eMissionType.ENGAGEMENT){
						Application.LoadLevel("UniSaver_Engagement");
					} else if (selectedMissionType == eMissionType.SKIRMISH){
						Application.LoadLevel("UniSaver_Skirmish");
					}
				}
			}
			
			if(selectedMissionType == eMissionType.SAVETHEUNIVERSE || selectedMissionType == eMissionType.ENGAGEMENT || selectedMissionType == eMissionType.SKIRMISH || selectedMissionType == eMissionType.DOGFIGHT){
				if (GUI.Button(new Rect(locX + (2*width + 2*gap), locY+(1*height + 1*gap), width, height), "Bomber")) {
					USAV_GameConfigManager.instance.playerShipType = eShipType.BOMBER;
					
					
					if(selectedMissionType == eMissionType.SAVETHEUNIVERSE){
						Application.LoadLevel("UniSaver_SaveTheUniverse");
					} else if (selectedMissionType == eMissionType.ENGAGEMENT){
						Application.LoadLevel("UniSaver_Engagement");
					} else if (selectedMissionType == eMissionType.SKIRMISH){
						Application.LoadLevel("UniSaver_Skirmish");
					} else if (selectedMissionType == eMissionType.DOGFIGHT){
						Application.LoadLevel("UniSaver_Dogfight");
					}
				}
				
				if (GUI.Button(new Rect(locX + (2*width + 2*gap), locY+(0*height + 0*gap), width, height), "Fighter")) {
					USAV_GameConfigManager.instance.playerShipType = eShipType.FIGHTER;
					
					
					if(selectedMissionType == eMissionType.SAVETHEUNIVERSE){
						Application.LoadLevel("UniSaver_SaveTheUniverse");
					} else if (selectedMissionType == eMissionType.ENGAGEMENT){
						Application.LoadLevel("UniSaver_Engagement");
					} else if (selectedMissionType == eMissionType.SKIRMISH){
						Application.LoadLevel("UniSaver_Skirmish");
					} else if (selectedMissionType == eMissionType.DOGFIGHT){
						Application.LoadLevel("UniSaver_Dogfight");
					}
				}
			}
		}
		
		// Exit sits one row below Play in the first column, level with the Skirmish row.
		if (GUI.Button(new Rect(locX, locY + height + gap, width, height), "Exit Game")) {
			Application.Quit();
        }
    }
}
