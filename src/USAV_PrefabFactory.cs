/*
 * Builds the game's objects from prefabs that are assigned in the Inspector: explosions, surface
 * effects, ships and the parts mounted on ships. Other code reaches the one scene instance through
 * the static getInstance, which Awake fills in. instantiateShip creates a bare hull, sets its
 * fixed per-type attributes and, for a player ship, attaches a controller and a camera.
 * addComponentToShip then parents one part prefab to that hull and hands it its attributes.
 * instantiateDefaultShip runs both steps in order, first the hull and then a hard-coded list of
 * parts, to build each preset ship.
 */
using UnityEngine;

public class USAV_PrefabFactory : MonoBehaviour {
	/// <summary>
	/// Part prefabs used by addComponentToShip for the ENGINE, SHIELD and COMM cases. A prefab left
	/// unassigned here reaches Instantiate as null when that part type is requested.
	/// </summary>
	public GameObject comm;
	public GameObject engine;
	public GameObject shield;
	
	/// <summary>
	/// Weapon prefabs. The _s and _m variants of a kind use the same script type in
	/// addComponentToShip (USAV_GattlingGun or USAV_LaserGun), so size is set by the prefab and the
	/// attributes, not by the script.
	/// </summary>
	public GameObject gattling_s;
	public GameObject laser_s;
	public GameObject gattling_m;
	public GameObject laser_m;
	public GameObject gattling_t;
	public GameObject laser_t;
	
	/// <summary>
	/// Hull prefabs by side. instantiateShip checks each one for null and skips it when unset, so
	/// the method then returns null instead of throwing.
	/// </summary>
	public GameObject hFighter;
	public GameObject hBomber;
	public GameObject hCruiser;
	public GameObject hBattleship;
	
	public GameObject aFighter;
	public GameObject aBomber;
	public GameObject aCruiser;
	public GameObject aBattleship;
	
	/// <summary>
	/// Indexed by the int value of eExplosionType and eFxType, so each array's element order must
	/// match its enum's declaration order, and it needs at least as many entries as the enum's
	/// highest value plus one.
	/// </summary>
	public GameObject[] fx;
	public GameObject[] explosions;
	
	/// <summary>
	/// Spawned once for each PLAYER-controlled ship and parented to it in instantiateShip.
	/// </summary>
	public GameObject playerCamera;
	
	/// <summary>
	/// Static, so every caller shares the one reference, whichever factory set it last.
	/// </summary>
	private static USAV_PrefabFactory _instance;

	// Use this for initialization
	void Awake () {
		// Each factory that awakes overwrites the reference, so with several factories in a scene
		// the last one to run Awake wins.
		_instance = this;
	}
	
	/// <summary>
	/// Returns null until some factory's Awake has run. Code that runs earlier in the same frame,
	/// such as another object's Awake, may see null.
	/// </summary>
	public static USAV_PrefabFactory getInstance() {
		return _instance;
	}
	
	public void instantiateExplosion(Vector3 pos, eExplosionType explosionType) {
		// The explosion spawns with world-axis rotation, and its index comes straight from the
		// enum's int value.
		Instantiate(explosions[(int)explosionType], pos, Quaternion.identity);
	}
	
	public void instantiateFx(Vector3 pos, Vector3 normal, eFxType fxType){
		// Both vectors are perpendicular to the normal. One of them shrinks toward zero when the
		// normal nearly parallels that world axis: a normal of (0,1,0) gives x = (0,0,-1) and y =
		// (0,0,0).
		Vector3 x = Vector3.Cross(normal, Vector3.right);
		Vector3 y = Vector3.Cross(normal, Vector3.up);
		
		// Keeps whichever cross product is longer, because the other may be near zero. It then
		// rebuilds the other as normal × kept vector, so both become perpendicular to the normal
		// and to each other. In the example above, x is kept and y becomes (0,1,0)×(0,0,-1) =
		// (-1,0,0).
		if(x.magnitude > y.magnitude)
		{
			y = Vector3.Cross(normal, x);
		}
		else
		{
			x = Vector3.Cross(normal, y);
		}
		
		// y becomes the effect's forward and x its up, so both lie in the surface plane and the
		// effect's local right axis lies along the normal. Its sign depends on which branch ran.
		// For the up normal above, forward is (-1,0,0) and up is (0,0,-1).
		Instantiate(fx[(int)fxType], pos, Quaternion.LookRotation(y,x));
	}
	
