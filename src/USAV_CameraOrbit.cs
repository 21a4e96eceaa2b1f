/*
 * Rotates the camera's local transform with the mouse while the Freelook button is held, in one of
 * three axis modes, and snaps it back to zero rotation on the release frame.
 */
using UnityEngine;

public class USAV_CameraOrbit : MonoBehaviour 
{
	public enum RotationAxes
	{
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}
	
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 0.5F;
	public float sensitivityY = 0.5F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	public float maximumY = 60F;
	
	/// <summary>
	/// Pitch is accumulated here rather than read back from localEulerAngles, which reports 0..360,
	/// so it can be clamped as a signed angle such as -60..60.
	/// </summary>
	float rotationY = 0F;
	
	void Update ()
	{
		if (Input.GetButton("Freelook")) {
			if (axes == RotationAxes.MouseXAndY)
			{
				float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
				
				rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				
				// Pitch is negated so positive Mouse Y tilts the view upward; roll is always
				// forced to zero.
				transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
			}
			else if (axes == RotationAxes.MouseX)
			{
				// Yaw-only mode rotates incrementally with no clamp applied.
				transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
			}
			else
			{
				rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				
				transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
			}
		}
		else if(Input.GetButtonUp("Freelook")) {
			// The release frame resets the local rotation and the stored pitch to zero, returning the
			// camera to the ship's forward view.
			transform.localEulerAngles = new Vector3(0.0f, 0f, 0f);
			rotationY = 0F;
		}
	}
}
