// A small working replacement for the third-party 2D platform controller's character, written from
// its callers in src/: gravity, movement that stops against boxes, and the platforms' contacts.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the character's box by Velocity under gravity and stops it against every other enabled
/// box. Each contact with a platform calls its DoAction after the stop; standing on a platform, the
/// character rides the transform that its ParentOnStand returns.
/// </summary>
public class RaycastCharacterController2D : MonoBehaviour
{
    private const float Gravity = -9.81f;
    private const float Skin = 1e-4f;

    public Vector2 Velocity;

    private Transform ridden;
    private Transform parentBefore;

    private void Update()
    {
        Velocity.y += Gravity * Time.deltaTime;
        var contacts = new List<(BoxCollider2D box, RC_Direction direction)>();
        Move(true, Velocity.y * Time.deltaTime, contacts);
        Move(false, Velocity.x * Time.deltaTime, contacts);

        Platform2D standingOn = null;
        foreach (var contact in contacts)
        {
            Platform2D platform = contact.box.GetComponent<Platform2D>();
            if (platform)
            {
                platform.DoAction(new RaycastCollider2D { direction = contact.direction }, this);
                if (contact.direction == RC_Direction.DOWN && !standingOn)
                {
                    standingOn = platform;
                }
            }
        }

        Transform rideOn = standingOn ? standingOn.ParentOnStand(this) : null;
        if (ridden && ridden != rideOn)
        {
            transform.parent = parentBefore;
            ridden = null;
        }
        if (rideOn && !ridden)
        {
            parentBefore = transform.parent;
            ridden = rideOn;
            transform.parent = rideOn;
        }
    }

    /// <summary>
    /// Moves along one axis as far as the nearest box in the way lets it; touching one stops the
    /// velocity on that axis and adds a contact for each box touched.
    /// </summary>
    private void Move(bool vertical, float travel, List<(BoxCollider2D, RC_Direction)> contacts)
    {
        if (travel == 0)
        {
            return;
        }
        BoxCollider2D own = GetComponent<BoxCollider2D>();
        Bounds me = own.bounds;
        float allowed = Math.Abs(travel);
        var touched = new List<BoxCollider2D>();
        foreach (BoxCollider2D other in FindObjectsOfType<BoxCollider2D>())
        {
            Bounds it = other.bounds;
            bool across = vertical
                ? me.min.x < it.max.x - Skin && it.min.x < me.max.x - Skin
                : me.min.y < it.max.y - Skin && it.min.y < me.max.y - Skin;
            if (other == own || !other.enabled || !across)
            {
                continue;
            }
            float gap = vertical
                ? (travel < 0 ? me.min.y - it.max.y : it.min.y - me.max.y)
                : (travel < 0 ? me.min.x - it.max.x : it.min.x - me.max.x);
            if (gap < -Skin || gap > allowed)
            {
                continue;
            }
            if (gap < allowed - Skin)
            {
                touched.Clear();
            }
            allowed = Math.Min(allowed, Math.Max(gap, 0));
            touched.Add(other);
        }

        float step = Math.Sign(travel) * allowed;
        transform.position += vertical ? new Vector3(0, step, 0) : new Vector3(step, 0, 0);
        if (touched.Count == 0)
        {
            return;
        }
        if (vertical)
        {
            Velocity.y = 0;
        }
        else
        {
            Velocity.x = 0;
        }
        RC_Direction direction = vertical
            ? (travel < 0 ? RC_Direction.DOWN : RC_Direction.UP)
            : (travel < 0 ? RC_Direction.LEFT : RC_Direction.RIGHT);
        foreach (BoxCollider2D box in touched)
        {
            contacts.Add((box, direction));
        }
    }
}
