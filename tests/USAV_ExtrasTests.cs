/*
 * Plays the pause menu, freelook camera, corner movies, music and scenery animation through
 * console commands, each test from a fresh game or new mission, checking time scale, positions,
 * camera angles, drawn GUI lines and sounds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static USAV_Play;

public class USAV_ExtrasTests
{
	[Fact]
	public void exitPausesTheBattleUntilExitAgainOrResumeAndItsMenuLeadsOut()
	{
		mission("Dog Fight", "Fighter");
		// Throttle is set before pausing so the frozen position proves time has stopped, not that
		// the ship was idle.
		run("axis Throttle 1", "press Exit", "frames 1");
		Assert.Equal(new[] { "box: Game Paused", "button: Resume Game", "button: Main Menu", "button: Exit Game" }, GUI.drawn);
		Assert.Equal(0f, Time.timeScale);
		Vector3 held = player().transform.position;
		run("frames 20");
		Assert.Equal(held, player().transform.position);
		
		// Exit is released and pressed anew for each toggle; a second press unpauses and clears
		// the menu.
		run("release Exit", "frames 1", "press Exit", "frames 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(GUI.drawn);
		run("release Exit", "frames 1", "press Exit", "frames 1", "click Resume Game", "frames 5");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotEqual(held, player().transform.position);
		
		USAV_GameConfigManager config = USAV_GameConfigManager.instance;
		run("release Exit", "frames 1", "press Exit", "frames 1", "click Main Menu");
		Assert.Equal("UniSaver_MainMenu", Application.loadedLevelName);
		// Leaving for the main menu destroys this mission's config manager, another takes its
		// place, and time runs again.
		Assert.True(config == null);
		Assert.True(USAV_GameConfigManager.instance != null);
		Assert.Equal(1f, Time.timeScale);
		
		mission("Skirmish", "Bomber");
		Assert.Equal("the game has ended\n", run("press Exit", "frames 1", "click Exit Game"));
	}
	
	[Fact]
	public void freelookTurnsAndZoomsThePlayersViewWithinItsLimitsAndLettingGoPutsItBack()
	{
		mission("Dog Fight", "Fighter");
		Transform view = Camera.main.transform, orbit = view.parent;
		// Mouse Y 100 held ten frames ends at 300, that is -60 degrees, and Zoom -100 at -5: the
		// limits of the view.
		run("press Freelook", "axis Mouse X 10", "axis Mouse Y 100", "axis Zoom -100", "frames 10");
		Assert.Equal(50f, orbit.localEulerAngles.y, 2);
		Assert.Equal(300f, orbit.localEulerAngles.x, 2);
		Assert.Equal(-5f, view.localPosition.z, 3);
		// Letting go puts orbit angles and camera offset back to zero within one frame.
		run("release Freelook", "frames 1");
		Assert.Equal(Vector3.zero, orbit.localEulerAngles);
		Assert.Equal(Vector3.zero, view.localPosition);
	}
	
	[Fact]
	public void theCornerPlaysOneMovieAtATimeForKillsLossesAndNowAndThen()
	{
		mission("Dog Fight", "Fighter");
		hit(ships(eShipSide.ALIEN)[0], 1e6f);
		run("frames 1");
		Assert.Contains("movie: target destroyed", GUI.drawn);
		Assert.True(Camera.main.audio.isPlaying);
		hit(ships(eShipSide.HUMAN).First(s => s != player()), 1e6f);
		run("frames 1");
		// A loss while the kill movie plays does not replace it; once the corner is clear and
		// silent, the next loss shows its own movie.
		Assert.DoesNotContain("movie: we lost one", GUI.drawn);
		run("frames 150");
		Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("movie"));
		Assert.False(Camera.main.audio.isPlaying);
		hit(ships(eShipSide.HUMAN).First(s => s != player()), 1e6f);
		run("frames 1");
		Assert.Contains("movie: we lost one", GUI.drawn);
		
		int frames = 0;
		while(frames++ < 5000 && !GUI.drawn.Contains("movie: radio chatter") && !GUI.drawn.Contains("movie: pilot report")) run("frames 1");
		// With no event, chatter or a pilot report appears after more than 1000 and fewer than
		// 5000 frames.
		Assert.True(frames > 1000 && frames < 5000);
	}
	
	[Fact]
	public void theJukeboxPlaysItsClipsInTurnThenStartsOver()
	{
		fresh();
		List<string> played = new List<string>();
		for(int i = 0; i < 6000; i++)
		{
			string clip = UnityEngine.Object.FindObjectsOfType<USAV_Jukebox>()[0].audio.clip.name;
			if(played.LastOrDefault() != clip) played.Add(clip);
			run("frames 1");
		}
		// Over 6000 frames the three clips play in order and the first comes round again.
		Assert.Equal(new[] { "Theme", "Deep Space", "Last Stand", "Theme" }, played);
	}
	
	[Fact]
	public void thePlanetTurnsTheCloudsFlowAndWrapAndWingLightsBlink()
	{
		fresh();
		Transform planet = UnityEngine.Object.FindObjectsOfType<USAV_CelestialMotion>()[0].transform;
		Material clouds = UnityEngine.Object.FindObjectsOfType<USAV_CloudsUVAnimation>()[0].renderer.material;
		Light wing = UnityEngine.Object.FindObjectsOfType<USAV_WingLight>()[0].light;
		Quaternion turned = planet.rotation;
		float flow = clouds.floats["_CloudsAnim"];
		int wraps = 0, blinks = 0;
		bool lit = wing.enabled;
		for(int i = 0; i < 1100; i++)
		{
			run("frames 1");
			float now = clouds.floats["_CloudsAnim"];
			if(now < flow) wraps++;
			flow = now;
			if(wing.enabled != lit) blinks++;
			lit = wing.enabled;
		}
		Assert.NotEqual(turned, planet.rotation);
		// In 1100 frames the clouds' offset wraps back exactly once and the wing light changes
		// state 40 to 46 times.
		Assert.Equal(1, wraps);
		Assert.InRange(blinks, 40, 46);
	}
}
