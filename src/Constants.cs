/// <summary>
/// Holds the game's tuning values: three age thresholds as compile-time constants and the rest as
/// private static fields read through getter-only properties. Only cameraSpeed changes at run time,
/// growing by increaseCameraSpeedRatio on each IncreaseCameraSpeed call, and nothing here resets
/// it. The min/max interval pairs split 0 to 1 into two sets of touching ranges.
/// </summary>
public static class Constants
{
	/// <summary>
	/// These are the levels at which CharacterManager switches to the young, adult and old models.
	/// They must stay in rising order, because it tests the old threshold first and falls through
	/// to the lower ones.
	/// </summary>
	public const int YOUNG_STATE = 5;

	public const int ADULT_STATE = 20;

	public const int OLD_STATE = 50;

	private static int maxGeneratingTries = 10000;

	private static int tilesPerLevel = 20;

	private static float levelHeight = 2f;

	/// <summary>
	/// This is the starting speed. Because the field is static, increases made by
	/// IncreaseCameraSpeed last as long as the class stays loaded, including across scene loads.
	/// </summary>
	private static float cameraSpeed = 0.2f;

	private static float increaseCameraSpeedRatio = 0.05f;

	private static int levelsTillCameraSpeedIncrease = 5;

	private static float offsetBetweenTiles = 0.025f;

	private static int levelsDisplayedAtTheSameTime = 5;

	private static int levelsGeneratedOffCamera = 2;

	private static float probabilityGeneratingNonDestructibleObject = 0.5f;

	private static float probabilityGeneratingSolidWall = 0.5f;

	/// <summary>
	/// It has no initializer, so it is 0f and starts the first range set: no-destructible 0–0.2,
	/// power-up 0.2–0.4, falling 0.4–0.6, puncture 0.6–0.85, warp 0.85–1.
	/// </summary>
	private static float minIntervalNoDestructibleObjectGenerate;

	/// <summary>
	/// Each max equals the next range's min, so moving one bound alone opens a gap or an overlap
	/// between neighbouring ranges.
	/// </summary>
	private static float maxIntervalNoDestructibleObjectGenerate = 0.2f;

	private static float minIntervalGeneratingPowerUp = 0.2f;

	private static float maxIntervalGeneratingPowerUp = 0.4f;

	private static float minIntervalGeneratingFalling = 0.4f;

	private static float maxIntervalGeneratingFalling = 0.6f;

	private static float minIntervalGeneratingPuncture = 0.6f;

	private static float maxIntervalGeneratingPuncture = 0.85f;

	private static float minIntervalGeneratingWarp = 0.85f;

	private static float maxIntervalGeneratingWarp = 1f;

	/// <summary>
	/// This is also 0f by default and starts the second set: destructible 0–0.35, empty 0.35–0.4,
	/// explosion 0.4–0.7, ice 0.7–1.
	/// </summary>
	private static float minIntervalGeneratingDestructible;

	private static float maxIntervalGeneratingDestructible = 0.35f;

	private static float minIntervalGeneratingEmpty = 0.35f;

	private static float maxIntervalGeneratingEmpty = 0.4f;

	private static float minIntervalGeneratingExplosion = 0.4f;

	private static float maxIntervalGeneratingExplosion = 0.7f;

	private static float minIntervalGeneratingIce = 0.7f;

	private static float maxIntervalGeneratingIce = 1f;

	public static int MaxGeneratingTries
	{
		get
		{
			return Constants.maxGeneratingTries;
		}
	}

	public static int TilesPerLevel
	{
		get
		{
			return Constants.tilesPerLevel;
		}
	}

	public static float LevelHeight
	{
		get
		{
			return Constants.levelHeight;
		}
	}

	public static float CameraSpeed
	{
		get
		{
			return Constants.cameraSpeed;
		}
	}

	/// <summary>
	/// The growth is linear: starting from 0.2, three calls give 0.35.
	/// </summary>
	public static void IncreaseCameraSpeed()
	{
		Constants.cameraSpeed += Constants.increaseCameraSpeedRatio;
	}

	public static float IncreaseCameraSpeedRatio
	{
		get
		{
			return Constants.increaseCameraSpeedRatio;
		}
	}

	public static int LevelsTillCameraSpeedIncrease
	{
		get
		{
			return Constants.levelsTillCameraSpeedIncrease;
		}
	}

	public static float OffsetBetweenTiles
	{
		get
		{
			return Constants.offsetBetweenTiles;
		}
	}

	public static int LevelsDisplayedAtTheSameTime
	{
		get
		{
			return Constants.levelsDisplayedAtTheSameTime;
		}
	}

	public static int LevelsGeneratedOffCamera
	{
		get
		{
			return Constants.levelsGeneratedOffCamera;
		}
	}

	public static float ProbabilityGeneratingNonDestructibleObject
	{
		get
		{
			return Constants.probabilityGeneratingNonDestructibleObject;
		}
	}

	public static float ProbabilityGeneratingSolidWall
	{
		get
		{
			return Constants.probabilityGeneratingSolidWall;
		}
	}

	public static float MinIntervalNoDestructibleObjectGenerate
	{
		get
		{
			return Constants.minIntervalNoDestructibleObjectGenerate;
		}
	}

	public static float MaxIntervalNoDestructibleObjectGenerate
	{
		get
		{
			return Constants.maxIntervalNoDestructibleObjectGenerate;
		}
	}

	public static float MinIntervalGeneratingPowerUp
	{
		get
		{
			return Constants.minIntervalGeneratingPowerUp;
		}
	}

	public static float MaxIntervalGeneratingPowerUp
	{
		get
		{
			return Constants.maxIntervalGeneratingPowerUp;
		}
	}

	public static float MinIntervalGeneratingFalling
	{
		get
		{
			return Constants.minIntervalGeneratingFalling;
		}
	}

	public static float MaxIntervalGeneratingFalling
	{
		get
		{
			return Constants.maxIntervalGeneratingFalling;
		}
	}

	public static float MinIntervalGeneratingPuncture
	{
		get
		{
			return Constants.minIntervalGeneratingPuncture;
		}
	}

	public static float MaxIntervalGeneratingPuncture
	{
		get
		{
			return Constants.maxIntervalGeneratingPuncture;
		}
	}

	public static float MinIntervalGeneratingWarp
	{
		get
		{
			return Constants.minIntervalGeneratingWarp;
		}
	}

	public static float MaxIntervalGeneratingWarp
	{
		get
		{
			return Constants.maxIntervalGeneratingWarp;
		}
	}

	public static float MinIntervalGeneratingDestructible
	{
		get
		{
			return Constants.minIntervalGeneratingDestructible;
		}
	}

	public static float MaxIntervalGeneratingDestructible
	{
		get
		{
			return Constants.maxIntervalGeneratingDestructible;
		}
	}

	public static float MinIntervalGeneratingEmpty
	{
		get
		{
			return Constants.minIntervalGeneratingEmpty;
		}
	}

	public static float MaxIntervalGeneratingEmpty
	{
		get
		{
			return Constants.maxIntervalGeneratingEmpty;
		}
	}

	public static float MinIntervalGeneratingExplosion
	{
		get
		{
			return Constants.minIntervalGeneratingExplosion;
		}
	}

	public static float MaxIntervalGeneratingExplosion
	{
		get
		{
			return Constants.maxIntervalGeneratingExplosion;
		}
	}

	public static float MinIntervalGeneratingIce
	{
		get
		{
			return Constants.minIntervalGeneratingIce;
		}
	}

	public static float MaxIntervalGeneratingIce
	{
		get
		{
			return Constants.maxIntervalGeneratingIce;
		}
	}
}
