/*
 * Shared enums for movement style, side, responses to zero health and to fall damage, and player
 * life stage, plus the kill methods enemies implement.
 */
using UnityEngine;

public enum MovementStyle
{
	PHYSICS_LIKE,
	DIGITAL,
	DIGITAL_WITH_SLIDE
}

public enum SIDE
{
	LEFT,
	RIGHT
}

public enum ZeroHealthAction
{
	RELOAD_SCENE = 0,
	SEND_MESSAGE_DIED = 1,
	RESPAWN = 2
}

public enum FallDamageAction
{
	STUN,
	SEND_MESSAGE_DIE,
	SEND_MESSAGE_HIT,
	SIMPLE_HEALTH_DAMAGE
}

public interface IEnemy
{
	void Kill();
	void KillFromBelow(float force);
	void KillFromAbove(HitBox other, Collider me);
}

public enum PLAYER_STATE
{
	BABY = 0,
	YOUNG,
	ADULT,
	OLD
}
