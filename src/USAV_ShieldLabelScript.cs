/*
 * Shows the shield value as GUIText. Its font size follows the screen area and its colour follows
 * the shield icon's green-yellow-red ramp. The setters cap the value at maxShield and redraw
 * immediately.
 */
using UnityEngine;


public class USAV_ShieldLabelScript : MonoBehaviour {
	
	// Values
	public int shield = 100;
	public int maxShield = 100;
	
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
		
		gt.text = shield+string.Empty;
		// At 1280x720, 921600 / 20000 gives font size 46 after integer division.
		gt.fontSize = h*w/scaleFactor;
		
		// maxShield must be nonzero. Shield 50 of 100 gives red 1 and green 1, which is yellow,
		// and shield 100 gives pure green.
		if(shield >= maxShield/2){
			gt.material.color = new Color((255-(510*(shield-(maxShield/2)))/maxShield)/255.0f, 1.0f, 0.0f);
		} else {
			gt.material.color = new Color(1.0f, (((float) (510*shield))/((float) maxShield))/255.0f, 0.0f);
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
