/*
 * Does the same job as the health icon for shields. Every frame it sizes the GUITexture to the
 * screen size divided by scaleFactor and shades it from green at full shield through yellow at
 * half to red at zero. The setters cap the value at maxShield and redraw.
 */
using UnityEngine;

public class USAV_ShieldIconScript : MonoBehaviour {

	public int scaleFactor = 14;
	
	// Values
	public int shield = 100;
	public int maxShield = 100;
	
	// Use this for initialization
	void Start () {
		Update();  
	}
	
	// Update is called once per frame
	void Update () {
		
		int h = Screen.height;
		int w = Screen.width; 
		
		GUITexture gt = (GUITexture) GetComponent("GUITexture");
		
		// At 1280x720 with scaleFactor 14 this is 91x51 pixels.
		gt.pixelInset = new Rect(-1*gt.pixelInset.width/2, -1*gt.pixelInset.height/2, w/scaleFactor, h/scaleFactor);
		 
		// maxShield must be nonzero. Shield 25 of 100 takes the else branch: 510*25/100/255 gives
		// green 0.5, which makes orange.
		if(shield >= maxShield/2){
			gt.color = new Color((255-(510*(shield-(maxShield/2)))/maxShield)/255.0f, 1.0f, 0.0f);
		} else {
			gt.color = new Color(1.0f, (((float) (510*shield))/((float) maxShield))/255.0f, 0.0f);
		}
	}
	
	public void setShield(int givenShield){
		shield = givenShield;
		if(shield > maxShield){
			shield = maxShield;
		}
		Update();
	}
	
	public void setMaxShield(int givenMaxShield){
		maxShield = givenMaxShield;
		if (shield > maxShield){
			shield = maxShield;
		}
		Update();
	}
}
