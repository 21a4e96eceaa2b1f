/*
 * Singleton holding the player's chosen ship type, kept alive across scene loads.
 */
using UnityEngine;


public class USAV_GameConfigManager : MonoBehaviour
{
	public static USAV_GameConfigManager instance;
	
	public eShipType playerShipType; 
	

	private void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
