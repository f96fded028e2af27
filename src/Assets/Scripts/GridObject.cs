/*
 * Per-cell data; type stays Air until ChunkMeshFactory sets Grass or Water.
 */
using UnityEngine;
using static ChunkMeshFactory;

public class GridObject
{
    public float heightValue;
    public bool occupied = false;
    public bool isWater = false;
    public GridObjectType type = GridObjectType.Air;
    public Vector2Int gridIndex;
}
