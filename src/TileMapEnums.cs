/// <summary>
/// Wall kinds for the tile map: solid or warp.
/// </summary>
public enum WALL_TYPE
{
	SOLID = 0,
	WARP
}

/// <summary>
/// Values are distinct powers of two, so tile types can be combined as bit flags.
/// </summary>
public enum TILE_TYPE
{
	NO_DESTRUCTIBLE = 1, 
	DESTRUCTIBLE = 2, 
	EMPTY = 4,
	FALLING = 8,
	EXPLODING = 16,	
	PUNCTURE = 32,
	ICE = 64,
	WARP = 128,
	RANDOM_PWRUP = 256
}
