/*
 * Advances a shader animation value in fixed steps, wraps it into -1..1, and sends it to the
 * material's _CloudsAnim property every frame.
 */
using UnityEngine;

public class USAV_CloudsUVAnimation : MonoBehaviour 
{
	float animationState = 0f;
		
	public float cloudAnimationSpeed = 0.01f;
			
	void Update()
	{
		renderer.material.SetFloat("_CloudsAnim", animationState);	
	}
	
	void FixedUpdate()
	{
		animationState += Time.deltaTime * cloudAnimationSpeed;
		if(animationState>1.0f)
		{
			animationState--;	
		}
		else if(animationState < -1.0f)
		{
			animationState++;	
		}
	}
}
