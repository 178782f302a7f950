/*
 * A slippery platform that breaks after two hits from below and pushes on characters standing on
 * it. Each counted upward hit also passes the parent level's number to the character manager. A
 * landing from above subtracts speed from the character's velocity, at most once per 0.1 seconds.
 */
using UnityEngine;

public class IcePlatform : Platform2D
{
    public Texture2D[] texturesPlatform;
    public GameObject particles;
    public int platformDuration = 2;
    public BoxCollider2D myCollider;
    public MeshRenderer myRenderer;
    public Vector2 speed;

    private bool alreadyAdded, isHit;
    public override void DoAction(RaycastCollider2D collider, RaycastCharacterController2D character)
    {
        base.DoAction(collider, character);
        if (collider.direction == RC_Direction.UP && !isHit)
        {
            if (transform.parent.GetComponent<LevelInfo>() && characterObject)
            {
                characterObject.GetComponent<CharacterManager>().ChangeStateCharacter(transform.parent.GetComponent<LevelInfo>().Level);
            }

            platformDuration--;
            // Starting from 2, the first hit gives 1 and texturesPlatform[0], and the second gives
            // 0 and shatters the platform.
            switch (platformDuration)
            {
                case 1:
                    transform.renderer.material.mainTexture = texturesPlatform[0];
                    break;
                case 0:
                    if (particles != null)
                    {
                        GameObject go = Instantiate(particles, Vector3.zero, Quaternion.identity) as GameObject;
                        go.transform.parent = transform;
                        go.transform.position = transform.position;
                    }
                    myCollider.enabled = false;
                    myRenderer.enabled = false;
                    break;
                default:
                    break;
            }
            isHit = true;
            Invoke("ResetHit", .1f);
        }
        if (!alreadyAdded)
        {
            if (collider.direction == RC_Direction.DOWN)
            {
                // Subtracting rather than setting lets the push add onto the character's own
                // movement; alreadyAdded, cleared by ResetAlreadyAdded, stops repeated contacts
                // within one 0.1-second window from applying it again.
                character.Velocity -= speed;
                alreadyAdded = true;
                Invoke("ResetAlreadyAdded", .1f);
            }
        }
    }

    private void ResetHit()
    {
        isHit = false;
    }

    private void ResetAlreadyAdded()
    {
        alreadyAdded = false;
    }
}
