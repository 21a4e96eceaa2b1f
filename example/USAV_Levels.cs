/*
 * Builds a set of template objects once, under Object.prefabMode, so they join no level and their
 * scripts are never awoken. It then registers five level builders, whose order gives the build
 * index, with the main menu at 0. When Application loads a level it calls that builder, which
 * creates the scene's live objects and hands USAV_PrefabFactory the templates. The templates sit
 * outside Application.objects, so loading a level never destroys them. setup must run before any
 * LoadLevel, or there is no level to load.
 */
using UnityEngine;

/// <summary>
/// Does the engine's part of a scene file: blank placeholder prefabs carrying what the scripts look
/// up, and the five levels built out of them, with the fields an inspector would set.
/// </summary>
public static class USAV_Levels
{
	public static readonly string[] names = { "UniSaver_MainMenu", "UniSaver_Dogfight", "UniSaver_Skirmish", "UniSaver_Engagement", "UniSaver_SaveTheUniverse" };
	
	/// <summary>
	/// Guards setup so a second call neither rebuilds the templates nor registers the five levels
	/// again.
	/// </summary>
	static bool ready = false;
	static GameObject comm, engine, shield, gattling_s, laser_s, gattling_m, laser_m, gattling_t, laser_t, playerCamera;
	static GameObject[] ships;
	static GameObject[] fx;
	static GameObject[] explosions;
	
	/// <summary>
	/// Makes the prefabs and registers the levels, main menu first; once a run.
	/// </summary>
	public static void setup()
	{
		if(ready) return;
		ready = true;
		// While this is set, each new GameObject is marked a template and kept out of
		// Application.objects, and AddComponent skips Awake. As a result no template script ever
		// gets Start or Update.
		Object.prefabMode = true;
		
		// The two bullet templates are locals; levels reach them only through the bullet field
		// each gun template gets in makeGun. Every gun sharing a template fires that template's
		// damage (10 or 25), speed 40 and life 2.
		GameObject bullet = makeBullet("bullet", eDamageType.BULLET, 10f);
		GameObject laser = makeBullet("laser", eDamageType.LASER, 25f);
		comm = makePart("comm", "USAV_Comm", 0.5f);
		shield = makePart("shield", "USAV_Shield", 0.5f);
		engine = makePart("engine", "USAV_Engine", 0.5f);
		sound(engine, "engine hum", 4f);
		// The exhaust child sits half a unit behind the engine's origin.
		GameObject exhaust = makeChild("exhaust", engine, new Vector3(0f, 0f, -0.5f));
		exhaust.AddComponent<ParticleEmitter>();
		exhaust.AddComponent<ParticleAnimator>();
		exhaust.AddComponent<Renderer>();
		gattling_s = makeGun("gattling_s", "USAV_GattlingGun", 0.03f, bullet, false);
		gattling_m = makeGun("gattling_m", "USAV_GattlingGun", 0.05f, bullet, false);
		laser_s = makeGun("laser_s", "USAV_LaserGun", 0.03f, laser, false);
		laser_m = makeGun("laser_m", "USAV_LaserGun", 0.05f, laser, false);
		gattling_t = makeGun("gattling_t", "USAV_GattlingTurret", 0.2f, bullet, true);
		laser_t = makeGun("laser_t", "USAV_LaserTurret", 0.2f, laser, true);
		
		// buildLevel reads this array by index, so the order must match the factory fields
		// assigned there. Entries 0 to 3 go to hFighter, hBomber, hCruiser and hBattleship, and 4
		// to 7 to the a-prefixed four in the same order. cameraLocation grows with the radius,
		// e.g. 0.2 up and 1 back for a 0.25 fighter, and 3 up and 12 back for a 3 battleship.
		ships = new GameObject[] {
			makeShip("hFighter", 0.25f, new Vector3(0f, 0.2f, -1f)), makeShip("hBomber", 0.25f, new Vector3(0f, 0.2f, -1f)),
			makeShip("hCruiser", 1.5f, new Vector3(0f, 1.5f, -6f)), makeShip("hBattleship", 3f, new Vector3(0f, 3f, -12f)),
			makeShip("aFighter", 0.25f, new Vector3(0f, 0.2f, -1f)), makeShip("aBomber", 0.25f, new Vector3(0f, 0.2f, -1f)),
			makeShip("aCruiser", 1.5f, new Vector3(0f, 1.5f, -6f)), makeShip("aBattleship", 3f, new Vector3(0f, 3f, -12f)) };
		fx = new GameObject[] { makeFx("shield hit", 0.5f), makeFx("armor hit", 0.5f) };
		explosions = new GameObject[] { makeFx("mini explosion", 1f), makeFx("small explosion", 2f), makeFx("medium explosion", 3f), makeFx("huge explosion", 4f) };
		
		// The orbit turns the whole view; the zoom moves the camera itself along it.
		playerCamera = new GameObject("player camera");
		playerCamera.AddComponent<USAV_CameraOrbit>();
		GameObject view = makeChild("view", playerCamera, Vector3.zero);
		view.AddComponent<Camera>();
		view.AddComponent<AudioSource>();
		view.AddComponent<USAV_CameraZoom>();
		USAV_MovieScript movie = view.AddComponent<USAV_MovieScript>();
		movie.movies = new MovieTexture[] { new MovieTexture("radio chatter", 4f), new MovieTexture("pilot report", 3f) };
		movie.successMovies = new MovieTexture[] { new MovieTexture("target destroyed", 3f) };
		movie.failMovies = new MovieTexture[] { new MovieTexture("we lost one", 3f) };
		movie.period = 20;
		
		// Cleared before any level builder runs, so everything buildLevel creates is live, listed
		// in Application.objects and awoken.
		Object.prefabMode = false;
		// Registration order is the build index: names[0] becomes level 0, which the console loads
		// first. Each lambda captures its own mission type and runs only when that level loads.
		Application.addLevel(names[0], () => buildLevel(eMissionType.MAINMENU));
		Application.addLevel(names[1], () => buildLevel(eMissionType.DOGFIGHT));
		Application.addLevel(names[2], () => buildLevel(eMissionType.SKIRMISH));
		Application.addLevel(names[3], () => buildLevel(eMissionType.ENGAGEMENT));
		Application.addLevel(names[4], () => buildLevel(eMissionType.SAVETHEUNIVERSE));
	}
	