	/// <summary>
	/// Instantiates the ship, given type and side
	/// attributes are all defaults,
	/// should be followed with addComponents
	/// </summary>
	/// <returns>
	/// The ship.
	/// </returns>
	/// <param name='pos'>
	/// Position.
	/// </param>
	/// <param name='shipType'>
	/// Ship type.
	/// </param>
	public GameObject instantiateShip(Vector3 pos, Quaternion orient, eShipType shipType, eShipSide shipSide, eShipControlType shipControlType){
		// Stays null when the type or side matches no case or the matching prefab is unassigned.
		// Then the attribute, controller and camera steps are all skipped and null is returned.
		GameObject newShip = null;
		
		switch(shipType)
		{
		case eShipType.FIGHTER:
			switch(shipSide)
			{
			case eShipSide.HUMAN:
				if(hFighter != null)
				newShip = (GameObject)Instantiate(hFighter, pos, orient);
				break;
			case eShipSide.ALIEN:
				if(aFighter != null)
				newShip = (GameObject)Instantiate(aFighter, pos, orient);
				break;
			}
			
			// The hull prefab must carry a USAV_Ship component, since GetComponent's result is
			// used without a check.
			if(newShip != null)
			{
				USAV_Ship ship = newShip.GetComponent<USAV_Ship>();
				// Each type's attribute values are fixed in this method. Across the four types the
				// fifth and sixth arguments stay 1 and 4, each pair of bounds is symmetric around
				// zero, and the explosion grows from SMALL for fighters and bombers to MEDIUM for
				// cruisers and HUGE for battleships.
				USAV_ShipAttributes att = new USAV_ShipAttributes(200, eShipType.FIGHTER, shipSide, 3000, 1, 4, -60000, 60000, -60000, 60000, -30000, 30000, eExplosionType.SMALL_EXPLOSION);
				ship.setAttributes(att);
			}
			break;
		case eShipType.BOMBER:
			switch(shipSide)
			{
			case eShipSide.HUMAN:
				if(hBomber != null)
				newShip = (GameObject)Instantiate(hBomber, pos, orient);
				break;
			case eShipSide.ALIEN:
				if(aBomber != null)
				newShip = (GameObject)Instantiate(aBomber, pos, orient);
				break;
			}
			
			if(newShip != null)
			{
				USAV_Ship ship = newShip.GetComponent<USAV_Ship>();
				USAV_ShipAttributes att = new USAV_ShipAttributes(400, eShipType.BOMBER, shipSide, 3000, 1, 4, -40000, 40000, -40000, 40000, -20000, 20000, eExplosionType.SMALL_EXPLOSION);
				ship.setAttributes(att);
			}
			break;
		case eShipType.CRUISER:
			switch(shipSide)
			{
			case eShipSide.HUMAN:
				if(hCruiser != null)
				newShip = (GameObject)Instantiate(hCruiser, pos, orient);
				break;
			case eShipSide.ALIEN:
				if(aCruiser != null)
				newShip = (GameObject)Instantiate(aCruiser, pos, orient);
				break;
			}
			
			if(newShip != null)
			{
				USAV_Ship ship = newShip.GetComponent<USAV_Ship>();
				USAV_ShipAttributes att = new USAV_ShipAttributes(10000, eShipType.CRUISER, shipSide, 30000, 1, 4, -4500000, 4500000, -4500000, 4500000, -3000000, 3000000, eExplosionType.MEDIUM_EXPLOSION);
				ship.setAttributes(att);
			}
			break;
		case eShipType.BATTLESHIP:
			switch(shipSide)
			{
			case eShipSide.HUMAN:
				if(hBattleship != null)
				newShip = (GameObject)Instantiate(hBattleship, pos, orient);
				break;
			case eShipSide.ALIEN:
				if(aBattleship != null)
				newShip = (GameObject)Instantiate(aBattleship, pos, orient);
				break;
			}
			
			if(newShip != null)
			{
				USAV_Ship ship = newShip.GetComponent<USAV_Ship>();
				USAV_ShipAttributes att = new USAV_ShipAttributes(20000, eShipType.BATTLESHIP, shipSide, 300000, 1, 4, -56000000, 56000000, -56000000, 56000000, -9000000, 9000000, eExplosionType.HUGE_EXPLOSION);
				ship.setAttributes(att);
			}
			break;
		}
		
		// Control type only matters once a hull exists. Any value other than AI or PLAYER falls
		// through with nothing added.
		if(newShip != null)
		{
			switch(shipControlType)
			{
			// AI ships get no extra component here.
			case eShipControlType.AI:
				break;
			case eShipControlType.PLAYER:
				// String-based AddComponent resolves the controller type by name at runtime, so
				// renaming the class breaks this without a compile error.
				newShip.AddComponent("USAV_PlayerController");
				
				USAV_Ship ship = newShip.GetComponent<USAV_Ship>();
				Vector3 camPos = ship.getCameraLocation();
				// The first world placement is temporary: once the camera is parented, the next
				// lines overwrite it with local values. The value from getCameraLocation is
				// therefore treated as an offset in the ship's own space.
				GameObject camera = (GameObject)Instantiate(playerCamera, camPos, Quaternion.identity);
				camera.transform.parent = ship.transform;
				// This must come after the parent is set, because localPosition is measured
				// relative to the parent. Set earlier, it would be a world position.
				camera.transform.localPosition = camPos;
				// Identity local rotation makes the camera look along the ship's own forward and
				// turn with the ship.
				camera.transform.localRotation = Quaternion.identity;
				// Hands the camera reference to the ship after it is fully placed.
				ship.setCamera(camera);
				
				break;
			}
		}
		
		// Callers must check for null, as instantiateDefaultShip does before adding parts.
		return newShip;
	}
	
