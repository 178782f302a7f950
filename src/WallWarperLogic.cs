/*
 * A platform that moves a character to OtherWarpPos's position when the raycast collider hitting
 * it faces right or left; up and down hits do nothing.
 */
using UnityEngine;

public class WallWarperLogic : Platform2D
{
	public GameObject OtherWarpPos, WarpPos;
	
	public override void DoAction(RaycastCollider2D collider, RaycastCharacterController2D character)
	{
		if (collider.direction == RC_Direction.RIGHT)
		{
			character.gameObject.transform.position = OtherWarpPos.transform.position;
		}

		if (collider.direction == RC_Direction.LEFT)
		{
			character.gameObject.transform.position = OtherWarpPos.transform.position;
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		
	}
}
