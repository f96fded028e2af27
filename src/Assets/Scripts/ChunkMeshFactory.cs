/*
 * Builds one block mesh from a grid of heights. CreateChunkMesh marks each cell Water or Grass
 * against the land threshold, then CreateBlock appends that cell's faces to shared vertex and
 * triangle lists and rewrites the mesh. Water gets only a lowered top face; land gets a top face
 * plus sides facing water neighbours.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ChunkMeshFactory
{

    /// <summary>
    /// One mesh is reused across calls, and every UpdateMesh overwrites it with the lists built so
    /// far.
    /// </summary>
    private Mesh mesh = new Mesh();
    private List<Vector3> vertices;
    private List<int> triangles;
    private GridObject[,] gridObjects;
    private int chunkSize;
    private int blockSize;
    private float allowedHeight;


    public ChunkMeshFactory(int size, int cellSize, float landTreshold, GridObject[,] gridObjs)
    {
        chunkSize = size;
        blockSize = cellSize;
        allowedHeight = landTreshold;
        gridObjects = gridObjs;

    }

    public Mesh CreateChunkMesh()
    {
        vertices = new List<Vector3>();
        triangles = new List<int>();

        for (int x = 0; x < chunkSize; x++)
        {
            for (int z = 0; z < chunkSize; z++)
            {
                float heightValue = gridObjects[x, z].heightValue;
                Vector3 gridPosition = new(x, 0, z);
                if (heightValue < allowedHeight)
                {
                    gridObjects[x, z].type = GridObjectType.Water;
                }
                else
                {
                    gridObjects[x, z].type = GridObjectType.Grass;
                }
                CreateBlock(gridPosition);
            }
        }
        return mesh;
    }

    private void UpdateMesh()
    {
        // Vertices are assigned before triangles so every index points at an existing vertex.
        mesh.Clear();
        mesh.vertices = vertices.ToArray();
        mesh.triangles = triangles.ToArray();
        mesh.RecalculateNormals();
    }



    /// <summary>
    /// This method creates faces for a single block.
    /// There are 6 directions for a single block ( North, East, South, West, Up and Down)
    /// </summary>
    private void CreateBlockFace(BlockMeshData.BlockDirection faceDirection, Vector3 blockPosition)
    {

        // Vertex offsets are ±1, so halving the size gives a cube exactly one block wide.
        float vertexScale = blockSize * 0.5f;

        Vector3[] faceVertices = BlockMeshData.MakeFaceVertices(faceDirection, vertexScale, blockPosition);
        vertices.AddRange(faceVertices);

        // Example: the first face brings the count to 4, giving triangles 0,1,2 and 0,2,3 across
        // one diagonal.
        int idxCount = this.vertices.Count;

        // Two triangles per face

        triangles.Add(idxCount - 4);
        triangles.Add(idxCount - 4 + 1);
        triangles.Add(idxCount - 4 + 2);

        triangles.Add(idxCount - 4);
        triangles.Add(idxCount - 4 + 2);
        triangles.Add(idxCount - 4 + 3);
    }
    public void CreateBlock(Vector3 gridPosition)
    {
        if (gridObjects[(int)gridPosition.x, (int)gridPosition.z].type == GridObjectType.Water)
        {
            // With block size 1 the lowered top face lands at y = 0, half a unit below land tops
            // at 0.5.
            gridPosition.y = -0.5f;
            CreateBlockFace(BlockMeshData.BlockDirection.Up, gridPosition);
            UpdateMesh();
            return;
        }
        // Faces are only creted if a face in the according face direction,
        // borders a block with a height value under a certain thrashold
        // Alternatively the face also borders air
        for (int i = 0; i < 6; i++)
        {
            Vector3 neighbourPosition = GetNeighbourBlock(gridPosition, i);
            // Up and Down offsets leave x and z unchanged, so their neighbour is the cell itself:
            // Up always gets a face, Down never does. Sides facing outside the chunk get none.
            if (neighbourPosition.x >= 0 && neighbourPosition.x <= chunkSize - 1)
            {
                if (neighbourPosition.z >= 0 && neighbourPosition.z <= chunkSize - 1)
                {
                    bool aboveAllowedHeight = gridObjects[(int)neighbourPosition.x, (int)neighbourPosition.z].heightValue >= allowedHeight;
                    if (!aboveAllowedHeight || i == (int)BlockMeshData.BlockDirection.Up)
                    {
                        CreateBlockFace((BlockMeshData.BlockDirection)i, gridPosition);
                    }

                }
            }
        }
        UpdateMesh();
    }

    public Vector3 GetNeighbourBlock(Vector3 gridPosition, int direction)
    {
        Vector3 offset = BlockMeshData.neighbourOffsets[direction];

        // Direction indices follow BlockDirection order; East (1) from (3, 0, 7) gives (4, 0, 7).
        return new(gridPosition.x + offset.x, gridPosition.y + offset.y, gridPosition.z + offset.z);
    }
    public enum GridObjectType
    {
        Grass,
        Water,
        Air
    }
}
