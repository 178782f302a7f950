/*
 * A platform that drops some time after the character lands on it and later glides back to where
 * it started. A landing starts one cycle, guarded by fallStarted: Fall turns on gravity after
 * fallDelay, RestartFallPlatform tweens the platform home after upDelay, and OnCompleteMove
 * reopens it for the next landing.
 */
using UnityEngine;

public class FallPlatform : Platform2D {
    public float fallDelay = 1f;
    public float upDelay = 5f;

    private bool fallStarted;
    private Rigidbody2D rig;
    private Vector3 initPos;
    public float velocityForFall = -10;

    protected override void DoStart()
    {
        base.DoStart();
        // Saved once, so every return trip targets the same start point.
        initPos = transform.position;
    }
    
    public override void DoAction(RaycastCollider2D collider, RaycastCharacterController2D character)
    {
        base.DoAction(collider, character);
        if (collider.direction == RC_Direction.DOWN && !fallStarted)
        {
            if (transform.parent.GetComponent<LevelInfo>() && characterObject)
            {
                characterObject.GetComponent<CharacterManager>().ChangeStateCharacter(transform.parent.GetComponent<LevelInfo>().Level);
            }
            fallStarted = true;
            rig = gameObject.GetComponent<Rigidbody2D>();
            Invoke("Fall", fallDelay);
        }
    }

    public override Transform ParentOnStand(RaycastCharacterController2D character)
    {
        // The character rides the platform while it sinks slower than velocityForFall. With -10, a
        // platform speed of -12 detaches the character and hands it the platform's vertical speed
        // so it keeps falling with it.
        if (rig.velocity.y > velocityForFall)
        {
            return myTransform;
        }
        else if (character.transform.parent != null)
        {
            character.Velocity = new Vector2(character.Velocity.x, rig.velocity.y);
            character.transform.parent = null;
        }
        return null;
    }

    private void Fall()
    {
        rig.gravityScale = 1f;
        Invoke("RestartFallPlatform", upDelay);
    }

    private void RestartFallPlatform()
    {
        // Gravity and the fall's speed are cleared before the tween so the platform stays where the
        // tween leaves it.
        rig.gravityScale = 0f;
        rig.velocity = Vector2.zero;
        iTween.MoveTo(gameObject, iTween.Hash("position", initPos, "time", 1, "easetype",
            iTween.EaseType.easeInOutQuad, "oncomplete", "OnCompleteMove", "oncompletetarget", gameObject));
    }

    private void OnCompleteMove()
    {
        fallStarted = false;
    }
}
