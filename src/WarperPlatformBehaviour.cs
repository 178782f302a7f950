using UnityEngine;

// This class component make to the player when collide the platform warp on
// the top of the platform that say the constants.

public class WarperPlatformBehaviour : Platform2D {

	private bool isWarper = false;

	public override void DoAction(RaycastCollider2D collider, RaycastCharacterController2D character) 
	{
		if(collider.direction == RC_Direction.DOWN && !isWarper)
		{
			// The flag prevents a second warp for 0.1 seconds. The player lands one LevelHeight
			// above the platform, plus 0.35 of clearance.
			isWarper = true;
			character.transform.position = new Vector3(transform.position.x, transform.position.y + Constants.LevelHeight + 0.35f, transform.position.z);
			Invoke("ResetWarper", 0.1f);
		}

	}

	private void ResetWarper()
	{
		isWarper = false;
	}

}
