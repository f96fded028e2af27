/*
 * Space builds a fresh chunk, shows its mesh with the land material on this object and scatters
 * trees; Escape quits.
 */
using UnityEngine;

public class ChunkManager : MonoBehaviour
{
    public int cellSize = 1;
    public Material landMaterial;
    public GameObject tree;
    public ChunkObject currentChunkObject;

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Space))
        {
            currentChunkObject = new ChunkObject();
            currentChunkObject.CreateMesh();
            MeshFilter meshFilter = GetComponent<MeshFilter>();
            GetComponent<MeshRenderer>().material = landMaterial;
            meshFilter.mesh = currentChunkObject.chunkMesh;
            // Must follow CreateMesh, which gives cells the Grass type that tree placement checks.
            currentChunkObject.AddTrees(tree);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }

    }

}
