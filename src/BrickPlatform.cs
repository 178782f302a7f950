/*
 * A platform that breaks after repeated hits from below and reports landings to the character
 * manager. Each upward hit, at most one per 0.1 seconds, lowers platformDuration and swaps the
 * texture, and the hit that reaches zero spawns particles and hides and disables the platform.
 */
using UnityEngine;

public class BrickPlatform : Platform2D
{
    public Texture2D[] texturesPlatform;
    public GameObject particles;
    public int platformDuration = 3;
    public BoxCollider2D myCollider;
    public MeshRenderer myRenderer;

    private bool isHit;
    public override void DoAction(RaycastCollider2D collider, RaycastCharacterController2D character)
    {
        base.DoAction(collider, character);

        // Starting from 3, the first hit gives 2 and texturesPlatform[1], the second gives 1 and
        // texturesPlatform[0], and the third gives 0 and breaks it; later hits go below zero and
        // fall to default.
        if (collider.direction == RC_Direction.UP && !isHit)
        {
            platformDuration--;
            switch (platformDuration)
            {
                case 2:
                    transform.renderer.material.mainTexture = texturesPlatform[1];
                    break;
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
            // ResetHit clears isHit after 0.1 seconds, so one bump is counted once.
            Invoke("ResetHit", .1f);
        }
        if (collider.direction == RC_Direction.DOWN)
        {
            // A landing on top passes the level number from the parent's LevelInfo, so this branch
            // needs the platform to have a parent.
            if (transform.parent.GetComponent<LevelInfo>() && characterObject)
            {
                characterObject.GetComponent<CharacterManager>().ChangeStateCharacter(transform.parent.GetComponent<LevelInfo>().Level);
            }
        }
    }

    private void ResetHit()
    {
        isHit = false;
    }
}
