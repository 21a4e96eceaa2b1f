/*
 * Runs the stub engine from a terminal. Main calls start, which builds the levels and loads the
 * main menu. It then passes each input line to exec and prints the reply until input ends or the
 * game quits. exec reads the first word as a command: frames and click advance the game, while
 * press, release and axis only change input state that later frames read. screen prints a text
 * snapshot of the live objects. exec assumes start has run, because before that no level is loaded
 * and GUI.drawn is empty.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The player's side of the engine: typed commands, one a line, and a plain text picture of the
/// screen in place of the renderer.
/// </summary>
public static class USAV_Console
{
	public static void Main()
	{
		start();
		Console.WriteLine("Main menu. Commands: frames N, click LABEL, press NAME, release NAME, axis NAME V, screen, quit");
		string line;
		// hasQuit is checked before reading, so after a quit command the loop stops without
		// waiting for another line.
		while(!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			Console.Write(exec(line));
		}
	}
	
	/// <summary>
	/// Builds the prefabs and levels, loads level 0 and runs its first frame.
	/// </summary>
	public static void start()
	{
		USAV_Levels.setup();
		Application.hasQuit = false;
		Time.timeScale = 1f;
		Application.LoadLevel(0);
		Application.runFrame();
		// LoadLevel only marks level 0 pending, and the first frame builds it at its end. The
		// second frame runs the new scripts' Start and first OnGUI, so GUI.drawn holds the menu's
		// buttons before the first command.
		Application.runFrame();
	}
	
	public static string exec(string line)
	{
		// A count of two keeps everything after the first word as one argument with its spaces,
		// e.g. "axis Mouse X 0.5" gives "axis" and "Mouse X 0.5". A blank line gives no words and
		// so gets the unknown command reply.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		int n;
		float v;
		switch(words.Length > 0 ? words[0] : "")
		{
		case "frames":
			// A missing or non-numeric count breaks out to the unknown command reply. Zero or a
			// negative count runs no frame, and the loop stops early once a frame quits the game.
			if(!int.TryParse(arg, out n)) break;
			for(int i = 0; i < n && !Application.hasQuit; i++) Application.runFrame();
			return ended();
		case "click":
			// Only a label drawn by the last frame can be clicked. The click lasts exactly one
			// frame: GUI.Button answers true for that label during OnGUI, and runFrame clears it
			// afterwards.
			if(!GUI.drawn.Contains("button: " + arg)) return "no button '" + arg + "' on the screen\n";
			GUI.click = arg;
			Application.runFrame();
			return ended();
		case "press":
			Input.press(arg);
			return "";
		case "release":
			Input.release(arg);
			return "";
		case "axis":
			// The value is taken after the last space, so the axis name may itself hold spaces,
			// e.g. "Mouse X -0.5" sets axis "Mouse X" to -0.5. The invariant culture makes '.' the
			// decimal point.
			int space = arg.LastIndexOf(' ');
			if(space < 0 || !float.TryParse(arg.Substring(space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out v)) break;
			Input.setAxis(arg.Substring(0, space), v);
			return "";
		case "screen":
			return screen();
		case "quit":
			Application.Quit();
			return ended();
		}
		return "unknown command: " + line.Trim() + "\n";
	}
	
	static string ended()
	{
		return Application.hasQuit ? "the game has ended\n" : "";
	}
	
	/// <summary>
	/// What the screen shows now: the level, the last frame's GUI, the HUD, the music, the view, the
	/// player's sounds, the lights and the planet, then the ships (the player's marked *) and the
	/// bullets and effects in flight.
	/// </summary>
	public static string screen()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine("level: " + Application.loadedLevelName);
		foreach(string drawn in GUI.drawn) s.AppendLine(drawn);
		foreach(GUIText text in UnityEngine.Object.FindObjectsOfType<GUIText>())
		{
			s.AppendLine(text.gameObject.name + ": " + text.text.Trim() + " " + text.material.color);
		}
		foreach(GUITexture icon in UnityEngine.Object.FindObjectsOfType<GUITexture>())
		{
			s.AppendLine(icon.gameObject.name + ": " + icon.color);
		}
		foreach(USAV_Jukebox jukebox in UnityEngine.Object.FindObjectsOfType<USAV_Jukebox>())
		{
			if(jukebox.audio.isPlaying) s.AppendLine("music: " + jukebox.audio.clip.name);
		}
		if(Camera.main != null)
		{
			Transform view = Camera.main.transform;
			s.AppendLine("view: at " + view.position + " looking " + view.forward + " up " + view.up);
		}
		foreach(USAV_PlayerController player in UnityEngine.Object.FindObjectsOfType<USAV_PlayerController>())
		{
			// The first playing source adds a leading space and each later one adds ", ", giving
			// e.g. "sounds: engine hum volume 1.00 pitch 1.00".
			string sounds = "";
			foreach(AudioSource sound in player.gameObject.GetComponentsInChildren<AudioSource>())
			{
				if(sound.isPlaying) sounds += string.Format(CultureInfo.InvariantCulture, "{0}{1} volume {2:0.00} pitch {3:0.00}", sounds == "" ? " " : ", ", sound.clip.name, sound.volume, sound.pitch);
			}
			s.AppendLine("sounds:" + sounds);
		}
		USAV_WingLight[] wingLights = UnityEngine.Object.FindObjectsOfType<USAV_WingLight>();
		if(wingLights.Length > 0)
		{
			int lit = 0, flashes = 0;
			foreach(USAV_WingLight wingLight in wingLights) if(wingLight.light.enabled) lit++;
			// Muzzle flashes are counted only inside this branch, so a level without wing lights
			// prints no lights line at all.
			foreach(USAV_MuzzleController muzzle in UnityEngine.Object.FindObjectsOfType<USAV_MuzzleController>()) if(muzzle.renderer.enabled) flashes++;
			s.AppendLine("lights: " + lit + " of " + wingLights.Length + " wing lights lit, " + flashes + " muzzle flashes lit");
		}
		foreach(USAV_CelestialMotion planet in UnityEngine.Object.FindObjectsOfType<USAV_CelestialMotion>())
		{
			s.Append("planet: turned " + planet.transform.rotation.eulerAngles);
			foreach(USAV_CloudsUVAnimation clouds in planet.gameObject.GetComponentsInChildren<USAV_CloudsUVAnimation>())
			{
				float phase;
				// If a clouds material never had _CloudsAnim set, phase stays 0 and prints as
				// 0.000.
				clouds.renderer.material.floats.TryGetValue("_CloudsAnim", out phase);
				s.AppendFormat(CultureInfo.InvariantCulture, ", clouds at {0:0.000}", phase);
			}
			s.AppendLine();
		}
		foreach(USAV_Ship ship in UnityEngine.Object.FindObjectsOfType<USAV_Ship>())
		{
			float shield = 0f;
			// The shield figure sums shp_c over every active USAV_Shield on the ship and its
			// children.
			foreach(USAV_Shield part in ship.gameObject.GetComponentsInChildren<USAV_Shield>()) shield += part.shp_c;
			s.AppendLine(string.Format("{0}{1} {2} hp {3:0} shield {4:0} at {5}", ship.GetComponent<USAV_PlayerController>() != null ? "* " : "  ",
				ship.shipSide, ship.shipType, ship.hp, shield, ship.transform.position));
		}
		s.AppendLine("bullets: " + UnityEngine.Object.FindObjectsOfType<USAV_BulletController>().Length + ", effects: " + UnityEngine.Object.FindObjectsOfType<USAV_Fx>().Length);
		return s.ToString();
	}
}
