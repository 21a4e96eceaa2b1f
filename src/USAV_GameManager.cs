/*
 * Builds a mission's two fleets when the scene starts, then acts as the shared place where ships
 * look up targets and report deaths. Awake picks a layout from missionType. The load methods nest
 * battle groups, wings and squadrons, ask USAV_PrefabFactory for each ship, and append it to the
 * human or alien list. addShipTracks then counts every ship as alive and files its track by side
 * and type. fetchTarget searches the opposing side's lists in an order set by the asking ship's
 * type, and killShip counts deaths down and reports the winner to USAV_GUI.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class USAV_GameManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake so other scripts can call fetchTarget and killShip without holding a reference.
	/// </summary>
	public static USAV_GameManager instance;

	private USAV_PrefabFactory factory;
	private USAV_MovieScript movieScript;
	/// <summary>
	/// Only addShipTracks raises these counts and only killShip lowers them. The game ends when one
	/// reaches exactly zero.
	/// </summary>
	public int numAliveHumanShips = 0;
	public int numAliveAlienShips = 0;
	/// <summary>
	/// Only killShip reads this, to decide whether a wiped-out side means a win for the player.
	/// </summary>
	public eShipSide playerSide; 
	public eMissionType missionType;
	/// <summary>
	/// These lists hold the GameObjects created by the load methods for each side. addShipTracks
	/// reads them once to fill the track lists below.
	/// </summary>
	List<GameObject> human_ships;
	List<GameObject> alien_ships;
	/// <summary>
	/// The track lists are split by side (a_ alien, h_ human) and by ship type. Entries are never
	/// removed, so getBestMatch has to skip the ones that are gone.
	/// </summary>
	List<USAV_Track> a_fighters = new List<USAV_Track>();
	List<USAV_Track> h_fighters = new List<USAV_Track>(); 
	List<USAV_Track> a_bombers = new List<USAV_Track>();
	List<USAV_Track> h_bombers = new List<USAV_Track>();
	List<USAV_Track> a_cruisers = new List<USAV_Track>();
	List<USAV_Track> h_cruisers = new List<USAV_Track>();
	List<USAV_Track> a_battleships = new List<USAV_Track>();
	List<USAV_Track> h_battleships = new List<USAV_Track>();
	
	/// <summary>
	/// movieScript is looked up here rather than in Awake, so it is still null while the mission
	/// loads. killShip checks it for null before use.
	/// </summary>
	void Start() {
		movieScript = Camera.main.GetComponent<USAV_MovieScript>();	
	}

	/// <summary>
	/// The mission is built entirely in Awake, so the track lists are complete before any Start
	/// method in the scene runs.
	/// </summary>
	private void Awake()
	{
		factory = gameObject.GetComponent<USAV_PrefabFactory>();
		human_ships = new List<GameObject>();
		alien_ships = new List<GameObject>();
		instance = this;
		numAliveHumanShips = 0;
		numAliveAlienShips = 0;
		
		// A fixed seed makes the random picks in getBestMatch follow the same sequence on every
		// run.
		UnityEngine.Random.seed = 0;
		// Every mission except MAINMENU reads USAV_GameConfigManager.instance, so that object must
		// already exist when this runs.
		switch(missionType){
			case eMissionType.MAINMENU:
				loadMissionMainMenu();
				break;
			case eMissionType.DOGFIGHT:
				loadMissionDogFight();
				break;
			case eMissionType.SKIRMISH:
				loadMissionSkirmish();
				break;
			case eMissionType.ENGAGEMENT:
				loadMissionEngagement();
				break;
			case eMissionType.SAVETHEUNIVERSE:
				loadMissionSaveTheUniverse();
				break;
		}
	}
	/// <summary>
	/// Spawns three ships: a bomber at position, and two fighters one unit behind it, one offset
	/// right and up, the other left and down, along the orientation's own axes. At most one ship is
	/// player-controlled: the bomber if shipType is BOMBER, the first fighter if it is FIGHTER, and
	/// none for other types.
	/// </summary>
	private void loadSquadron(Vector3 position, Quaternion orientation, eShipSide side, 
		eShipControlType type = eShipControlType.AI, eShipType shipType = eShipType.FIGHTER) {
		Vector3 forward = orientation*Vector3.forward;
		Vector3 right = orientation*Vector3.right;
		Vector3 up = orientation*Vector3.up; 
		// assigned stops a second ship from taking the player role once one has it.
		bool assigned = false;
		if (side == eShipSide.ALIEN){
			if(type == eShipControlType.PLAYER && shipType == eShipType.BOMBER){
				alien_ships.Add(factory.instantiateDefaultShip (position, orientation, eDefaultShipType.DEFAULT_ALIEN_BOMBER, eShipControlType.PLAYER));
				assigned = true; 
			} 
			else {
				alien_ships.Add(factory.instantiateDefaultShip (position, orientation, eDefaultShipType.DEFAULT_ALIEN_BOMBER, eShipControlType.AI));
			}
			if(type == eShipControlType.PLAYER && shipType == eShipType.FIGHTER && !assigned){
				alien_ships.Add(factory.instantiateDefaultShip (position-forward+right+up, orientation, eDefaultShipType.DEFAULT_ALIEN_FIGHTER, eShipControlType.PLAYER));
				assigned = true;
			} 
			else {
				alien_ships.Add(factory.instantiateDefaultShip (position-forward+right+up, orientation, eDefaultShipType.DEFAULT_ALIEN_FIGHTER, eShipControlType.AI));
			}
			alien_ships.Add(factory.instantiateDefaultShip (position-forward-right-up, orientation, eDefaultShipType.DEFAULT_ALIEN_FIGHTER, eShipControlType.AI));
		} 
		else {
			if(type == eShipControlType.PLAYER && shipType == eShipType.BOMBER){
				assigned = true; 
				human_ships.Add(factory.instantiateDefaultShip (position, orientation, eDefaultShipType.DEFAULT_HUMAN_BOMBER, eShipControlType.PLAYER));
			} 
			else {
				human_ships.Add(factory.instantiateDefaultShip (position, orientation, eDefaultShipType.DEFAULT_HUMAN_BOMBER, eShipControlType.AI));
			}
			if(type == eShipControlType.PLAYER && shipType == eShipType.FIGHTER && !assigned){
				human_ships.Add(factory.instantiateDefaultShip (position-forward+right+up, orientation, eDefaultShipType.DEFAULT_HUMAN_FIGHTER, eShipControlType.PLAYER));
				assigned = true;
			} 
			else {
				human_ships.Add(factory.instantiateDefaultShip (position-forward+right+up, orientation, eDefaultShipType.DEFAULT_HUMAN_FIGHTER, eShipControlType.AI));
			}
			human_ships.Add(factory.instantiateDefaultShip (position-forward-right-up, orientation, eDefaultShipType.DEFAULT_HUMAN_FIGHTER, eShipControlType.AI));
		}
	}
	/// <summary>
	/// Spawns a cruiser at position plus two squadrons 5 units ahead of it, one 5 left and 2 down,
	/// the other 5 right and 2 up, seven ships in all. With identity orientation and position at
	/// the origin, the squadrons sit at (-5,-2,5) and (5,2,5).
	/// </summary>
	private void loadWing(Vector3 position, Quaternion orientation, eShipSide side, 
		eShipControlType type = eShipControlType.AI, eShipType shipType = eShipType.FIGHTER) {
		Vector3 forward = orientation*Vector3.forward;
		Vector3 right = orientation*Vector3.right;
		Vector3 up = orientation*Vector3.up; 
		bool assigned = false;
		if (side == eShipSide.ALIEN){
			if(type == eShipControlType.PLAYER && shipType == eShipType.CRUISER){
				assigned = true; 
				alien_ships.Add(factory.instantiateDefaultShip (position, orientation, eDefaultShipType.DEFAULT_ALIEN_CRUISER, eShipControlType.PLAYER));
			} 
			else {
				alien_ships.Add(factory.instantiateDefaultShip (position, orientation, eDefaultShipType.DEFAULT_ALIEN_CRUISER, eShipControlType.AI));
			}
		}
		else {
			if(type == eShipControlType.PLAYER && shipType == eShipType.CRUISER){
				assigned = true;
				human_ships.Add(factory.instantiateDefaultShip (position, orientation, eDefaultShipType.DEFAULT_HUMAN_CRUISER, eShipControlType.PLAYER));
			} 
			else {
				human_ships.Add(factory.instantiateDefaultShip (position, orientation, eDefaultShipType.DEFAULT_HUMAN_CRUISER, eShipControlType.AI));
			}
		}
		// If the cruiser did not take the player role, the request passes to the left squadron,
		// which may hand it to its bomber or fighter. The right squadron is always AI.
		if(type == eShipControlType.PLAYER && !assigned){
			loadSquadron (position+(5*forward)-(5*right)-(2*up), orientation, side, eShipControlType.PLAYER, shipType);
		} 
		else {
			loadSquadron (position+(5*forward)-(5*right)-(2*up), orientation, side);
		}
		loadSquadron (position+(5*forward)+(5*right)+(2*up), orientation, side); 
	}
	/// <summary>
	/// Same pattern one level up: a battleship at position and two wings 10 ahead, 10 to either
	/// side and 4 up or down, fifteen ships in all. If the battleship does not take the player
	/// role, it passes to the left wing.
	/// </summary>
	private void loadBattleGroup(Vector3 position, Quaternion orientation, eShipSide side, 
		eShipControlType type = eShipControlType.AI, eShipType shipType = eShipType.FIGHTER){
		Vector3 forward = orientation*Vector3.forward;
		Vector3 right = orientation*Vector3.right;
		Vector3 up = orientation*Vector3.up; 
		bool assigned = false;
		if (side == eShipSide.ALIEN){
			if(type == eShipControlType.PLAYER && shipType == eShipType.BATTLESHIP){
				assigned = true;
				alien_ships.Add(factory.instantiateDefaultShip (position, orientation, eDefaultShipType.DEFAULT_ALIEN_BATTLESHIP, eShipControlType.PLAYER));
			} 
			else {
				alien_ships.Add(factory.instantiateDefaultShip (position, orientation, eDefaultShipType.DEFAULT_ALIEN_BATTLESHIP, eShipControlType.AI));
			}
		} else {
			if(type == eShipControlType.PLAYER && shipType == eShipType.BATTLESHIP){
				assigned = true;
				human_ships.Add(factory.instantiateDefaultShip (position, orientation, eDefaultShipType.DEFAULT_HUMAN_BATTLESHIP, eShipControlType.PLAYER));
			} 
			else {
				human_ships.Add(factory.instantiateDefaultShip (position, orientation, eDefaultShipType.DEFAULT_HUMAN_BATTLESHIP, eShipControlType.AI));
			}
		}
		if(type == eShipControlType.PLAYER && !assigned){
			loadWing (position+(10*forward)-(10*right)-(4*up), orientation, side, eShipControlType.PLAYER, shipType);
		} 
		else {
			loadWing (position+(10*forward)-(10*right)-(4*up), orientation, side);
		}
		loadWing (position+(10*forward)+(10*right)+(4*up), orientation, side); 
		
	}
	/// <summary>
	/// A single AI battleship. addShipTracks is not called here, so the alive counts stay zero and
	/// the track lists stay empty.
	/// </summary>
	private void loadMissionMainMenu(){
		human_ships.Add(factory.instantiateDefaultShip (new Vector3 (2.5f, -1.2f, -2.0f), Quaternion.Euler(358.25f, 355.9f, 353.7f), eDefaultShipType.DEFAULT_HUMAN_BATTLESHIP, eShipControlType.AI));
	}
	/// <summary>
	/// Three squadrons per side, nine ships each. The alien squadrons are turned 180 degrees to
	/// face the human ones.
	/// </summary>
	private void loadMissionDogFight(){
		
		// Player Squadron
		loadSquadron (new Vector3 (0.0f, 0.0f, -50.0f), Quaternion.identity, eShipSide.HUMAN, eShipControlType.PLAYER, USAV_GameConfigManager.instance.playerShipType);
		loadSquadron (new Vector3 (5.0f, 0.0f, -45.0f), Quaternion.identity, eShipSide.HUMAN);
		loadSquadron (new Vector3 (-5.0f, 0.0f, -45.0f), Quaternion.identity, eShipSide.HUMAN);
		
		// Enemy
		loadSquadron (new Vector3 (0.0f, 0.0f, 50.0f), Quaternion.Euler(0.0f, 180.0f, 0.0f), eShipSide.ALIEN);
		loadSquadron (new Vector3 (5.0f, 0.0f, 45.0f), Quaternion.Euler(0.0f, 180.0f, 0.0f), eShipSide.ALIEN);
		loadSquadron (new Vector3 (-5.0f, 0.0f, 45.0f), Quaternion.Euler(0.0f, 180.0f, 0.0f), eShipSide.ALIEN);
		addShipTracks();
	}
	/// <summary>
	/// Three wings per side, 21 ships each. Only the lead human wing carries the player.
	/// </summary>
	private void loadMissionSkirmish(){
		// Player Side
		// Player Wing Lead
		loadWing (new Vector3 (0.0f, 0.0f, -50.0f), Quaternion.Euler(0.0f, 90.0f, 10.0f), eShipSide.HUMAN, eShipControlType.PLAYER, USAV_GameConfigManager.instance.playerShipType);
		// Player Wing
		loadWing (new Vector3 (15.0f, 5.0f, -35.0f), Quaternion.Euler(0.0f, 90.0f, 10.0f), eShipSide.HUMAN, eShipControlType.AI, eShipType.FIGHTER);
		loadWing (new Vector3 (-15.0f, -5.0f, -35.0f), Quaternion.Euler(0.0f, 90.0f, 10.0f), eShipSide.HUMAN, eShipControlType.AI, eShipType.FIGHTER);
		
		// Alien Force
		loadWing (new Vector3 (0.0f, 0.0f, 50.0f), Quaternion.Euler(0.0f, -90.0f, 10.0f), eShipSide.ALIEN, eShipControlType.AI, eShipType.FIGHTER);
		loadWing (new Vector3 (15.0f, 5.0f, 35.0f), Quaternion.Euler(0.0f, -90.0f, 10.0f), eShipSide.ALIEN);
		loadWing (new Vector3 (-15.0f, -5.0f, 35.0f), Quaternion.Euler(0.0f, -90.0f, 10.0f), eShipSide.ALIEN);
		addShipTracks();
	}
	/// <summary>
	/// One battle group per side, 15 ships each.
	/// </summary>
	private void loadMissionEngagement(){
		
		// Player Side
		// Player Wing Lead
		loadBattleGroup (new Vector3 (0.0f, 0.0f, -25.0f), Quaternion.Euler(0.0f, 90.0f, 10.0f), eShipSide.HUMAN, eShipControlType.PLAYER, USAV_GameConfigManager.instance.playerShipType);
		
		// Alien Force
		loadBattleGroup (new Vector3 (0.0f, 0.0f, 25.0f), Quaternion.Euler(0.0f, -90.0f, 10.0f), eShipSide.ALIEN);
		addShipTracks();
	}
	/// <summary>
	/// Two battle groups per side, 30 ships each. The player is in the first human group.
	/// </summary>
	private void loadMissionSaveTheUniverse(){
		
		// Player Side
		// Player Wing Lead
		loadBattleGroup (new Vector3 (-15.0f, 5.0f, -30.0f), Quaternion.Euler(0.0f, 90.0f, 30.0f), eShipSide.HUMAN, eShipControlType.PLAYER, USAV_GameConfigManager.instance.playerShipType);
		loadBattleGroup (new Vector3 (15.0f, -5.0f, -30.0f), Quaternion.Euler(0.0f, 90.0f, 30.0f), eShipSide.HUMAN);
		
		loadBattleGroup (new Vector3 (-15.0f, -5.0f, 30.0f), Quaternion.Euler(0.0f, -90.0f, 30.0f), eShipSide.ALIEN);
		loadBattleGroup (new Vector3 (15.0f, 5.0f, 30.0f), Quaternion.Euler(0.0f, -90.0f, 30.0f), eShipSide.ALIEN);
		addShipTracks();
	}
	
	/// <summary>
	/// If any tracks are within range, returns one of them chosen uniformly at random. Otherwise it
	/// returns the nearest track outside range, and null only when no entry has a transform.
	/// Because out-of-range tracks are still returned, fetchTarget moves on to the next list only
	/// when this one has no usable track at all.
	/// </summary>
	private USAV_Track getBestMatch(Vector3 position, float range, List<USAV_Track> list){
		List<USAV_Track> matchinglist = new List<USAV_Track>();
		USAV_Track backup = null;
		float backupDist = 0.0f;
		
		foreach(USAV_Track track in list){
			// Entries with a null transform are skipped on every search because the lists are
			// never pruned.
			if(track.trackTransform == null){
				continue;
			}
			float dist = Vector3.Distance(track.trackTransform.position, position);
			if(dist <= range){
				matchinglist.Add (track);
			} else {
				// back up case, 
				if(backup == null){
					backup = track;
					backupDist = dist;
				} else {
					// The strict less-than keeps the earlier track when two backups are equally
					// far away.
					if(dist < backupDist){
						backupDist = dist;
						backup = track;
					}
				}
			}
			
		}
		
		// For example, three tracks in range and a Random.value of 0.5 give index 1.
		if(matchinglist.Count > 0){
			// Random.value can be 1.0, so the index is held to the last element.
			return matchinglist[Math.Min((int)(UnityEngine.Random.value * matchinglist.Count), matchinglist.Count-1)];
		}
		
		if(backup != null){
			return backup;
		}
		
		return null; 
	}
	/// <summary>
	/// side is the asking ship's own side, so HUMAN searches the alien lists and any other side
	/// searches the human ones. The four lists are tried in an order set by the asker's type, and
	/// the first list that yields a track decides, even if that track is out of range. Fighters try
	/// bombers first, bombers try battleships, cruisers try fighters and battleships try cruisers.
	/// Any other shipType returns null.
	/// </summary>
	public USAV_Track fetchTarget(Vector3 position, float range, eShipType shipType, eShipSide side){
		
		List<USAV_Track> fighters;
		List<USAV_Track> bombers;
		List<USAV_Track> cruisers;
		List<USAV_Track> battleships;
		
		if(side == eShipSide.HUMAN){
			fighters = a_fighters;
			bombers = a_bombers;
			cruisers = a_cruisers;
			battleships = a_battleships;
		} else {
			fighters = h_fighters;
			bombers = h_bombers;
			cruisers = h_cruisers;
			battleships = h_battleships;
		}
		USAV_Track target = null; 
		
		switch(shipType){
		case eShipType.FIGHTER:
			target = getBestMatch(position, range, bombers);
			if(target == null){
				target = getBestMatch(position, range, fighters);
			}
			if(target == null){
				target = getBestMatch(position, range, cruisers);
			}
			if(target == null){
				target = getBestMatch(position, range, battleships);
			}
			break;
		case eShipType.BOMBER:
			target = getBestMatch(position, range, battleships);
			if(target == null){
				target = getBestMatch(position, range, cruisers);
			}
			if(target == null){
				target = getBestMatch(position, range, bombers);
			}
			if(target == null){
				target = getBestMatch(position, range, fighters);
			}
			break;
		case eShipType.CRUISER:
			target = getBestMatch(position, range, fighters);
			if(target == null){
				target = getBestMatch(position, range, bombers);
			}
			if(target == null){
				target = getBestMatch(position, range, cruisers);
			}
			if(target == null){
				target = getBestMatch(position, range, battleships);
			}
			break;
		case eShipType.BATTLESHIP:
			target = getBestMatch(position, range, cruisers);
			if(target == null){
				target = getBestMatch(position, range, battleships);
			}
			if(target == null){
				target = getBestMatch(position, range, bombers);
			}
			if(target == null){
				target = getBestMatch(position, range, fighters);
			}
			break;
		}
		
		
		return target;
	}
	/// <summary>
	/// side is the side of the destroyed ship. Each alien loss plays the success movie and each
	/// human loss plays the fail movie. The game ends only when a count drops to exactly zero, and
	/// the player wins if that side is not their own. For example, a human player's side destroying
	/// the last of nine aliens leads to overGame(true).
	/// </summary>
	public void killShip(eShipSide side){
		if(side == eShipSide.ALIEN){
			numAliveAlienShips--;
			// Make sure we don't realy on the movie scrip during the main menu by killing ships
			if(movieScript != null)
				movieScript.playSuccessMovie();
			if(numAliveAlienShips == 0){
				if(playerSide == eShipSide.HUMAN){
					USAV_GUI.instance.overGame(true);
				} else {
					USAV_GUI.instance.overGame(false);
				}
			}
		} else if(side == eShipSide.HUMAN){
			
			numAliveHumanShips--;
			// Make sure we don't realy on the movie scrip during the main menu by killing ships
			if(movieScript != null)
				movieScript.playFailMovie();
			if(numAliveHumanShips == 0){
				if(playerSide == eShipSide.ALIEN){
					USAV_GUI.instance.overGame(true);
				} else {
					USAV_GUI.instance.overGame(false);
				}
			}
		}
	}
	/// <summary>
	/// This adds to the alive counts instead of assigning them, so each mission loader calls it
	/// once, after all its ships exist. Every ship needs a USAV_Ship component, whose shipType
	/// chooses the list. A ship with a type outside the four cases is counted as alive but gets no
	/// track.
	/// </summary>
	private void addShipTracks(){
		numAliveAlienShips += alien_ships.Count;
		numAliveHumanShips += human_ships.Count;
		
		foreach(GameObject ship in human_ships){
			USAV_Ship script = ship.GetComponent<USAV_Ship>();
			USAV_Track track = script.getTrack(); 
			switch(script.shipType){
			case eShipType.FIGHTER:
				h_fighters.Add(track);
				break; 
			case eShipType.BOMBER:
				h_bombers.Add(track);
				break;
			case eShipType.CRUISER: 
				h_cruisers.Add(track); 
				break;
			case eShipType.BATTLESHIP: 
				h_battleships.Add(track);
				break;
			}
		}
		
		foreach(GameObject ship in alien_ships){
			USAV_Ship script = ship.GetComponent<USAV_Ship>();
			USAV_Track track = script.getTrack(); 
			switch(script.shipType){
			case eShipType.FIGHTER:
				a_fighters.Add(track);
				break; 
			case eShipType.BOMBER:
				a_bombers.Add(track);
				break;
			case eShipType.CRUISER: 
				a_cruisers.Add(track); 
				break;
			case eShipType.BATTLESHIP: 
				a_battleships.Add(track);
				break;
			}
		}
	}
}
