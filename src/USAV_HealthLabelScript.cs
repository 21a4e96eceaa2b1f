/*
 * Shows the health value as GUIText. Its font size follows the screen area and its colour follows
 * the same green-yellow-red ramp as the health icon. The setters cap the value at maxHealth and
 * redraw immediately.
 */
using UnityEngine;


public class USAV_HealthLabelScript : MonoBehaviour {
	
	// Values
	public int health = 100;
	public int maxHealth = 100; 
	
	// Scale
	public int scaleFactor = 20000;
	
	// Use this for initialization
	void Start () {
		Update();
	}
	
	// Update is called once per frame
	void Update () {
		
		GUIText gt = (GUIText) GetComponent("GUIText");
		
		// Update text
		int h = Screen.height;
		int w = Screen.width;
		
		gt.text = health+string.Empty;
		// Font size is the screen area divided by scaleFactor. At 1920x1080 with 20000 that gives
		// 103 after integer division.
		gt.fontSize = h*w/scaleFactor;
		
		// maxHealth must be nonzero. Health 75 of 100 gives red 128/255 with full green, and
		// health 25 gives full red with green 0.5.
		if(health >= maxHealth/2){
			gt.material.color = new Color((255-(510*(health-(maxHealth/2)))/maxHealth)/255.0f, 1.0f, 0.0f);
		} else {
			gt.material.color = new Color(1.0f, (((float) (510*health))/((float) maxHealth))/255.0f, 0.0f);
		}
	}

	public void setHealth(int givenHealth){
		health = givenHealth;
		if(health > maxHealth){
			health = maxHealth;
		}
		Update();
	}
	
	public void setMaxHealth(int givenMaxHealth){
		maxHealth = givenMaxHealth;
		if (health > maxHealth){
			health = maxHealth;
		}
		Update();
	}
}
