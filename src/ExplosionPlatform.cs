/*
 * A platform that explodes at the first contact from below or above. It spawns particles, hides
 * and disables itself, and launches the character upward with a vertical velocity of 10 while
 * keeping its horizontal speed. A landing from above first passes the parent level's number to the
 * character manager.
 */
using UnityEngine;

public class ExplosionPlatform : Platform2D
{
    public GameObject particles;
    public BoxCollider2D myCollider;
    public MeshRenderer myRenderer;

    private bool isHit;

    public override void DoAction(RaycastCollider2D collider, RaycastCharacterController2D character)
    {
        base.DoAction(collider, character);
        if (collider.direction == RC_Direction.UP && !isHit)
        {
            if (particles != null)
            {
                GameObject go = Instantiate(particles, Vector3.zero, Quaternion.identity) as GameObject;
                go.transform.parent = transform;
                go.transform.position = transform.position;
            }
            myCollider.enabled = false;
            myRenderer.enabled = false;
            // Setting isHit here also skips the DOWN branch below within the same call.
            isHit = true;
            character.Velocity = new Vector2(character.Velocity.x, 10f);
            Invoke("ResetHit", .1f);
        }
        if (collider.direction == RC_Direction.DOWN && !isHit)
        {
            if (transform.parent.GetComponent<LevelInfo>() && characterObject)
            {
                characterObject.GetComponent<CharacterManager>().ChangeStateCharacter(transform.parent.GetComponent<LevelInfo>().Level);
            }
            if (particles != null)
            {
                GameObject go = Instantiate(particles, Vector3.zero, Quaternion.identity) as GameObject;
                go.transform.parent = transform;
                go.transform.position = transform.position;
            }
            myCollider.enabled = false;
            myRenderer.enabled = false;
            isHit = true;
            character.Velocity = new Vector2(character.Velocity.x, 10f);
            // The 0.1-second reset only clears isHit; nothing here turns the collider or renderer
            // back on.
            Invoke("ResetHit", .1f);
        }
    }

    private void ResetHit()
    {
        isHit = false;
    }


}
