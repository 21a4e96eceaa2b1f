/*
 * Xunit tests that play battles through USAV_Play's console commands and then check the world.
 * Each test loads its own mission, feeds inputs and frame counts through run, or deals damage
 * directly with hit. It then inspects ships, spawned objects, levels and the GUI lines drawn.
 * count tallies scene objects of one component type, and closeIn puts the player's fighter just
 * behind an alien bomber for shooting or ramming.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static USAV_Play;

public class USAV_CombatTests
{
	/// <summary>
	/// Number of scene objects carrying a component of type T, used to follow bullets and effects
	/// as they appear and vanish.
	/// </summary>
	static int count<T>() where T : Component
	{
		return UnityEngine.Object.FindObjectsOfType<T>().Length;
	}
	
	/// <summary>
	/// Dog Fight with the player's fighter put some way behind an alien bomber, facing it.
	/// </summary>
	static USAV_Ship closeIn(float distance)
	{
		mission("Dog Fight", "Fighter");
		USAV_Ship enemy = ships(eShipSide.ALIEN).First(s => s.shipType == eShipType.BOMBER);
		// The player sits distance units behind the bomber along world z; with the identity
		// rotation set next, its forward is +z, pointing straight at the bomber.
		player().transform.position = enemy.transform.position - new Vector3(0f, 0f, distance);
		player().transform.rotation = Quaternion.identity;
		return enemy;
	}
	
	[Fact]
	public void throttleDrivesTheEnginesAndTheSticksTurnTheShip()
	{
		mission("Dog Fight", "Fighter");
		USAV_Ship ship = player();
		USAV_Engine engine = ship.engines[0];
		Vector3 start = ship.transform.position;
		float pitch = engine.audio.pitch, volume = engine.audio.volume;
		
		// Full throttle for 50 frames: the engine reaches maxImpulse, its sound rises in pitch and
		// volume, and the ship moves over one unit almost exactly along its own forward.
		string screen = run("axis Throttle 1", "frames 50", "screen");
		Assert.Equal(engine.maxImpulse, engine.impulse);
		Assert.True(engine.audio.pitch > pitch && engine.audio.volume > volume);
		Vector3 moved = ship.transform.position - start;
		Assert.True(moved.magnitude > 1f && Vector3.Dot(moved.normalized, ship.transform.forward) > 0.99f);
		Assert.Matches("speed label: [1-9][0-9]* ", screen);
		
		run("axis Throttle 0");
		string[] sticks = { "Pitch", "Yaw", "Roll" };
		// Each stick alone, from a standstill, must spin the ship about its own matching axis only
		// (Pitch about local x, Yaw about y, Roll about z), with under 0.01 on the other two.
		for(int i = 0; i < 3; i++)
		{
			ship.rigidbody.angularVelocity = Vector3.zero;
			Quaternion before = ship.transform.rotation;
			run("axis " + sticks[i] + " 1", "frames 5");
			Vector3 turn = Quaternion.Inverse(ship.transform.rotation)*ship.rigidbody.angularVelocity;
			float[] about = { turn.x, turn.y, turn.z };
			Assert.True(about[i] > 0.5f && about.Where((a, j) => j != i).All(a => System.Math.Abs(a) < 0.01f));
			Assert.NotEqual(before, ship.transform.rotation);
			run("axis " + sticks[i] + " 0", "frames 1");
		}
	}
	
	[Fact]
	public void holdingFireFiresEveryGunAtItsPeriodUntilLetGo()
	{
		mission("Dog Fight", "Fighter");
		USAV_Ship ship = player();
		USAV_GattlingGun[] guns = ship.gameObject.GetComponentsInChildren<USAV_GattlingGun>();
		USAV_MuzzleController[] muzzles = ship.gameObject.GetComponentsInChildren<USAV_MuzzleController>();
		Quaternion barrel = guns[0].transform.localRotation;
		
		run("press Fire", "frames 2");
		// Two frames after the press, one volley of four bullets is out, the muzzle flashes show
		// and the first gun's barrel has turned.
		Assert.Equal(4, count<USAV_BulletController>());
		Assert.All(muzzles, m => Assert.True(m.renderer.enabled && m.light.enabled));
		Assert.NotEqual(barrel, guns[0].transform.localRotation);
		run("frames 3");
		Assert.All(muzzles, m => Assert.False(m.renderer.enabled || m.light.enabled));
		
		// By 40 frames of holding, five volleys of four are out; after release, 40 more frames add
		// none and the barrel stays where it stopped.
		run("frames 35");
		Assert.Equal(4*5, count<USAV_BulletController>());
		run("release Fire", "frames 1");
		barrel = guns[0].transform.localRotation;
		run("frames 40");
		Assert.Equal(4*5, count<USAV_BulletController>());
		Assert.Equal(barrel, guns[0].transform.localRotation);
		run("frames 70");
		Assert.Equal(0, count<USAV_BulletController>());
	}
	
	[Fact]
	public void bulletsWearDownAnEnemyUntilItBlowsUpAndTheEffectsFade()
	{
		USAV_Ship enemy = closeIn(4f);
		
		// Early hits come off the shield: it falls below 200 while the hull stays at 400, and hit
		// effects are in the scene.
		run("press Fire", "frames 20");
		Assert.True(enemy.getShield() < 200f);
		Assert.Equal(400f, enemy.hp);
		Assert.True(count<USAV_Fx>() > 0);
		// Up to 500 more frames of fire, stopping once the bomber is destroyed, which Unity's ==
		// reports as null.
		for(int i = 0; i < 50 && enemy != null; i++) run("frames 10");
		run("release Fire");
		Assert.True(enemy == null);
		// Dog Fight starts with 9 alien ships, so this one kill leaves 8.
		Assert.Equal(8, USAV_GameManager.instance.numAliveAlienShips);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<USAV_Fx>(), f => f.gameObject.name == "small explosion");
		run("frames 250");
		Assert.Equal(0, count<USAV_Fx>());
	}
	
	[Fact]
	public void layerEightTakesABulletsHitLayerNinePassesItToItsParentOthersNone()
	{
		mission("Dog Fight", "Fighter");
		USAV_Ship enemy = ships(eShipSide.ALIEN)[0];
		GameObject plate = new GameObject("plate");
		plate.layer = 9;
		plate.transform.parent = enemy.transform;
		GameObject prefab = player().gameObject.GetComponentInChildren<USAV_GattlingGun>().bullet;
		float[] taken = { 10f, 10f, 0f };
		// The enemy itself, a layer-9 plate under it and a rock on the default layer; a bullet on
		// either of the first two takes 10 from the enemy's shield, and on the rock nothing.
		GameObject[] struck = { enemy.gameObject, plate, new GameObject("rock") };
		for(int i = 0; i < 3; i++)
		{
			GameObject bullet = (GameObject)UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
			Collision collision = new Collision();
			// A hand-built collision whose one contact names a collider just added to the struck
			// object; point and normal stay zero.
			collision.contacts = new ContactPoint[] { new ContactPoint { otherCollider = struck[i].AddComponent<Collider>() } };
			float shield = enemy.getShield();
			bullet.SendMessage("OnCollisionEnter", collision, SendMessageOptions.RequireReceiver);
			Assert.Equal(taken[i], shield - enemy.getShield(), 3);
			run("frames 1");
			Assert.True(bullet == null);
		}
	}
	
	[Fact]
	public void rammingAnEnemyHurtsBothForAsLongAsTheyTouch()
	{
		USAV_Ship enemy = closeIn(1f);
		USAV_Ship me = player();
		me.rigidbody.velocity = new Vector3(0f, 0f, 5f);
		
		int hurt = 0;
		for(int i = 0; i < 40; i++)
		{
			float shield = enemy.getShield();
			run("frames 1");
			if(enemy.getShield() < shield) hurt++;
		}
		// The enemy's shield must drop on more than three of the 40 frames, and both ships end
		// below 190 shield.
		Assert.True(hurt > 3);
		Assert.True(me.getShield() < 190f && enemy.getShield() < 190f);
		float after = enemy.getShield();
		run("frames 10");
		Assert.True(enemy.getShield() > after);
	}
	
	[Fact]
	public void turretsPickEnemiesAimWithinTheirLimitsAndWearBothSidesDown()
	{
		mission("Engagement", "Cruiser");
		run("frames 20");
		USAV_Weapon[] turrets = UnityEngine.Object.FindObjectsOfType<USAV_GattlingTurret>().Cast<USAV_Weapon>()
			.Concat(UnityEngine.Object.FindObjectsOfType<USAV_LaserTurret>()).ToArray();
		Assert.Equal(2*(10 + 2*3), turrets.Length);
		int aiming = 0;
		foreach(USAV_Weapon turret in turrets)
		{
			USAV_GattlingTurret g = turret as USAV_GattlingTurret;
			USAV_LaserTurret l = turret as USAV_LaserTurret;
			USAV_Track target = g != null ? g.target : l.target;
			if(target == null) continue;
			aiming++;
			Assert.NotEqual(turret.transform.parent.GetComponent<USAV_Ship>().shipSide, target.shipController.shipSide);
			Vector2 limitY = g != null ? g.constraintY : l.constraintY, limitX = g != null ? g.constraintX : l.constraintX;
			float y = turret.transform.localEulerAngles.y, x = (g != null ? g.barrelPivot : l.barrelPivot).localEulerAngles.x;
			// Euler angles come as 0 to 360, so values above 180 are moved down by 360 to compare
			// with the limits; for example, 350 becomes -10.
			y = y > 180f ? y - 360f : y;
			x = x > 180f ? x - 360f : x;
			Assert.InRange(y, limitY.x - 0.01f, limitY.y + 0.01f);
			Assert.InRange(x, limitX.x - 0.01f, limitX.y + 0.01f);
		}
		Assert.True(aiming > turrets.Length/2);
		USAV_Ship battleship = ships(eShipSide.ALIEN).First(s => s.shipType == eShipType.BATTLESHIP);
		// Over 100 picks, every shield part of the alien battleship must come up at least once.
		Transform[] picks = Enumerable.Range(0, 100).Select(i => battleship.getTurretTarget()).ToArray();
		Assert.All(battleship.gameObject.GetComponentsInChildren<USAV_Shield>(), shield => Assert.Contains(shield.transform, picks));
		USAV_Track held = turrets.OfType<USAV_GattlingTurret>().First(t => t.target != null).target;
		hit(held.shipController, 1e6f);
		// ReferenceEquals, unlike Unity's ==, is not fooled by a destroyed object, so the track
		// must truly have let go of both.
		Assert.True(ReferenceEquals(held.trackTransform, null) && ReferenceEquals(held.shipController, null));
		
		run("frames 1500");
		// Engagement starts with 15 ships a side, so after 1500 frames each side has lost at least
		// one.
		Assert.True(USAV_GameManager.instance.numAliveHumanShips < 15);
		Assert.True(USAV_GameManager.instance.numAliveAlienShips < 15);
	}
	
	[Fact]
	public void theLastAlienDownIsAWinThePlayerDownALoss()
	{
		mission("Dog Fight", "Fighter");
		foreach(USAV_Ship alien in ships(eShipSide.ALIEN)) hit(alien, 1e6f);
		run("frames 1");
		Assert.Equal(new[] { "box: Good Job", "button: Main Menu", "button: Exit Game" }, GUI.drawn.Where(d => !d.StartsWith("movie")));
		run("click Main Menu");
		Assert.Equal("UniSaver_MainMenu", Application.loadedLevelName);
		
		mission("Dog Fight", "Bomber");
		// Losing every other human ship is no loss; only the player's own ship going down brings
		// Game Over.
		foreach(USAV_Ship human in ships(eShipSide.HUMAN).Where(s => s != player())) hit(human, 1e6f);
		run("frames 1");
		Assert.DoesNotContain("box: Game Over", GUI.drawn);
		hit(player(), 1e6f);
		run("frames 1");
		Assert.Equal(new[] { "box: Game Over", "button: Main Menu", "button: Exit Game" }, GUI.drawn.Where(d => !d.StartsWith("movie")));
		Assert.Equal("the game has ended\n", run("click Exit Game"));
	}
	
	[Fact]
	public void theHudShowsShieldAndHealthInPercentGreenToYellowToRed()
	{
		mission("Dog Fight", "Fighter");
		// 100 damage halves the shield, so it holds 200; 250 more clears the last 100 and puts 150
		// on the hull, leaving 25%, so the hull holds 200 too.
		hit(player(), 100f);
		string screen = run("frames 1", "screen");
		Assert.Contains("shield label: 50 (1.00, 1.00, 0.00)", screen);
		Assert.Contains("shield icon: (1.00, 1.00, 0.00)", screen);
		Assert.Contains("health label: 100 (0.00, 1.00, 0.00)", screen);
		hit(player(), 250f);
		screen = run("frames 1", "screen");
		Assert.Contains("shield label: 0 (1.00, 0.00, 0.00)", screen);
		Assert.Contains("health label: 25 (1.00, 0.50, 0.00)", screen);
		Assert.Contains("health icon: (1.00, 0.50, 0.00)", screen);
	}
}
