/*
 * Draws the pause and end-of-game menus with immediate-mode GUI and forwards health, shield and
 * speed values to the HUD scripts it finds among this object's children. Awake sets a static
 * instance so other scripts can reach it; USAV_GameManager.killShip reports the result through
 * overGame. Pausing works by setting Time.timeScale to zero. If both flags are set, OnGUI shows
 * the pause menu rather than the game-over menu.
 */
using UnityEngine;
using System;


public class USAV_GUI : MonoBehaviour
{
	public bool isGamePaused;
	public bool isGameOver;
	private bool win; 
	public static USAV_GUI instance;
	
	private USAV_HealthIconScript hp_s;
	private USAV_HealthLabelScript hpl_s;
	private USAV_ShieldIconScript sh_s;
	private USAV_ShieldLabelScript shl_s;
	private USAV_SpeedIconScript s_s;
	private USAV_SpeedLabelScript sl_s;
	
	void Awake() {
		instance = this;
	}
	
	/// <summary>
	/// Start runs after every Awake, so these child lookups happen once. The setters below call
	/// straight into the cached scripts, so those scripts must exist as children.
	/// </summary>
	void Start() {
		hp_s = transform.GetComponentInChildren<USAV_HealthIconScript>();
		hpl_s = transform.GetComponentInChildren<USAV_HealthLabelScript>();
		sh_s = transform.GetComponentInChildren<USAV_ShieldIconScript>();
		shl_s = transform.GetComponentInChildren<USAV_ShieldLabelScript>();
		sl_s = transform.GetComponentInChildren<USAV_SpeedLabelScript>();
	}
	
	public void setShield(int value){
		sh_s.setShield(value);
		shl_s.setShield(value);
	}
	
	public void setHealth(int value){
		hp_s.setHealth(value);
		hpl_s.setHealth(value);
	}
	
	public void setSpeed(int speed){
		sl_s.setSpeed(speed);
	}
	
	public void escButtonPressed(){
		if(isGamePaused){
			resumeGame();
		}
		else{
			pauseGame();
		}
	}
	
	/// <summary>
	/// This only records the result. OnGUI reads win on later frames to choose between Good Job and
	/// Game Over.
	/// </summary>
	public void overGame(bool givenWin){
		isGameOver = true; 
		win = givenWin; 
	}
	
	void OnGUI(){
		
		if(isGamePaused){
			
			int h = Screen.height;
			int w = Screen.width;
				
			// The panel is centred on screen. At 800x600 the 220x200 box starts at (290, 200), and
			// the 200-wide buttons start at x 300, 50 pixels apart from y 255 downward.
			GUI.Box (new Rect(  (w-220)/2,
		                        (h-200)/2,
		                        220,
		                        200),
			         "Game Paused"); 
			
			if(GUI.Button( new Rect(   (w-200)/2,
		                        (h-200)/2 + 55,
		                        200,
		                        40), 
		              "Resume Game")) {resumeGame();}
			
			
			if(GUI.Button( new Rect(   (w-200)/2,
		                        (h-200)/2 + 105,
		                        200,
		                        40), 
		              "Main Menu")) { 
				// The config manager survives scene loads, so it is destroyed here. resumeGame
				// runs before the load because Time.timeScale is global and would otherwise stay
				// zero in the next scene.
				GameObject.Destroy(USAV_GameConfigManager.instance.gameObject);
				resumeGame();
				Application.LoadLevel("UniSaver_MainMenu"); 
			}
			if(GUI.Button( new Rect(   (w-200)/2,
		                        (h-200)/2 + 155,
		                        200,
		                        40), 
		              "Exit Game")) { Application.Quit(); }
			
		} else if (isGameOver){
			String win_s = "Game Over";
			if(win) {
				win_s = "Good Job";
			}
			
			int h = Screen.height;
			int w = Screen.width;
				
			GUI.Box (new Rect(  (w-220)/2,
		                        (h-200)/2,
		                        220,
		                        150),
			         win_s); 
			
			if(GUI.Button( new Rect(   (w-200)/2,
		                        (h-200)/2 + 55,
		                        200,
		                        40), 
		              "Main Menu")) {
				// These buttons are drawn only when the game is not paused, so Time.timeScale is
				// already 1 here.
				Application.LoadLevel(0);
			}
			if(GUI.Button( new Rect(   (w-200)/2,
		                        (h-200)/2 + 105,
		                        200,
		                        40), 
		              "Exit Game")) { Application.Quit(); }
		}
	}
	
	/// <summary>
	/// isGamePaused and Time.timeScale change together. A timeScale of 0 stops FixedUpdate and
	/// anything scaled by deltaTime, and resumeGame restores it to 1.
	/// </summary>
	private void pauseGame(){
		isGamePaused = true; 
		Time.timeScale = 0;
	}
	
	private void resumeGame(){
		isGamePaused = false; 
		Time.timeScale = 1;	
	}
}
