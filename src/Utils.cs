using UnityEngine;

/// <summary>
/// Each check tests a random value against a range from Constants. Most ranges are half-open [min,
/// max), so ranges that share a boundary do not both match.
/// </summary>
public static class Utils {

	// This static method allows to say if a empty tile can be generated from a minimum and maximum random number indicated in Constants
	public static bool EmptyTileCanBeGenerated(float value)
	{
		if(value >= Constants.MinIntervalGeneratingEmpty && value < Constants.MaxIntervalGeneratingEmpty)
			return true;
		else
			return false;
	}

	// This static method allows to say if a explosion tile can be generated from a minimum and maximum random number indicated in Constants
	public static bool ExplosionTileCanBeGenerated(float value)
	{
		if(value >= Constants.MinIntervalGeneratingExplosion && value < Constants.MaxIntervalGeneratingExplosion)
			return true;
		else
			return false;
	}
	
	// This static method allows to say if a ice tile can be generated from a minimum and maximum random number indicated in Constants
	public static bool IceTileCanBeGenerated(float value)
	{
		// The ice range includes its upper bound. If another range starts at
		// MaxIntervalGeneratingIce, a value equal to that bound matches both.
		if(value >= Constants.MinIntervalGeneratingIce && value <= Constants.MaxIntervalGeneratingIce)
			return true;
		else
			return false;
	}

	// This static method allows to say if a destructible tile can be generated from a minimum and maximum random number indicated in Constants
	public static bool DestructibleTileCanBeGenerated(float value)
	{
		if(value >= Constants.MinIntervalGeneratingDestructible && value < Constants.MaxIntervalGeneratingDestructible)
			return true;
		else
			return false;
	}

	// This static method allows to say if a warp tile can be generated from a minimum and maximum random number indicated in Constants
	public static bool WarpTileCanBeGenerated(float value)
	{
		// The warp range includes its upper bound. A value equal to MaxIntervalGeneratingWarp can
		// also match a range that starts there.
		if(value >= Constants.MinIntervalGeneratingWarp && value <= Constants.MaxIntervalGeneratingWarp)
			return true;
		else
			return false;
	}

	// This static method allows to say if a puncture tile can be generated from a minimum and maximum random number indicated in Constants
	public static bool PunctureTileCanBeGenerated(float value)
	{
		if(value >= Constants.MinIntervalGeneratingPuncture && value < Constants.MaxIntervalGeneratingPuncture)
			return true;
		else
			return false;
	}

	// This static method allows to say if a falling tile can be generated from a minimum and maximum random number indicated in Constants
	public static bool FallingTileCanBeGenerated(float value)
	{
		if(value >= Constants.MinIntervalGeneratingFalling && value < Constants.MaxIntervalGeneratingFalling)
			return true;
		else
			return false;
	}

	// This static method allows to say if a power up tile can be generated from a minimum and maximum random number indicated in Constants
	public static bool PowerUpTileCanBeGenerated(float value)
	{
		if(value >= Constants.MinIntervalGeneratingPowerUp && value < Constants.MaxIntervalGeneratingPowerUp)
			return true;
		else
			return false;
	}

	// This static method allows to say if a no destructible tile can be generated from a minimum and maximum random number indicated in Constants
	public static bool NonDestructibleTileCanBeGenerated(float value)
	{
		// This check reads the NoDestructibleObjectGenerate constants rather than a
		// MinIntervalGenerating pair.
		if(value >= Constants.MinIntervalNoDestructibleObjectGenerate && value < Constants.MaxIntervalNoDestructibleObjectGenerate)
			return true;
		else
			return false;
	}
}
