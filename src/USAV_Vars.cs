/// <summary>
/// Shared enums name the game's kinds and states: component state and type, damage, default ship
/// presets, explosions, effects, missions, control, side and ship class.
/// </summary>
public enum eCompState {
	ACTIVE,
	DESTROYED
};

public enum eCompType {
	ENGINE,
	SHIELD,
	COMM,
	GUN_LASER_T,
	GUN_LASER_S,
	GUN_LASER_M,
	GUN_GATTLING_T,
	GUN_GATTLING_S,
	GUN_GATTLING_M,
	SHIP
};

public enum eDamageType {
	BULLET,
	LASER
}

public enum eDefaultShipType {
	DEFAULT_ALIEN_FIGHTER,
	DEFAULT_ALIEN_BOMBER,
	DEFAULT_ALIEN_CRUISER,
	DEFAULT_ALIEN_BATTLESHIP,
	DEFAULT_HUMAN_FIGHTER,
	DEFAULT_HUMAN_BOMBER,
	DEFAULT_HUMAN_CRUISER,
	DEFAULT_HUMAN_BATTLESHIP,
}

public enum eExplosionType {
	MINI_EXPLOSION,
	SMALL_EXPLOSION,
	MEDIUM_EXPLOSION,
	HUGE_EXPLOSION
};

public enum eFxType {
	FX_SHIELD_HIT,
	FX_ARMOR_HIT
};

/// <summary>
/// MAINMENU is the main menu's selected mission before any choice is made.
/// </summary>
public enum eMissionType{
	MAINMENU,
	DOGFIGHT,
	SKIRMISH,
	ENGAGEMENT,
	SAVETHEUNIVERSE
};

public enum eShipControlType {
	AI,
	PLAYER
};

public enum eShipSide {
	HUMAN,
	ALIEN
};

/// <summary>
/// The main menu writes one of these to the config manager's playerShipType.
/// </summary>
public enum eShipType {
	FIGHTER,
	BOMBER,
	CRUISER,
	BATTLESHIP
};
