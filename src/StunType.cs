/// <summary>
/// Stun kinds: each stops input, and three also stop horizontal, vertical or all movement.
/// </summary>
public enum StunType
{
	STOP_INPUT_ONLY,
	STOP_INPUT_AND_X_MOVEMENT,
	STOP_INPUT_AND_Y_MOVEMENT,
	STOP_INPUT_AND_ALL_MOVEMENT
}
