// A small working replacement for the iTween tweening library, written from its callers in src/:
// Hash, and MoveTo with position, time, the easeInOutQuad ease, oncomplete and oncompletetarget.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Moves its object to a position over a time, then sends the oncomplete message to the target.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInOutQuad
    }

    private Vector3 from, to;
    private float time, elapsed;
    private string oncomplete;
    private GameObject oncompleteTarget;
    private bool running;

    /// <summary>A table of the given keys and values, in pairs.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>Starts a move of the object to args["position"]; a new move replaces a running one.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = target.transform.position;
        tween.to = (Vector3)args["position"];
        tween.time = Convert.ToSingle(args["time"]);
        tween.elapsed = 0;
        tween.oncomplete = args["oncomplete"] as string;
        tween.oncompleteTarget = args["oncompletetarget"] as GameObject ?? target;
        tween.running = true;
    }

    private void Update()
    {
        if (!running)
        {
            return;
        }
        elapsed += Time.deltaTime;
        float t = Math.Min(elapsed / time, 1f);
        // easeInOutQuad, the only ease that the game uses.
        float eased = t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
        transform.position = from + (to - from) * eased;
        if (t >= 1f)
        {
            running = false;
            if (oncomplete != null)
            {
                oncompleteTarget.SendMessage(oncomplete);
            }
        }
    }
}
