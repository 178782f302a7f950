/*
 * Wraps a side wall object made by TileGenerator with its type, side and size, and lets the level
 * builder move it and resize its collider.
 */
using UnityEngine;

public class Wall
{
    private GameObject gameObjRef;
    private WALL_TYPE wallType;
    private Vector2 wallSize;
    private SIDE wallSide;

    public Wall(WALL_TYPE _wallType, SIDE _wallSide)
    {
        gameObjRef = TileGenerator.Instance.GenerateWall(_wallType, _wallSide, Vector3.zero);
        wallSize = gameObjRef.GetComponent<BoxCollider2D>().size;
        wallType = _wallType;
        wallSide = _wallSide;
    }

    public GameObject GameObjRef
    {
        get
        {
            return gameObjRef;
        }
    }

    public WALL_TYPE WallType
    {
        get
        {
            return wallType;
        }
    }

    public Vector2 WallSize
    {
        get
        {
            return wallSize;
        }
    }

    public SIDE WallSide
    {
        get
        {
            return wallSide;
        }
    }

    public void SetWallPos(Vector3 pos)
    {
        gameObjRef.transform.position = pos;
    }

    public void SetWallColliderSize(Vector2 _center, Vector2 _size)
    {
        // The cached size is updated together with the collider, so after this call WallSize
        // reports the resized collider instead of the size read at construction. The center value
        // offsets the collider within the wall object.
        wallSize = gameObjRef.GetComponent<BoxCollider2D>().size = _size;
        gameObjRef.GetComponent<BoxCollider2D>().center = _center;
    }
}
