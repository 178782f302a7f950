// A small replacement for the third-party 2D platform controller's hit box: the type that IEnemy
// names. Nothing calls a member of it.
using UnityEngine;

public class HitBox : MonoBehaviour
{
}
