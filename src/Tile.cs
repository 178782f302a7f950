/*
 * Pairs a tile object made by TileGenerator with its type and size, which the level builder uses
 * to lay out tiles and walls.
 */
using UnityEngine;

public class Tile
{
    private GameObject gameObjRef;
    private TILE_TYPE tileType;
    private Vector2 tileSize;

    public Tile(TILE_TYPE _tileType)
    {
        gameObjRef = TileGenerator.Instance.Generate(_tileType, Vector3.zero);
        // The size comes from the tile's BoxCollider2D, except for EMPTY tiles, which are treated
        // as 1 by 1.
        if (_tileType != TILE_TYPE.EMPTY)
        {
            tileSize = gameObjRef.GetComponent<BoxCollider2D>().size;
        }
        else
        {
            tileSize = new Vector2(1f, 1);
        }
        tileType = _tileType;
    }

    public GameObject GameObjRef
    {
        get
        {
            return gameObjRef;
        }
    }

    public TILE_TYPE TileType
    {
        get
        {
            return tileType;
        }
    }

    public Vector2 TileSize
    {
        get
        {
            return tileSize;
        }
    }

    public void SetTilePos(Vector3 pos)
    {
        gameObjRef.transform.position = pos;
    }
}
