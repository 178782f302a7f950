/*
 * Cycles three spike objects up and down endlessly and, like Puncture, reports the parent level's
 * number to the character's manager when touched from above. DoStart begins the cycle; each rise
 * or fall moves all three spikes over speedPuncture seconds, and only the third move's completion
 * callback schedules the next phase after its delay, which works since all three share one
 * duration.
 */
using UnityEngine;

public class PuncturePlatform : Platform2D {

	/// <summary>
	/// Needs at least three entries; indices 0, 1 and 2 are the centre, right and left spikes.
	/// </summary>
	public GameObject[] punctures;
	public float speedPuncture = 1f;
	public float delayActivePuncture = 1f;
	public float delayDesactivePuncture = 1f;

	protected override void DoStart()
	{
		base.DoStart();
		ActivePunctures();
	}

	private void ActivePunctures()
	{
		// Raised position is 0.25 units above the platform, with side spikes 0.16 units to either
		// side, e.g. a platform at (2, 1) sends index 1 to (2.16, 1.25).
		iTween.MoveTo(punctures[0], 
			iTween.Hash("position", new Vector3(transform.position.x, transform.position.y + 0.25f, 0), 
			            "time", speedPuncture,
			            "easetype", iTween.EaseType.easeInOutQuad));
		
		iTween.MoveTo(punctures[1], 
			iTween.Hash("position", new Vector3(transform.position.x + 0.16f, transform.position.y + 0.25f, 0), 
			            "time", speedPuncture,
			            "easetype", iTween.EaseType.easeInOutQuad));

		iTween.MoveTo(punctures[2], 
			iTween.Hash("position", new Vector3(transform.position.x - 0.16f, transform.position.y + 0.25f, 0), 
			            "time", speedPuncture,
			            "easetype", iTween.EaseType.easeInOutQuad,
			            "oncomplete", "OnCompleteActivePunctures", 
			            "oncompletetarget", gameObject));
	}

	private void OnCompleteActivePunctures()
	{
		Invoke("DesactivePuncture", delayDesactivePuncture);
	}

	private void DesactivePuncture()
	{
		// Lowers the spikes back to the platform's height, keeping the same horizontal offsets.
		iTween.MoveTo(punctures[0], 
			iTween.Hash("position", new Vector3(transform.position.x, transform.position.y, 0), 
			            "time", speedPuncture,
			            "easetype", iTween.EaseType.easeInOutQuad));
		
		iTween.MoveTo(punctures[1], 
			iTween.Hash("position", new Vector3(transform.position.x + 0.16f, transform.position.y, 0), 
			            "time", speedPuncture,
			            "easetype", iTween.EaseType.easeInOutQuad));
		
		iTween.MoveTo(punctures[2], 
			iTween.Hash("position", new Vector3(transform.position.x - 0.16f, transform.position.y, 0), 
			            "time", speedPuncture,
			            "easetype", iTween.EaseType.easeInOutQuad,
			            "oncomplete", "OnCompleteDesactivePunctures", 
			            "oncompletetarget", gameObject));
	}

	private void OnCompleteDesactivePunctures()
	{
		Invoke("ActivePunctures", delayActivePuncture);
	}

	public override void DoAction(RaycastCollider2D collider, RaycastCharacterController2D character) 
	{
		base.DoAction(collider, character);

		if(collider.direction == RC_Direction.DOWN)
		{
			if(transform.parent.GetComponent<LevelInfo>() && characterObject)
			{
				characterObject.GetComponent<CharacterManager>().ChangeStateCharacter(transform.parent.GetComponent<LevelInfo>().Level);
			}
		}
	}

}
