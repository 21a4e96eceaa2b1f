/*
 * Pairs a Transform with the USAV_Ship linked to it.
 */
using UnityEngine;

public class USAV_Track
{
	
	public Transform trackTransform;
	public USAV_Ship shipController;
	
	public USAV_Track(Transform t, USAV_Ship s)
	{
		trackTransform = t;
		shipController = s;
	}
	
}
