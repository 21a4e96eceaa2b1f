/*
 * Checks the main menu's buttons and music, its mission and ship columns, and that each ship
 * button loads its mission with the player flying that ship at full shield and health.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static USAV_Play;

public class USAV_MenuTests
{
	[Fact]
	public void theGameStartsAtTheMainMenuWithOneShipAndMusic()
	{
		fresh();
		string screen = run("screen");
		Assert.Contains("level: UniSaver_MainMenu", screen);
		Assert.Equal(new[] { "button: Play", "button: Exit Game" }, GUI.drawn);
		Assert.Contains("music: Theme", screen);
		Assert.Equal(eShipType.BATTLESHIP, ships(eShipSide.HUMAN).Single().shipType);
		Assert.Empty(ships(eShipSide.ALIEN));
	}
	
	[Fact]
	public void eachMissionOffersItsShipsAndPlayHidesBothColumns()
	{
		fresh();
		run("click Play");
		string[] missions = { "Dog Fight", "Skirmish", "Engagement", "Save The Universe" };
		// Substring(8) drops the 8-character "button: " prefix, so "button: Dog Fight" becomes
		// "Dog Fight".
		Assert.Equal(missions, GUI.drawn.Where(d => missions.Contains(d.Substring(8))).Select(d => d.Substring(8)));
		string[] all = { "Battleship", "Cruiser", "Bomber", "Fighter" };
		for(int i = 0; i < missions.Length; i++)
		{
			run("click " + missions[i]);
			// Missions offer ships from the small end: Dog Fight skips 2, leaving Bomber and
			// Fighter; Skirmish skips 1; Engagement and Save The Universe offer all four.
			Assert.Equal(all.Skip(i < 2 ? 2 - i : 0), GUI.drawn.Where(d => all.Contains(d.Substring(8))).Select(d => d.Substring(8)));
		}
		run("click Dog Fight");
		// Clicking the open mission again hides the ship column, so Cruiser can no longer be
		// clicked.
		Assert.Equal("no button 'Cruiser' on the screen\n", run("click Cruiser"));
		Assert.Equal("UniSaver_MainMenu", Application.loadedLevelName);
		run("click Play");
		Assert.Equal(new[] { "button: Play", "button: Exit Game" }, GUI.drawn);
	}
	
	[Fact]
	public void aShipButtonLoadsItsMissionWithThePlayerInThatShip()
	{
		string[] missions = { "Dog Fight", "Skirmish", "Engagement", "Save The Universe" };
		string[] picks = { "Bomber", "Cruiser", "Battleship", "Fighter" };
		// Ships on each side at the start of each mission.
		int[] counts = { 9, 21, 15, 30 };
		for(int i = 0; i < missions.Length; i++)
		{
			mission(missions[i], picks[i]);
			Assert.Equal(USAV_Levels.names[i + 1], Application.loadedLevelName);
			Assert.Equal(counts[i], ships(eShipSide.HUMAN).Count);
			Assert.Equal(counts[i], ships(eShipSide.ALIEN).Count);
			Assert.Equal(picks[i].ToUpper(), player().shipType.ToString());
			Assert.Equal(eShipSide.HUMAN, player().shipSide);
			// The camera hangs under an orbit object that hangs under the player's ship.
			Assert.Same(player().transform, Camera.main.transform.parent.parent);
			string screen = run("screen");
			Assert.Contains("shield label: 100 ", screen);
			Assert.Contains("health label: 100 ", screen);
			Assert.Contains("speed label: 0 ", screen);
		}
	}
	
	[Fact]
	public void exitGameOnTheMainMenuEndsTheProgram()
	{
		fresh();
		Assert.Equal("the game has ended\n", run("click Exit Game"));
		Assert.True(Application.hasQuit);
	}
}
