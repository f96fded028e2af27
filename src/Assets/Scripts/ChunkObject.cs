/*
 * Holds one generated chunk: the constructor builds a size-by-size height map through GridFactory
 * and wraps each value in a GridObject. CreateMesh hands those cells to ChunkMeshFactory, which
 * also sets their types, and AddTrees then places trees on grass.
 */
using UnityEngine;

public class ChunkObject
{
    public float[,] heightMap;
    public GridObject[,] gridObjects;
    public Mesh chunkMesh;
    public int size = 50;
    public int cellSize = 1;

    public float noiseScale = 0.1f;
    public float falloffValue = 3f;
    public float landTreshold = 0.4f;
    public ChunkObject()
    {
        GridFactory gridFactory = new GridFactory(size, noiseScale, falloffValue);
        heightMap = gridFactory.CreateGrid();

        // Assign grid objects

        gridObjects = new GridObject[size, size];

        for (int i = 0; i < size; i++)
        {
            for (int j = 0; j < size; j++)
            {
                gridObjects[i, j] = new GridObject();
                gridObjects[i, j].gridIndex = new Vector2Int(i, j);
                gridObjects[i, j].heightValue = heightMap[i, j];
            }
        }
    }

    public void AddTrees(GameObject tree)
    {
        // Removes every object tagged Tree so trees from an earlier chunk do not remain.
        GameObject[] alreadyCreatedTrees = GameObject.FindGameObjectsWithTag("Tree");
        foreach (GameObject gameObject in alreadyCreatedTrees)
        {
            GameObject.Destroy(gameObject);
        }
        for (int x = 0; x < size; x++)
        {
            for (int z = 0; z < size; z++)
            {

                float possibility = Random.Range(0f, 100f);
                // A uniform roll in 0–100 beats 95 about 5% of the time, so roughly one grass cell
                // in twenty gets a tree.
                if (gridObjects[x, z].type == ChunkMeshFactory.GridObjectType.Grass && possibility > 95)
                {
                    // Trees are placed at grid coordinates, which match block positions.
                    Object.Instantiate(tree, new Vector3(x, 0, z), Quaternion.identity);
                }
            }
        }
    }

    public void CreateMesh()
    {
        chunkMesh = new Mesh();
        ChunkMeshFactory factory = new(size, cellSize, landTreshold, gridObjects);
        chunkMesh = factory.CreateChunkMesh();
    }
}
