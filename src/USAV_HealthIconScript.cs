/*
 * Sizes and tints a health icon. Every frame it resizes the GUITexture to a fraction of the screen
 * and shades it from green at full health through yellow at half to red at zero. The setters cap
 * the value at maxHealth and redraw at once.
 */
using UnityEngine;


public class USAV_HealthIconScript : MonoBehaviour {

	public int scaleFactor = 14;
	
	// Values
	public int health = 100;
	public int maxHealth = 100; 

	// Use this for initialization
	void Start () {
		Update();  
	}

	// Update is called once per frame
	void Update () {
		
		int h = Screen.height;
		int w = Screen.width; 
		
		GUITexture gt = (GUITexture) GetComponent("GUITexture");
		
		// At 1920x1080 with scaleFactor 14 the icon becomes 137x77 pixels, offset by half of its
		// previous size.
		gt.pixelInset = new Rect(-1*gt.pixelInset.width/2, -1*gt.pixelInset.height/2, w/scaleFactor, h/scaleFactor);

		// maxHealth must be nonzero. With a maximum of 100, health 100 gives pure green, 75 gives
		// red 128/255, 50 gives yellow, 25 gives orange and 0 gives red.
		if(health >= maxHealth/2){
			gt.color = new Color((255-(510*(health-(maxHealth/2)))/maxHealth)/255.0f, 1.0f, 0.0f);
		} else {
			gt.color = new Color(1.0f, (((float) (510*health))/((float) maxHealth))/255.0f, 0.0f);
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
