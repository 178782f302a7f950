// A small working replacement for the third-party 2D platform controller's platform base class,
// written from the platforms in src/ that derive from it.
using UnityEngine;

/// <summary>
/// A platform that the character controller tells of each contact through DoAction.
/// </summary>
public class Platform2D : MonoBehaviour
{
    /// <summary>The object tagged "Player", recorded by DoAction.</summary>
    protected GameObject characterObject;

    protected Transform myTransform;

    private void Start()
    {
        myTransform = transform;
        DoStart();
    }

    protected virtual void DoStart()
    {
    }

    public virtual void DoAction(RaycastCollider2D collider, RaycastCharacterController2D character)
    {
        characterObject = GameObject.FindWithTag("Player");
    }

    /// <summary>The transform that a character standing here rides as its parent, or null.</summary>
    public virtual Transform ParentOnStand(RaycastCharacterController2D character)
    {
        return null;
    }
}
