using UnityEngine;

public class USAV_SpeedLabelScript : MonoBehaviour {
	
	public int speed;
	private string unit = string.Empty;  
	
	// Set to 20000 to be readable
	public int scaleFactor = 20000;
	
	/// <summary>
	/// Lower-case name, so Unity never calls this per frame; the text only refreshes through
	/// setSpeed.
	/// </summary>
	void update () {
		GUIText gt = (GUIText) GetComponent("GUIText");
		
		// Update text
			// Need speed to get casted as string
		gt.text = speed + " " + unit;
		
		// Update font sized
		int h = Screen.height;
		int w = Screen.width;
		gt.fontSize = h*w/scaleFactor;
		
		// Color 
		gt.material.color = new Color(0.0f, 1.0f, 0.0f);
	}

	public void setSpeed(int givenSpeed){
		speed = givenSpeed;
		update();
	}
	
}