	static GameObject makeChild(string name, GameObject parent, Vector3 localPosition)
	{
		// The parent setter keeps the child's world position, so localPosition is set after
		// parenting to make the given offset exact relative to the parent.
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}
	
	static void sound(GameObject owner, string clip, float length)
	{
		owner.AddComponent<AudioSource>().clip = new AudioClip(clip, length);
	}
	
	/// <summary>
	/// A ship part on layer 8 with a collider, carrying the script of that name.
	/// </summary>
	static GameObject makePart(string name, string script, float radius)
	{
		GameObject part = new GameObject(name);
		part.layer = 8;
		part.AddComponent<Collider>().radius = radius;
		// The script is looked up by type name across the loaded assemblies, so a name that
		// matches no type adds nothing.
		part.AddComponent(script);
		return part;
	}
	
	static GameObject makeBullet(string name, eDamageType damageType, float damage)
	{
		GameObject bullet = new GameObject(name);
		bullet.AddComponent<Rigidbody>().angularDrag = 0f;
		bullet.AddComponent<Collider>().radius = 0.02f;
		USAV_BulletController controller = bullet.AddComponent<USAV_BulletController>();
		controller.damageType = damageType;
		controller.bulletDamage = damage;
		controller.bulletSpeed = 40f;
		controller.lifeTime = 2f;
		return bullet;
	}
	
	static GameObject makeGun(string name, string script, float radius, GameObject bullet, bool turret)
	{
		GameObject gun = makePart(name, script, radius);
		sound(gun, name + " shot", 0.2f);
		((USAV_Weapon)gun.GetComponent(script)).bullet = bullet;
		GameObject barrel = gun;
		// A turret's muzzle hangs under gun_pivot (0.1 up) and gun_barrel (0.1 forward), then 0.05
		// further forward, ending at (0, 0.1, 0.15) from the gun's origin. A fixed gun's muzzle
		// sits directly on the gun at (0, 0, 0.05).
		if(turret)
		{
			barrel = makeChild("gun_barrel", makeChild("gun_pivot", gun, new Vector3(0f, 0.1f, 0f)), new Vector3(0f, 0f, 0.1f));
		}
		GameObject muzzle = makeChild("muzzle", barrel, new Vector3(0f, 0f, 0.05f));
		muzzle.AddComponent<USAV_MuzzleController>();
		// The flash renderer and light start switched off; the screen counts a muzzle flash as lit
		// by whether its renderer is enabled.
		muzzle.AddComponent<Renderer>().enabled = false;
		muzzle.AddComponent<Light>().enabled = false;
		return gun;
	}
	
