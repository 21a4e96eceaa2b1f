/*
 * Checks how damage flows through a ship: shield components drain in order before a part's hit
 * points, a laser on a shield part hits its hit points instead, and a zeroed hull counts once.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static USAV_Play;

public class USAV_DamageTests
{
	[Fact]
	public void aHitOnAPartGoesThroughTheShieldsInOrderAndItsOverkillReachesTheHull()
	{
		mission("Engagement", "Battleship");
		USAV_Ship ship = ships(eShipSide.ALIEN).First(s => s.shipType == eShipType.BATTLESHIP);
		USAV_Shield[] shields = ship.gameObject.GetComponentsInChildren<USAV_Shield>();
		USAV_Comm comm = ship.gameObject.GetComponentInChildren<USAV_Comm>();
		
		// Both shields hold 20000: 25000 empties the first and takes 5000 from the second, leaving
		// 15000 and the comm at 400.
		hit(comm, 25000f);
		Assert.Equal(0f, shields[0].shp_c);
		Assert.Equal(15000f, shields[1].shp_c);
		Assert.Equal(400f, comm.hp);
		
		// 16000 clears the second shield's 15000; the remaining 1000 destroys the 400-point comm,
		// and the 600 overkill reaches the 20000 hull.
		hit(comm, 16000f);
		Assert.Equal(0f, shields[1].shp_c);
		Assert.Equal(eCompState.DESTROYED, comm.state);
		Assert.False(ship.gameObject.GetComponentsInChildren<USAV_Comm>().Any());
		Assert.Equal(20000f - 600f, ship.hp);
	}
	
	[Fact]
	public void aLaserOnAShieldPartSkipsShieldPointsAndABulletDoesNot()
	{
		mission("Engagement", "Battleship");
		USAV_Ship ship = ships(eShipSide.ALIEN).First(s => s.shipType == eShipType.BATTLESHIP);
		USAV_Shield[] shields = ship.gameObject.GetComponentsInChildren<USAV_Shield>();
		
		hit(shields[1], 300f, eDamageType.LASER);
		Assert.Equal(4700f, shields[1].hp);
		Assert.Equal(40000f, ship.getShield());
		
		hit(shields[1], 300f);
		Assert.Equal(4700f, shields[1].hp);
		Assert.Equal(19700f, shields[0].shp_c);
		
		hit(shields[1], 5000f, eDamageType.LASER);
		Assert.Equal(eCompState.DESTROYED, shields[1].state);
		// The laser's 300 past the shield part's 4700 hit points lands on the first shield, not
		// the hull.
		Assert.Equal(19700f - 300f, shields[0].shp_c);
		Assert.Equal(20000f, ship.hp);
	}
	
	[Fact]
	public void aHullAtZeroIsDestroyedOnceAndCounted()
	{
		mission("Dog Fight", "Fighter");
		USAV_Ship ship = ships(eShipSide.ALIEN)[0];
		
		hit(ship, 1000f);
		// The second hit on an already dead ship is not counted again: 9 aliens become 8, and
		// humans stay 9.
		hit(ship, 1000f);
		Assert.Equal(8, USAV_GameManager.instance.numAliveAlienShips);
		Assert.Equal(9, USAV_GameManager.instance.numAliveHumanShips);
		run("frames 1");
		Assert.True(ship == null);
		Assert.Equal(8, ships(eShipSide.ALIEN).Count);
	}
}