	public void addComponentToShip(GameObject ship, Vector3 localPos, Vector3 localScale, Quaternion localOrientation, USAV_ComponentAttributes att){
		// A null ship is logged and ignored rather than thrown, so callers get no signal beyond
		// the console message.
		if(ship==null)
		{
			Debug.Log("Ship is given Null");
			return;
		}
		// The part type comes from the attributes object, not from its class. A gattling-gun
		// attribute built with GUN_GATTLING_S picks the small prefab. Type values not listed here
		// add nothing and log nothing.
		switch(att.type)
		{
		case eCompType.ENGINE:
			// Spawned at the factory's own position and then moved. Only the local values set
			// after parenting decide where the part ends up.
			GameObject engo = (GameObject)Instantiate(engine, this.transform.position, Quaternion.identity);
			// Parenting comes first so that the local position, rotation and scale below are read
			// in the hull's space and the part follows the hull from then on.
			engo.transform.parent = ship.transform;
			engo.transform.localPosition = localPos;
			engo.transform.localRotation = localOrientation;
			engo.transform.localScale = localScale;
			
			ParticleEmitter emitter = engo.GetComponentInChildren<ParticleEmitter>();
			// Particle sizes are multiplied by the length of the scale vector, not by one axis. A
			// scale of (0.1,0.1,0.1) has length about 0.173, so sizes shrink to about 17%. A scale
			// of (1,1,1) has length about 1.732, so sizes grow by about 73%.
			emitter.minSize *= localScale.magnitude;
			emitter.maxSize *= localScale.magnitude;
			
			// The engine prefab must carry USAV_Engine on its root, and a ParticleEmitter on
			// itself or a child, since neither lookup is checked.
			USAV_Engine eng = engo.GetComponent<USAV_Engine>();
			
			eng.setAttributes(att);
			break;
		case eCompType.SHIELD:
			// The shield prefab follows the same spawn, parent and local-set sequence as the
			// engine, without the particle scaling.
			GameObject sho = (GameObject)Instantiate(shield, this.transform.position, Quaternion.identity);
			
			sho.transform.parent = ship.transform;
			sho.transform.localPosition = localPos;
			sho.transform.localRotation = localOrientation;
			sho.transform.localScale = localScale;
			
			USAV_Shield sh = sho.GetComponent<USAV_Shield>();
			
			sh.setAttributes(att);
			break;
		case eCompType.COMM:
			// The comm prefab follows the same sequence, and its root must hold USAV_Comm.
			GameObject co = (GameObject)Instantiate(comm, this.transform.position, Quaternion.identity);
			
			co.transform.parent = ship.transform;
			co.transform.localPosition = localPos;
			co.transform.localRotation = localOrientation;
			co.transform.localScale = localScale;
			
			USAV_Comm c = co.GetComponent<USAV_Comm>();
			
			c.setAttributes(att);
			break;
		case eCompType.GUN_LASER_T:
		GameObject gunLT = (GameObject)Instantiate(laser_t, this.transform.position, Quaternion.identity);
			
			gunLT.transform.parent = ship.transform;
			gunLT.transform.localPosition = localPos;
			gunLT.transform.localRotation = localOrientation;
			gunLT.transform.localScale = localScale;
			
			// Storing a USAV_LaserTurret in a USAV_Weapon variable relies on the turret type being
			// assignable to USAV_Weapon. setAttributes is then called through that base type.
			USAV_Weapon laserTurret = gunLT.GetComponent<USAV_LaserTurret>();
			
			laserTurret.setAttributes(att);
			break;
		case eCompType.GUN_LASER_S:
		GameObject gunLS = (GameObject)Instantiate(laser_s, this.transform.position, Quaternion.identity);
			
			gunLS.transform.parent = ship.transform;
			gunLS.transform.localPosition = localPos;
			gunLS.transform.localRotation = localOrientation;
			gunLS.transform.localScale = localScale;
			
			// Small and medium lasers both look up USAV_LaserGun. Only the prefab differs between
			// GUN_LASER_S and GUN_LASER_M.
			USAV_Weapon smallLaser = gunLS.GetComponent<USAV_LaserGun>();
			
			smallLaser.setAttributes(att);
			break;
		case eCompType.GUN_LASER_M:
		GameObject gunLM = (GameObject)Instantiate(laser_m, this.transform.position, Quaternion.identity);
			
			gunLM.transform.parent = ship.transform;
			gunLM.transform.localPosition = localPos;
			gunLM.transform.localRotation = localOrientation;
			gunLM.transform.localScale = localScale;
			
			USAV_Weapon mediumLaser = gunLM.GetComponent<USAV_LaserGun>();
			
			mediumLaser.setAttributes(att);
			break;
		case eCompType.GUN_GATTLING_T:
		GameObject gunGT = (GameObject)Instantiate(gattling_t, this.transform.position, Quaternion.identity);
			
			gunGT.transform.parent = ship.transform;
			gunGT.transform.localPosition = localPos;
			gunGT.transform.localRotation = localOrientation;
			gunGT.transform.localScale = localScale;
			
			// The turret prefab must hold USAV_GattlingTurret. It is handled through the same
			// USAV_Weapon reference as the other guns.
			USAV_Weapon gattlingTurret = gunGT.GetComponent<USAV_GattlingTurret>();
			
			gattlingTurret.setAttributes(att);
			break;
		case eCompType.GUN_GATTLING_S:
		GameObject gunGS = (GameObject)Instantiate(gattling_s, this.transform.position, Quaternion.identity);
			
			gunGS.transform.parent = ship.transform;
			gunGS.transform.localPosition = localPos;
			gunGS.transform.localRotation = localOrientation;
			gunGS.transform.localScale = localScale;
			
			// Small and medium gattlings share the USAV_GattlingGun lookup, so the gattling_s and
			// gattling_m prefabs decide the difference.
			USAV_Weapon smallGattling = gunGS.GetComponent<USAV_GattlingGun>();
			
			smallGattling.setAttributes(att);
			break;
		case eCompType.GUN_GATTLING_M:
		GameObject gunGM = (GameObject)Instantiate(gattling_m, this.transform.position, Quaternion.identity);
			
			gunGM.transform.parent = ship.transform;
			gunGM.transform.localPosition = localPos;
			gunGM.transform.localRotation = localOrientation;
			gunGM.transform.localScale = localScale;
			
			USAV_Weapon mediumGattling = gunGM.GetComponent<USAV_GattlingGun>();
			
			mediumGattling.setAttributes(att);
			break;
		}
		
	}
	
