/*
 * Runs the scripts on the stub engine under xUnit, building the island and camera as the example
 * host does and driving each frame by hand: input goes into the static Input, Update is sent, then
 * Input is reset. The tests check that Space builds a mesh and a grid with a water border and
 * trees only on grass, and replaces those trees on the next Space. They also check that Escape
 * raises Application.quitting, that the camera moves and zooms within limits, and that
 * ChunkMeshFactory adds side faces only where grass meets water.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's input, time and scene are static and shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Axes and scroll set by the caller before this call are consumed by this one Update, and
    /// Reset clears them so nothing leaks into the next frame or test.
    /// </summary>
    static void Frame(GameObject gameObject, params KeyCode[] keys)
    {
        Input.keysDown.UnionWith(keys);
        gameObject.SendMessage("Update");
        Input.Reset();
    }

    static (GameObject, ChunkManager) Island()
    {
        GameObject island = new GameObject("Island");
        island.AddComponent<MeshFilter>();
        island.AddComponent<MeshRenderer>();
        ChunkManager manager = island.AddComponent<ChunkManager>();
        manager.landMaterial = new Material { name = "Land" };
        manager.tree = new GameObject("Tree") { tag = "Tree" };
        return (island, manager);
    }

    static Camera MainCamera()
    {
        GameObject cameraObject = new GameObject("Main Camera");
        Camera.main = cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<CameraController>().moveSpeed = 10;
        cameraObject.SendMessage("Awake");
        return Camera.main;
    }

    [Fact]
    public void SpaceMakesAnIslandWithTreesOnGrass()
    {
        (GameObject island, ChunkManager manager) = Island();
        Frame(island, KeyCode.Space);

        Mesh mesh = island.GetComponent<MeshFilter>().mesh;
        Assert.Same(manager.currentChunkObject.chunkMesh, mesh);
        // Each quad takes four vertices and six indices for its two triangles, so 100 vertices
        // must come with 150 indices.
        Assert.Equal(mesh.vertices.Length / 4 * 6, mesh.triangles.Length);
        Assert.Same(manager.landMaterial, island.GetComponent<MeshRenderer>().material);
        GridObject[,] cells = manager.currentChunkObject.gridObjects;
        // Indices 0 to 49 cover all four edges of a 50 by 50 grid, so every border cell must be
        // water.
        for (int i = 0; i < 50; i++)
        {
            foreach (GridObject cell in new[] { cells[i, 0], cells[i, 49], cells[0, i], cells[49, i] })
            {
                Assert.Equal(ChunkMeshFactory.GridObjectType.Water, cell.type);
            }
        }
        Assert.Contains(cells.Cast<GridObject>(), cell => cell.type == ChunkMeshFactory.GridObjectType.Grass);
        GameObject[] trees = GameObject.FindGameObjectsWithTag("Tree");
        Assert.NotEmpty(trees);
        Assert.All(trees, tree => Assert.Equal(ChunkMeshFactory.GridObjectType.Grass,
            cells[(int)tree.transform.position.x, (int)tree.transform.position.z].type));

        Frame(island, KeyCode.Space);
        // None of the first island's trees may still be in the scene after the second Space.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Tree").Intersect(trees));
    }

    [Fact]
    public void EscapeQuits()
    {
        (GameObject island, _) = Island();
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Frame(island, KeyCode.Escape);
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void CameraMovesAlongForwardAndRight()
    {
        Camera camera = MainCamera();
        camera.transform.position = new Vector3(25, 30, -20);
        Time.deltaTime = 0.1f;
        Input.axes["Vertical"] = 1;
        Input.axes["Horizontal"] = -0.5f;
        Frame(camera.gameObject);

        Vector3 position = camera.transform.position;
        Assert.Equal(24.5f, position.x, 4);
        Assert.Equal(30f, position.y, 4);
        // Vertical 1 times moveSpeed 10 times 0.1 s moves z from -20 to -19 along forward;
        // Horizontal -0.5 gives -0.5, moving x from 25 to 24.5 along right; y stays at 30.
        Assert.Equal(-19f, position.z, 4);
    }

    [Fact]
    public void WheelStepsFieldOfViewWithinLimits()
    {
        Camera camera = MainCamera();
        // Thirty-three frames: 1, -1, -1, then ten of 1, then twenty of -1; the asserts expect
        // steps of 5 with a positive wheel narrowing the view.
        float[] seen = new[] { 1, -1, -1 }.Concat(Enumerable.Repeat(1, 10)).Concat(Enumerable.Repeat(-1, 20)).Select(scroll =>
        {
            Input.mouseScrollDelta = new Vector2(0, scroll);
            Frame(camera.gameObject);
            return camera.fieldOfView;
        }).ToArray();

        Assert.Equal(new[] { 45f, 50f, 55f }, seen.Take(3));
        // Ten steps down from 55 would reach 5, so 15 here means the floor was hit; twenty steps
        // up from 15 would pass 90, the ceiling.
        Assert.Equal(15f, seen[12]);
        Assert.Equal(90f, seen[^1]);
    }

    [Fact]
    public void GrassGetsSideFacesOnlyTowardsWater()
    {
        // A 3 x 3 chunk of grass with one water cell at x 0, z 1.
        GridObject[,] cells = new GridObject[3, 3];
        for (int x = 0; x < 3; x++)
        {
            for (int z = 0; z < 3; z++)
            {
                cells[x, z] = new GridObject { heightValue = x == 0 && z == 1 ? 0.1f : 0.9f };
            }
        }
        Vector3[] vertices = new ChunkMeshFactory(3, 1, 0.4f, cells).CreateChunkMesh().vertices;

        // Every four consecutive vertices form one face; its centre is the mean of its corners,
        // and sorting the strings makes the check independent of face order.
        string[] faceCentres = Enumerable.Range(0, vertices.Length / 4).Select(face =>
        {
            Vector3[] corners = vertices.Skip(face * 4).Take(4).ToArray();
            return FormattableString.Invariant($"{corners.Average(v => v.x)} {corners.Average(v => v.y)} {corners.Average(v => v.z)}");
        }).OrderBy(centre => centre).ToArray();
        // The sides sit between water at cell (0, 1) and its grass neighbours at x 1, z 0 and z 2;
        // grass-to-grass edges and the chunk's outer edges get none.
        string[] expected = new[]
        {
            "0 0 1",                                  // the water tile, level at 0
            "0 0.5 0", "0 0.5 2", "1 0.5 0", "1 0.5 1", "1 0.5 2", "2 0.5 0", "2 0.5 1", "2 0.5 2", // grass tops
            "0.5 0 1", "0 0 0.5", "0 0 1.5",          // the grass sides facing the water
        }.OrderBy(centre => centre).ToArray();
        Assert.Equal(expected, faceCentres);
    }
}