	static GameObject makeShip(string name, float radius, Vector3 cameraLocation)
	{
		GameObject ship = new GameObject(name);
		ship.layer = 8;
		ship.AddComponent<Rigidbody>();
		ship.AddComponent<Collider>().radius = radius;
		ship.AddComponent<USAV_Ship>().cameraLocation = cameraLocation;
		// The wing light sits one radius out on the ship's right, e.g. 1.5 for a cruiser.
		GameObject wingLight = makeChild("wing light", ship, new Vector3(radius, 0f, 0f));
		wingLight.AddComponent<Light>();
		wingLight.AddComponent<USAV_WingLight>().duration = 0.5f;
		return ship;
	}
	
	static GameObject makeFx(string name, float duration)
	{
		GameObject effect = new GameObject(name);
		effect.AddComponent<USAV_Fx>().duration = duration;
		return effect;
	}
	
	/// <summary>
	/// The main menu, or a mission: factory and game manager, the HUD in a mission, the music and
	/// the planet.
	/// </summary>
	static void buildLevel(eMissionType missionType)
	{
		// Before this runs, Application.load has destroyed the previous level's root objects that
		// were not marked kept, so each level builds a fresh factory.
		GameObject game = new GameObject("game");
		USAV_PrefabFactory factory = game.AddComponent<USAV_PrefabFactory>();
		factory.comm = comm;
		factory.engine = engine;
		factory.shield = shield;
		factory.gattling_s = gattling_s;
		factory.laser_s = laser_s;
		factory.gattling_m = gattling_m;
		factory.laser_m = laser_m;
		factory.gattling_t = gattling_t;
		factory.laser_t = laser_t;
		factory.hFighter = ships[0];
		factory.hBomber = ships[1];
		factory.hCruiser = ships[2];
		factory.hBattleship = ships[3];
		factory.aFighter = ships[4];
		factory.aBomber = ships[5];
		factory.aCruiser = ships[6];
		factory.aBattleship = ships[7];
		factory.fx = fx;
		factory.explosions = explosions;
		factory.playerCamera = playerCamera;
		// Application.load queues the Awake of every script added here and runs them only after
		// this builder returns, so the fields set above are in place before any Awake sees them.
		game.AddComponent<USAV_GameManager>().missionType = missionType;
		
		// Only the main menu gets the config manager, the menu script and a bare camera. A mission
		// gets the HUD instead, with each icon and label on its own child of hud.
		if(missionType == eMissionType.MAINMENU)
		{
			new GameObject("config").AddComponent<USAV_GameConfigManager>();
			new GameObject("menu").AddComponent<USAV_MainMenuScript>();
			new GameObject("camera").AddComponent<Camera>();
		}
		else
		{
			GameObject hud = new GameObject("hud");
			hud.AddComponent<USAV_GUI>();
			// AddComponent returns the GUITexture, so .gameObject puts the script on that same
			// child.
			makeChild("health icon", hud, Vector3.zero).AddComponent<GUITexture>().gameObject.AddComponent<USAV_HealthIconScript>();
			makeChild("health label", hud, Vector3.zero).AddComponent<GUIText>().gameObject.AddComponent<USAV_HealthLabelScript>();
			makeChild("shield icon", hud, Vector3.zero).AddComponent<GUITexture>().gameObject.AddComponent<USAV_ShieldIconScript>();
			makeChild("shield label", hud, Vector3.zero).AddComponent<GUIText>().gameObject.AddComponent<USAV_ShieldLabelScript>();
			makeChild("speed icon", hud, Vector3.zero).AddComponent<GUITexture>().gameObject.AddComponent<USAV_SpeedIconScript>();
			makeChild("speed label", hud, Vector3.zero).AddComponent<GUIText>().gameObject.AddComponent<USAV_SpeedLabelScript>();
		}
		
		GameObject jukebox = new GameObject("jukebox");
		jukebox.AddComponent<AudioSource>();
		// Three placeholder clips of 40, 35 and 30 seconds; a source reports playing only until
		// its clip's length has passed, unless it loops.
		jukebox.AddComponent<USAV_Jukebox>().clips = new AudioClip[] { new AudioClip("Theme", 40f), new AudioClip("Deep Space", 35f), new AudioClip("Last Stand", 30f) };
		
		GameObject planet = new GameObject("planet");
		// The planet sits 200 below and 400 ahead of the world origin; screen prints its rotation
		// and its clouds' _CloudsAnim value.
		planet.transform.position = new Vector3(0f, -200f, 400f);
		planet.AddComponent<USAV_CelestialMotion>();
		GameObject clouds = makeChild("clouds", planet, Vector3.zero);
		clouds.AddComponent<Renderer>();
		clouds.AddComponent<USAV_CloudsUVAnimation>().cloudAnimationSpeed = 0.05f;
	}
}