	public GameObject instantiateDefaultShip(Vector3 pos, Quaternion orient, eDefaultShipType defaultShipType, eShipControlType shipControlType){
		// Stays null for an enum value with no case, or when instantiateShip returned null. In
		// both cases no part is added.
		GameObject newShip = null;
		switch(defaultShipType)
		{
		
		case eDefaultShipType.DEFAULT_HUMAN_FIGHTER:
		// Each preset first builds the hull through instantiateShip. That sets the type attributes
		// and any player camera before the parts are attached below.
		newShip = instantiateShip(pos,orient,eShipType.FIGHTER, eShipSide.HUMAN, shipControlType);
		if(newShip!=null)
		{
			// add engine
			USAV_EngineAttributes engAtt=new USAV_EngineAttributes(40,1600000,eExplosionType.MINI_EXPLOSION);
			// Same attributes object types and layout as the other small hulls. Only the engine's
			// second value differs from the bomber's: 1600000 for fighters, 1200000 for bombers.
			addComponentToShip(newShip,new Vector3(0,-0.005f,-.25f), new Vector3(.1f,.1f,.1f), Quaternion.identity, engAtt);
			
			
			// add secondary gatling gun
			USAV_GattlingGunAttributes secGunAtt= new USAV_GattlingGunAttributes(40,10f,.15f,eExplosionType.MINI_EXPLOSION,eCompType.GUN_GATTLING_S);
			// Four mounts in two mirrored pairs, with x negated and y and z kept. The same
			// attributes instance goes to all four, and whether the guns then share its state
			// depends on setAttributes.
			addComponentToShip(newShip,new Vector3(.131f,-.01814f,-.1300095f),new Vector3(1,1,1),Quaternion.identity,secGunAtt);
			addComponentToShip(newShip,new Vector3(-.131f,-.01814f,-.1300095f),new Vector3(1,1,1),Quaternion.identity,secGunAtt);
			addComponentToShip(newShip,new Vector3(.228103f,-.01964271f,-.14544427f),new Vector3(1,1,1),Quaternion.identity,secGunAtt);
			addComponentToShip(newShip,new Vector3(-.228103f,-.01964271f,-.14544427f),new Vector3(1,1,1),Quaternion.identity, secGunAtt);
			
			
			// add shield
			USAV_ShieldAttributes shldAtt = new USAV_ShieldAttributes(200, 200, .1f, eExplosionType.MINI_EXPLOSION);
			// A z-roll of 180 degrees turns the shield part upside down under the hull.
			addComponentToShip(newShip, new Vector3(0,-.048f,-.1300095f),new Vector3(.1f, .1f, .1f), Quaternion.Euler(0,0,180f) , shldAtt);
			
			
			// add comm
			USAV_CommAttributes commAtt = new USAV_CommAttributes(40,eExplosionType.MINI_EXPLOSION);
			addComponentToShip(newShip, new Vector3(0, .04636f, -.04484f), new Vector3(.08f, .08f, .08f), Quaternion.Euler(0,0,0), commAtt);
		}
		break;
		
		case eDefaultShipType.DEFAULT_HUMAN_BOMBER:
		// The bomber reuses the fighter's engine, inner gun pair, shield and comm mounts. It swaps
		// the outer gattling pair for laser guns.
		newShip = instantiateShip(pos,orient,eShipType.BOMBER, eShipSide.HUMAN, shipControlType);
		if(newShip!=null)
		{
			// add engine
			USAV_EngineAttributes engAtt=new USAV_EngineAttributes(40,1200000,eExplosionType.MINI_EXPLOSION);
			addComponentToShip(newShip,new Vector3(0,-0.005f,-.25f), new Vector3(.1f,.1f,.1f), Quaternion.identity, engAtt);
			
			
			// add secondary gatling gun
			USAV_GattlingGunAttributes secGunAtt= new USAV_GattlingGunAttributes(40,10f,.15f,eExplosionType.MINI_EXPLOSION,eCompType.GUN_GATTLING_S);
			addComponentToShip(newShip,new Vector3(.131f,-.01814f,-.1300095f),new Vector3(1,1,1),Quaternion.identity,secGunAtt);
			addComponentToShip(newShip,new Vector3(-.131f,-.01814f,-.1300095f),new Vector3(1,1,1),Quaternion.identity,secGunAtt);
			
			// add laser gun
			
			USAV_LaserGunAttributes laserGunAtt= new USAV_LaserGunAttributes(40,1f, eExplosionType.MINI_EXPLOSION,eCompType.GUN_LASER_S);
			// The laser pair sits at the fighter's outer-gun x and y but at z -0.1154 instead of
			// -0.1454, so it is slightly further forward.
			addComponentToShip(newShip,new Vector3(.228103f,-.01964271f,-.11544428f),new Vector3(1,1,1),Quaternion.identity,laserGunAtt);
			addComponentToShip(newShip,new Vector3(-.228103f,-.01964271f,-.11544428f),new Vector3(1,1,1),Quaternion.identity, laserGunAtt);
			
			
			// add shield
			USAV_ShieldAttributes shldAtt = new USAV_ShieldAttributes(200, 200, .1f, eExplosionType.MINI_EXPLOSION);
			addComponentToShip(newShip, new Vector3(0,-.048f,-.1300095f),new Vector3(.1f, .1f, .1f), Quaternion.Euler(0,0,180f) , shldAtt);
			
			
			// add comm
			USAV_CommAttributes commAtt = new USAV_CommAttributes(40,eExplosionType.MINI_EXPLOSION);
			addComponentToShip(newShip, new Vector3(0, .04636f, -.04484f), new Vector3(.08f, .08f, .08f), Quaternion.Euler(0,0,0), commAtt);
		}
		break;
		
		case eDefaultShipType.DEFAULT_HUMAN_CRUISER:
		// The cruiser is built at larger scale: part offsets are in whole units, and its engines,
		// shield and comm use the SMALL explosion instead of MINI.
		newShip = instantiateShip(pos,orient,eShipType.CRUISER, eShipSide.HUMAN, shipControlType);
		if(newShip!=null)
		{
			// add engine
			USAV_EngineAttributes engAtt=new USAV_EngineAttributes(200,1200000,eExplosionType.SMALL_EXPLOSION);
			// The two engines mirror each other across x. Each has a scale of 1.1, which also
			// raises particle size by about 1.9 times through the scaling in addComponentToShip.
			addComponentToShip(newShip,new Vector3(-.4688673f,-.1902351f,-2.441006f), new Vector3(1.1f,1.1f,1.1f), Quaternion.identity, engAtt);
			addComponentToShip(newShip,new Vector3(.4688673f,-.1902351f,-2.441006f), new Vector3(1.1f,1.1f,1.1f), Quaternion.identity, engAtt);
			
			// add middle gatling gun
			USAV_GattlingGunAttributes midGunAtt= new USAV_GattlingGunAttributes(200,10f,.3f,eExplosionType.MINI_EXPLOSION,eCompType.GUN_GATTLING_M);
			// A scale of (4,4,1) widens and heightens the two centre guns without lengthening them
			// along z.
			addComponentToShip(newShip,new Vector3(0, -.1595135f, 2.591129f),new Vector3(4f,4f,1),Quaternion.identity,midGunAtt);
			addComponentToShip(newShip,new Vector3(0, -.3404541f, 2.53894f),new Vector3(4f,4f,1),Quaternion.identity,midGunAtt);
			
			// add front Left Gatling
			
			USAV_GattlingTurretAttributes frontLftGunAtt= new USAV_GattlingTurretAttributes(200,10f,.15f,.05f,new Vector2(-120,20),new Vector2(-150,-20), eExplosionType.MINI_EXPLOSION,eCompType.GUN_GATTLING_T);
			// The left turret is rolled +23.05 degrees and the right one -23.05 degrees, so the
			// pair leans outward symmetrically. Their second Vector2 ranges mirror each other too:
			// (-150,-20) and (20,150).
			addComponentToShip(newShip,new Vector3(-.6944885f, .187088f, -.4167862f),new Vector3(1,1,1),Quaternion.Euler(0,0,23.05042f),frontLftGunAtt);
			
			// add front Right Gatling
			
			USAV_GattlingTurretAttributes frontRtGunAtt= new USAV_GattlingTurretAttributes(200,10f,.15f,.05f,new Vector2(-120,20),new Vector2(20,150), eExplosionType.MINI_EXPLOSION,eCompType.GUN_GATTLING_T);
			addComponentToShip(newShip,new Vector3( .6944885f, .187088f, -.4167862f),new Vector3(1,1,1),Quaternion.Euler(0,0,-23.05042f),frontRtGunAtt);
			
			// add bottom mid Gatling
			
			USAV_GattlingTurretAttributes botMidGunAtt= new USAV_GattlingTurretAttributes(200,10f,.15f,.05f,new Vector2(-140,-10),new Vector2(-180,180), eExplosionType.MINI_EXPLOSION,eCompType.GUN_GATTLING_T);
			// Rolled 180 degrees to hang under the hull and pitched about -9.73 degrees. Its
			// second range spans the full -180 to 180.
			addComponentToShip(newShip,new Vector3(0f, -.5806656f, -1.516159f),new Vector3(1,1,1),Quaternion.Euler(-9.730079f,0,180),botMidGunAtt);
			
			
			// add shield
			USAV_ShieldAttributes shldAtt = new USAV_ShieldAttributes(2000, 8000, .8f, eExplosionType.SMALL_EXPLOSION);
			addComponentToShip(newShip, new Vector3(0,-.268261f,-.06684113f),new Vector3(1f, 1f, 1f), Quaternion.Euler(0,0,180f) , shldAtt);
			
			
			// add comm
			USAV_CommAttributes commAtt = new USAV_CommAttributes(200,eExplosionType.SMALL_EXPLOSION);
			addComponentToShip(newShip, new Vector3(0, .5204773f, -1.887524f), new Vector3(1f, 1f, 1f), Quaternion.Euler(0,0,0), commAtt);
		}
		break;
		
		case eDefaultShipType.DEFAULT_HUMAN_BATTLESHIP:
		// The battleship takes four engines, six gattling turrets, four laser turrets, two shields
		// and one comm, each built from its own attributes object.
		newShip = instantiateShip(pos,orient,eShipType.BATTLESHIP, eShipSide.HUMAN, shipControlType);
		if(newShip!=null)
		{
			
			// add engine
			USAV_EngineAttributes engAtt=new USAV_EngineAttributes(400,6000000,eExplosionType.SMALL_EXPLOSION);
			// Two engine pairs mirrored across x. The rear pair at z -5.36 uses scale 2, which
			// also raises their particle sizes through the length of the scale vector.
			addComponentToShip(newShip,new Vector3( 2.13934f,-.2676229f,-3.536746f), new Vector3(1f,1f,1f), Quaternion.identity, engAtt);
			addComponentToShip(newShip,new Vector3(-2.13934f,-.2676229f,-3.536746f), new Vector3(1f,1f,1f), Quaternion.identity, engAtt);
			addComponentToShip(newShip,new Vector3( .802001f,-.1535048f,-5.363466f), new Vector3(2f,2f,2f), Quaternion.identity, engAtt);
			addComponentToShip(newShip,new Vector3(-.802001f,-.1535048f,-5.363466f), new Vector3(2f,2f,2f), Quaternion.identity, engAtt);
			
			// add top front gatling
			USAV_GattlingTurretAttributes gunGTFront= new USAV_GattlingTurretAttributes(400,10f,.15f,.05f,new Vector2(-150f,-5f),new Vector2(-10f,180f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_GATTLING_T);
			// This turret and the next one sit at mirrored x with the same y and z. They differ
			// only in their second range: (-10,180) here and (-180,10) there.
			addComponentToShip(newShip,new Vector3( 1.477131f, .1341782f, 5.534279f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), gunGTFront);
			
			// Add Top Back Gatling
			USAV_GattlingTurretAttributes gunGTBack= new USAV_GattlingTurretAttributes(400,10f,.15f,.05f,new Vector2(-150f,-5f),new Vector2(-180f,10f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_GATTLING_T);
			addComponentToShip(newShip,new Vector3(-1.477131f, .1341782f, 5.534279f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), gunGTBack);
			
			
			// add side Gatling 
			USAV_GattlingTurretAttributes gunGTSide= new USAV_GattlingTurretAttributes(400,10f,.15f,.05f,new Vector2(-170f,0f),new Vector2(0f,180f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_GATTLING_T);
			addComponentToShip(newShip,new Vector3( 1.937809f, .3391914f, -2.049892f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), gunGTSide);
			
			// Add side back Gatling
			USAV_GattlingTurretAttributes gunGTSideBack= new USAV_GattlingTurretAttributes(400,10f,.15f,.05f,new Vector2(-170f,0f),new Vector2(-180f,0f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_GATTLING_T);
			addComponentToShip(newShip,new Vector3(-1.937809f, .3391914f, -2.049892f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), gunGTSideBack);
			
			
			// add bottom mid gatling
			USAV_GattlingTurretAttributes gunGTBotMid= new USAV_GattlingTurretAttributes(400,10f,.15f,.05f,new Vector2(-170f,-10f),new Vector2(-180f,180f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_GATTLING_T);
			// Both bottom turrets are rolled 180 degrees to sit under the hull. Each has a full
			// -180 to 180 second range, and their first ranges differ at -170 and -160.
			addComponentToShip(newShip,new Vector3(0, -.8298531f, 3.783285f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,180f), gunGTBotMid);
			
			// add bottom mid back gatling
			USAV_GattlingTurretAttributes gunGTBotMidBack= new USAV_GattlingTurretAttributes(400,10f,.15f,.05f,new Vector2(-160f,-10f),new Vector2(-180f,180f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_GATTLING_T);
			addComponentToShip(newShip,new Vector3(0, -.8298533f, 1.085526f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,180f), gunGTBotMidBack);
			
			
			// add top front laser
			USAV_LaserTurretAttributes laserTurTopFrt= new USAV_LaserTurretAttributes(400,2f,.05f,new Vector2(-90f,0f),new Vector2(30f,150), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_LASER_T);
			// Four laser turrets in two mirrored x pairs. The +x mounts take the second range
			// (30,150) and the -x mounts take (-150,-30).
			addComponentToShip(newShip, new Vector3(.9370346f, .1819897f, 2.731617f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), laserTurTopFrt);
			
			// add top back laser
			USAV_LaserTurretAttributes laserTurTopBack= new USAV_LaserTurretAttributes(400,2f,.05f,new Vector2(-90f,0f),new Vector2(-150f,-30f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_LASER_T);
			addComponentToShip(newShip, new Vector3(-.9370346f, .1819897f, 2.731617f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), laserTurTopBack);
			
			
			// add right front laser
			USAV_LaserTurretAttributes laserTurRtFrt= new USAV_LaserTurretAttributes(400,2f,.05f,new Vector2(-90f,0f),new Vector2(30f,150), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_LASER_T);
			addComponentToShip(newShip, new Vector3(.9089098f, .1819898f, 1.615779f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), laserTurRtFrt);
			
			// add left front laser
			USAV_LaserTurretAttributes laserTurLftFrt= new USAV_LaserTurretAttributes(400,2f,.05f,new Vector2(-90f,0f),new Vector2(-150f,-30f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_LASER_T);
			addComponentToShip(newShip, new Vector3(-.9089098f, .1819898f, 1.615779f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), laserTurLftFrt);
			
			// add shield
			USAV_ShieldAttributes shldAtt = new USAV_ShieldAttributes(1000, 8000, .8f, eExplosionType.SMALL_EXPLOSION);
			// One shield attributes instance serves two mounts: a top shield turned 90 degrees
			// about y, and a flattened (2,1,2) shield rolled underneath.
			addComponentToShip(newShip, new Vector3(0, .5875454f, -1.928042f), new Vector3(2f, 2f, 2f), Quaternion.Euler(0,90f,0f), shldAtt);
			addComponentToShip(newShip, new Vector3(0, -.736472f, 5.331712f), new Vector3(2f, 1f, 2f), Quaternion.Euler(0f,0f,180f), shldAtt);
			
			
			// add comm
			USAV_CommAttributes commAtt = new USAV_CommAttributes(400,eExplosionType.SMALL_EXPLOSION);
			// The comm is scaled 2.5 on every axis.
			addComponentToShip(newShip, new Vector3(0, 1.042207f, -3.186064f), new Vector3(2.5f, 2.5f, 2.5f), Quaternion.Euler(0,0,0), commAtt);
			
		}
		break;
		
		case eDefaultShipType.DEFAULT_ALIEN_FIGHTER:
		// The alien fighter repeats the human fighter's part list and values exactly. Only the
		// side passed to instantiateShip differs, which selects the aFighter prefab.
		newShip = instantiateShip(pos,orient,eShipType.FIGHTER, eShipSide.ALIEN, shipControlType);
		if(newShip!=null)
		{
			// add engine
			USAV_EngineAttributes engAtt=new USAV_EngineAttributes(40,1600000,eExplosionType.MINI_EXPLOSION);
			addComponentToShip(newShip,new Vector3(0,-0.005f,-.25f), new Vector3(.1f,.1f,.1f), Quaternion.identity, engAtt);
			
			
			// add secondary gatling gun
			USAV_GattlingGunAttributes secGunAtt= new USAV_GattlingGunAttributes(40,10f,.15f,eExplosionType.MINI_EXPLOSION,eCompType.GUN_GATTLING_S);
			addComponentToShip(newShip,new Vector3(.131f,-.01814f,-.1300095f),new Vector3(1,1,1),Quaternion.identity,secGunAtt);
			addComponentToShip(newShip,new Vector3(-.131f,-.01814f,-.1300095f),new Vector3(1,1,1),Quaternion.identity,secGunAtt);
			addComponentToShip(newShip,new Vector3(.228103f,-.01964271f,-.14544427f),new Vector3(1,1,1),Quaternion.identity,secGunAtt);
			addComponentToShip(newShip,new Vector3(-.228103f,-.01964271f,-.14544427f),new Vector3(1,1,1),Quaternion.identity, secGunAtt);
			
			
			// add shield
			USAV_ShieldAttributes shldAtt = new USAV_ShieldAttributes(200, 200, .1f, eExplosionType.MINI_EXPLOSION);
			addComponentToShip(newShip, new Vector3(0,-.048f,-.1300095f),new Vector3(.1f, .1f, .1f), Quaternion.Euler(0,0,180f) , shldAtt);
			
			
			// add comm
			USAV_CommAttributes commAtt = new USAV_CommAttributes(40,eExplosionType.MINI_EXPLOSION);
			addComponentToShip(newShip, new Vector3(0, .04636f, -.04484f), new Vector3(.08f, .08f, .08f), Quaternion.Euler(0,0,0), commAtt);
		}
		break;
		
		case eDefaultShipType.DEFAULT_ALIEN_BOMBER:
		// The alien bomber matches the human bomber part for part, and only the hull prefab
		// changes.
		newShip = instantiateShip(pos,orient,eShipType.BOMBER, eShipSide.ALIEN, shipControlType);
		if(newShip!=null)
		{
			// add engine
			USAV_EngineAttributes engAtt=new USAV_EngineAttributes(40,1200000,eExplosionType.MINI_EXPLOSION);
			addComponentToShip(newShip,new Vector3(0,-0.005f,-.25f), new Vector3(.1f,.1f,.1f), Quaternion.identity, engAtt);
			
			
			// add secondary gatling gun
			USAV_GattlingGunAttributes secGunAtt= new USAV_GattlingGunAttributes(40,10f,.15f,eExplosionType.MINI_EXPLOSION,eCompType.GUN_GATTLING_S);
			addComponentToShip(newShip,new Vector3(.131f,-.01814f,-.1300095f),new Vector3(1,1,1),Quaternion.identity,secGunAtt);
			addComponentToShip(newShip,new Vector3(-.131f,-.01814f,-.1300095f),new Vector3(1,1,1),Quaternion.identity,secGunAtt);
			
			// add laser gun
			
			USAV_LaserGunAttributes laserGunAtt= new USAV_LaserGunAttributes(40,1f, eExplosionType.MINI_EXPLOSION,eCompType.GUN_LASER_S);
			addComponentToShip(newShip,new Vector3(.228103f,-.01964271f,-.11544428f),new Vector3(1,1,1),Quaternion.identity,laserGunAtt);
			addComponentToShip(newShip,new Vector3(-.228103f,-.01964271f,-.11544428f),new Vector3(1,1,1),Quaternion.identity, laserGunAtt);
			
			
			// add shield
			USAV_ShieldAttributes shldAtt = new USAV_ShieldAttributes(200, 200, .1f, eExplosionType.MINI_EXPLOSION);
			addComponentToShip(newShip, new Vector3(0,-.048f,-.1300095f),new Vector3(.1f, .1f, .1f), Quaternion.Euler(0,0,180f) , shldAtt);
			
			
			// add comm
			USAV_CommAttributes commAtt = new USAV_CommAttributes(40,eExplosionType.MINI_EXPLOSION);
			addComponentToShip(newShip, new Vector3(0, .04636f, -.04484f), new Vector3(.08f, .08f, .08f), Quaternion.Euler(0,0,0), commAtt);
		}
		break;
		
		case eDefaultShipType.DEFAULT_ALIEN_CRUISER:
		// The alien cruiser matches the human cruiser in every mount and value.
		newShip = instantiateShip(pos,orient,eShipType.CRUISER, eShipSide.ALIEN, shipControlType);
		if(newShip!=null)
		{
			// add engine
			USAV_EngineAttributes engAtt=new USAV_EngineAttributes(200,1200000,eExplosionType.SMALL_EXPLOSION);
			addComponentToShip(newShip,new Vector3(-.4688673f,-.1902351f,-2.441006f), new Vector3(1.1f,1.1f,1.1f), Quaternion.identity, engAtt);
			addComponentToShip(newShip,new Vector3(.4688673f,-.1902351f,-2.441006f), new Vector3(1.1f,1.1f,1.1f), Quaternion.identity, engAtt);
			
			// add middle gatling gun
			USAV_GattlingGunAttributes midGunAtt= new USAV_GattlingGunAttributes(200,10f,.3f,eExplosionType.MINI_EXPLOSION,eCompType.GUN_GATTLING_M);
			addComponentToShip(newShip,new Vector3(0, -.1595135f, 2.591129f),new Vector3(4f,4f,1),Quaternion.identity,midGunAtt);
			addComponentToShip(newShip,new Vector3(0, -.3404541f, 2.53894f),new Vector3(4f,4f,1),Quaternion.identity,midGunAtt);
			
			// add front Left Gatling
			
			USAV_GattlingTurretAttributes frontLftGunAtt= new USAV_GattlingTurretAttributes(200,10f,.15f,.05f,new Vector2(-120,20),new Vector2(-150,-20), eExplosionType.MINI_EXPLOSION,eCompType.GUN_GATTLING_T);
			addComponentToShip(newShip,new Vector3(-.6944885f, .187088f, -.4167862f),new Vector3(1,1,1),Quaternion.Euler(0,0,23.05042f),frontLftGunAtt);
			
			// add front Right Gatling
			
			USAV_GattlingTurretAttributes frontRtGunAtt= new USAV_GattlingTurretAttributes(200,10f,.15f,.05f,new Vector2(-120,20),new Vector2(20,150), eExplosionType.MINI_EXPLOSION,eCompType.GUN_GATTLING_T);
			addComponentToShip(newShip,new Vector3( .6944885f, .187088f, -.4167862f),new Vector3(1,1,1),Quaternion.Euler(0,0,-23.05042f),frontRtGunAtt);
			
			// add bottom mid Gatling
			
			USAV_GattlingTurretAttributes botMidGunAtt= new USAV_GattlingTurretAttributes(200,10f,.15f,.05f,new Vector2(-140,-10),new Vector2(-180,180), eExplosionType.MINI_EXPLOSION,eCompType.GUN_GATTLING_T);
			addComponentToShip(newShip,new Vector3(0f, -.5806656f, -1.516159f),new Vector3(1,1,1),Quaternion.Euler(-9.730079f,0,180),botMidGunAtt);
			
			
			// add shield
			USAV_ShieldAttributes shldAtt = new USAV_ShieldAttributes(2000, 8000, .8f, eExplosionType.SMALL_EXPLOSION);
			addComponentToShip(newShip, new Vector3(0,-.268261f,-.06684113f),new Vector3(1f, 1f, 1f), Quaternion.Euler(0,0,180f) , shldAtt);
			
			
			// add comm
			USAV_CommAttributes commAtt = new USAV_CommAttributes(200,eExplosionType.SMALL_EXPLOSION);
			addComponentToShip(newShip, new Vector3(0, .5204773f, -1.887524f), new Vector3(1f, 1f, 1f), Quaternion.Euler(0,0,0), commAtt);
		}
		break;
		
		case eDefaultShipType.DEFAULT_ALIEN_BATTLESHIP:
		// The alien battleship copies the human battleship's layout. The shield values are the
		// only part setting that differs.
		newShip = instantiateShip(pos,orient,eShipType.BATTLESHIP, eShipSide.ALIEN, shipControlType);
		if(newShip!=null)
		{
			
			// add engine
			USAV_EngineAttributes engAtt=new USAV_EngineAttributes(400,6000000,eExplosionType.SMALL_EXPLOSION);
			addComponentToShip(newShip,new Vector3( 2.13934f,-.2676229f,-3.536746f), new Vector3(1f,1f,1f), Quaternion.identity, engAtt);
			addComponentToShip(newShip,new Vector3(-2.13934f,-.2676229f,-3.536746f), new Vector3(1f,1f,1f), Quaternion.identity, engAtt);
			addComponentToShip(newShip,new Vector3( .802001f,-.1535048f,-5.363466f), new Vector3(2f,2f,2f), Quaternion.identity, engAtt);
			addComponentToShip(newShip,new Vector3(-.802001f,-.1535048f,-5.363466f), new Vector3(2f,2f,2f), Quaternion.identity, engAtt);
			
			// add top front gatling
			USAV_GattlingTurretAttributes gunGTFront= new USAV_GattlingTurretAttributes(400,10f,.15f,.05f,new Vector2(-150f,-5f),new Vector2(-10f,180f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_GATTLING_T);
			addComponentToShip(newShip,new Vector3( 1.477131f, .1341782f, 5.534279f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), gunGTFront);
			
			// Add Top Back Gatling
			USAV_GattlingTurretAttributes gunGTBack= new USAV_GattlingTurretAttributes(400,10f,.15f,.05f,new Vector2(-150f,-5f),new Vector2(-180f,10f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_GATTLING_T);
			addComponentToShip(newShip,new Vector3(-1.477131f, .1341782f, 5.534279f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), gunGTBack);
			
			
			// add side Gatling 
			USAV_GattlingTurretAttributes gunGTSide= new USAV_GattlingTurretAttributes(400,10f,.15f,.05f,new Vector2(-170f,0f),new Vector2(0f,180f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_GATTLING_T);
			addComponentToShip(newShip,new Vector3( 1.937809f, .3391914f, -2.049892f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), gunGTSide);
			
			// Add side back Gatling
			USAV_GattlingTurretAttributes gunGTSideBack= new USAV_GattlingTurretAttributes(400,10f,.15f,.05f,new Vector2(-170f,0f),new Vector2(-180f,0f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_GATTLING_T);
			addComponentToShip(newShip,new Vector3(-1.937809f, .3391914f, -2.049892f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), gunGTSideBack);
			
			
			// add bottom mid gatling
			USAV_GattlingTurretAttributes gunGTBotMid= new USAV_GattlingTurretAttributes(400,10f,.15f,.05f,new Vector2(-170f,-10f),new Vector2(-180f,180f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_GATTLING_T);
			addComponentToShip(newShip,new Vector3(0, -.8298531f, 3.783285f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,180f), gunGTBotMid);
			
			// add bottom mid back gatling
			USAV_GattlingTurretAttributes gunGTBotMidBack= new USAV_GattlingTurretAttributes(400,10f,.15f,.05f,new Vector2(-160f,-10f),new Vector2(-180f,180f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_GATTLING_T);
			addComponentToShip(newShip,new Vector3(0, -.8298533f, 1.085526f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,180f), gunGTBotMidBack);
			
			
			// add top front laser
			USAV_LaserTurretAttributes laserTurTopFrt= new USAV_LaserTurretAttributes(400,2f,.05f,new Vector2(-90f,0f),new Vector2(30f,150), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_LASER_T);
			addComponentToShip(newShip, new Vector3(.9370346f, .1819897f, 2.731617f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), laserTurTopFrt);
			
			// add top back laser
			USAV_LaserTurretAttributes laserTurTopBack= new USAV_LaserTurretAttributes(400,2f,.05f,new Vector2(-90f,0f),new Vector2(-150f,-30f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_LASER_T);
			addComponentToShip(newShip, new Vector3(-.9370346f, .1819897f, 2.731617f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), laserTurTopBack);
			
			
			// add right front laser
			USAV_LaserTurretAttributes laserTurRtFrt= new USAV_LaserTurretAttributes(400,2f,.05f,new Vector2(-90f,0f),new Vector2(30f,150), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_LASER_T);
			addComponentToShip(newShip, new Vector3(.9089098f, .1819898f, 1.615779f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), laserTurRtFrt);
			
			// add left front laser
			USAV_LaserTurretAttributes laserTurLftFrt= new USAV_LaserTurretAttributes(400,2f,.05f,new Vector2(-90f,0f),new Vector2(-150f,-30f), eExplosionType.SMALL_EXPLOSION, eCompType.GUN_LASER_T);
			addComponentToShip(newShip, new Vector3(-.9089098f, .1819898f, 1.615779f), new Vector3(1f,1f,1f), Quaternion.Euler(0f,0f,0f), laserTurLftFrt);
			
			// add shield
			USAV_ShieldAttributes shldAtt = new USAV_ShieldAttributes(5000, 20000, .8f, eExplosionType.SMALL_EXPLOSION);
			// These shields are built from (5000, 20000, .8f), while the human battleship uses
			// (1000, 8000, .8f). Both mounts share that one instance.
			addComponentToShip(newShip, new Vector3(0, .5875454f, -1.928042f), new Vector3(2f, 2f, 2f), Quaternion.Euler(0,90f,0f), shldAtt);
			addComponentToShip(newShip, new Vector3(0, -.736472f, 5.331712f), new Vector3(2f, 1f, 2f), Quaternion.Euler(0f,0f,180f), shldAtt);
			
			
			// add comm
			USAV_CommAttributes commAtt = new USAV_CommAttributes(400,eExplosionType.SMALL_EXPLOSION);
			addComponentToShip(newShip, new Vector3(0, 1.042207f, -3.186064f), new Vector3(2.5f, 2.5f, 2.5f), Quaternion.Euler(0,0,0), commAtt);
		}
		break;
	}
		
		// Returns the hull with all parts parented, or null when no hull was built.
		return newShip;
	}
}
