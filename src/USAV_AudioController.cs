/*
 * Empty Unity component whose constructor and private play method contain no code.
 */
using UnityEngine;

public class USAV_AudioController : MonoBehaviour
{

	public USAV_AudioController ()
	{
	}

	private void play ()
	{
	}
}
