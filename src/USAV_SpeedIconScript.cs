using UnityEngine;

// Scale set to fit gui image
public class USAV_SpeedIconScript : MonoBehaviour {

	public int scaleFactor = 14;
	
	// Use this for initialization
	void Start () {
		Update();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Update frame every frame so it adjusts to screen resizing
		int minDim = Screen.height;
		
		GUITexture gt = (GUITexture) GetComponent("GUITexture");
		// Both sides use the screen height, so the icon stays square whatever the aspect ratio.
		gt.pixelInset = new Rect(-1*gt.pixelInset.height/2, -1*gt.pixelInset.width/2, minDim/scaleFactor, minDim/scaleFactor);
		
	}
}
