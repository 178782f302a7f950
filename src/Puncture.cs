/*
 * When a character touches it from above, passes the parent level's number to the character's
 * manager and bounces the character up at vertical speed 5.
 */
using UnityEngine;

public class Puncture : Platform2D {

	private bool isPunctureHit = false;

	public override void DoAction(RaycastCollider2D collider, RaycastCharacterController2D character) 
	{
		base.DoAction(collider, character);

		if(collider.direction == RC_Direction.DOWN && !isPunctureHit)
		{
			if(transform.parent.GetComponent<LevelInfo>() && characterObject)
			{
				characterObject.GetComponent<CharacterManager>().ChangeStateCharacter(transform.parent.GetComponent<LevelInfo>().Level);
			}

			isPunctureHit = true;
			character.Velocity = new Vector2(character.Velocity.x, 5);
			// Clears the guard 0.1 s later.
			Invoke("ResetHit", 0.1f);
		}
	}

	private void ResetHit()
	{
		isPunctureHit = false;
	}

}
