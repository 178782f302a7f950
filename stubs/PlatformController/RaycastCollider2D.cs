// A small working replacement for the third-party 2D platform controller's ray: the one that
// touched a platform, with its direction.
public class RaycastCollider2D
{
    public RC_Direction direction;
}
