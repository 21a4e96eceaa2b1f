using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start does: its commands, its levels and prefabs.
/// </summary>
public static class USAV_Play
{
	public static string run(params string[] commands)
	{
		return string.Concat(commands.Select(USAV_Console.exec));
	}
	
	/// <summary>
	/// A new game at the main menu, nothing held.
	/// </summary>
	public static void fresh()
	{
		foreach(string button in new[] { "Fire", "Exit", "Freelook" }) Input.release(button);
		foreach(string axis in new[] { "Throttle", "Pitch", "Yaw", "Roll", "Mouse X", "Mouse Y", "Zoom" }) Input.setAxis(axis, 0f);
		USAV_Console.start();
	}
	
	public static void mission(string mission, string ship)
	{
		fresh();
		run("click Play", "click " + mission, "click " + ship, "frames 1");
		Assert.NotEqual(USAV_Levels.names[0], Application.loadedLevelName);
	}
	
	public static List<USAV_Ship> ships(eShipSide side)
	{
		return UnityEngine.Object.FindObjectsOfType<USAV_Ship>().Where(s => s.shipSide == side).ToList();
	}
	
	public static USAV_Ship player()
	{
		return UnityEngine.Object.FindObjectsOfType<USAV_PlayerController>().Single().GetComponent<USAV_Ship>();
	}
	
	/// <summary>
	/// A hit handed on the way a bullet hands it.
	/// </summary>
	public static void hit(Component target, float damage, eDamageType type = eDamageType.BULLET)
	{
		target.gameObject.SendMessage("takeDamage", new USAV_HitInfo(damage, type, target.transform.position, Vector3.up), SendMessageOptions.DontRequireReceiver);
	}
}
