// Plays the Unity player's part: builds the scene the scripts expect, then runs one frame for each line of standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The island gets its MeshFilter and MeshRenderer before ChunkManager, and the tree template is
// made with new, so in the stub it stays out of the scene and FindGameObjectsWithTag later counts
// only trees placed by Instantiate.
GameObject island = new GameObject("Island");
island.AddComponent<MeshFilter>();
island.AddComponent<MeshRenderer>();
ChunkManager manager = island.AddComponent<ChunkManager>();
manager.landMaterial = new Material { name = "Land" };
manager.tree = new GameObject("Tree") { tag = "Tree" };

GameObject cameraObject = new GameObject("Main Camera");
Camera.main = cameraObject.AddComponent<Camera>();
cameraObject.AddComponent<CameraController>().moveSpeed = 10;
cameraObject.transform.position = new Vector3(25, 30, -20);

bool quit = false;
// The stub's Application.Quit only raises quitting, so this flag ends the read loop after the
// frame that handled Escape.
Application.quitting += () => quit = true;
island.SendMessage("Awake");
cameraObject.SendMessage("Awake");

string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
    {
        string[] parts = word.Split('=');
        // With no '=' the last part is the whole word; for Scroll=-1.5 the parts are Scroll and
        // -1.5, and the invariant culture reads the point the same on any machine.
        bool isNumber = float.TryParse(parts[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
        if (word == "Space" || word == "Escape")
            Input.keysDown.Add(Enum.Parse<KeyCode>(word));
        else if (parts.Length == 2 && isNumber && (parts[0] == "Horizontal" || parts[0] == "Vertical"))
            Input.axes[parts[0]] = value;
        else if (parts.Length == 2 && isNumber && parts[0] == "Scroll")
            Input.mouseScrollDelta = new Vector2(0, value);
        else
            Console.Error.WriteLine($"unknown input: {word}");
    }
    Time.deltaTime = 0.1f;
    // The map is printed only when Update leaves a different chunk object in the manager than
    // before.
    ChunkObject before = manager.currentChunkObject;
    island.SendMessage("Update");
    cameraObject.SendMessage("Update");
    // Reset clears keys, axes and scroll, so each line's input lasts exactly one frame.
    Input.Reset();

    ChunkObject chunk = manager.currentChunkObject;
    if (chunk != before)
    {
        Mesh mesh = island.GetComponent<MeshFilter>().mesh;
        GameObject[] trees = GameObject.FindGameObjectsWithTag("Tree");
        Console.WriteLine($"island: {mesh.vertices.Length} vertices, {mesh.triangles.Length / 3} triangles, " +
            $"material {island.GetComponent<MeshRenderer>().material.name}, {trees.Length} trees");
        // Higher z prints first; a cell shows T when a tree's truncated position falls in it, else
        // # for grass and ~ for any other type.
        for (int z = chunk.size - 1; z >= 0; z--)
        {
            Console.WriteLine(string.Concat(Enumerable.Range(0, chunk.size).Select(x =>
                trees.Any(tree => (int)tree.transform.position.x == x && (int)tree.transform.position.z == z) ? 'T'
                : chunk.gridObjects[x, z].type == ChunkMeshFactory.GridObjectType.Grass ? '#' : '~')));
        }
    }
    Vector3 position = cameraObject.transform.position;
    Console.WriteLine(FormattableString.Invariant($"camera ({position.x:0.0}, {position.y:0.0}, {position.z:0.0}) fov {Camera.main.fieldOfView}"));
}
if (quit)
    Console.WriteLine("quit");
