using UnityEngine;

/// <summary>
/// This class is used to hold all mesh data for a block such as direction, vertices and faces
/// </summary>
public static class BlockMeshData
{
    /// <summary>
    /// Returns the four corners of one face, scaled about the block centre and then moved to the
    /// block position. With blockScale 0.5 and position (2,0,3), corner (1,1,1) becomes
    /// (2.5,0.5,3.5).
    /// </summary>
    public static Vector3[] MakeFaceVertices (BlockDirection direction, float blockScale, Vector3 blockPosition)
    {
        Vector3[] faceVertices = new Vector3[4];
        for (var i = 0; i < faceVertices.Length; i++)
        {
            faceVertices[i] = BlockMeshData.vertices[BlockMeshData.faceTriangles[(int)direction][i]] * blockScale + blockPosition;
        }
        return faceVertices;
    }

    /// <summary>
    /// This order must match the rows of faceTriangles and neighbourOffsets, because all three are
    /// indexed by (int)direction.
    /// </summary>
    public enum BlockDirection
    {
        North, East, South, West, Up, Down
    }

    /// <summary>
    /// Cube corners sit at ±1, so a scale of half the block size gives a block of full size.
    /// </summary>
    public static Vector3[] vertices = new Vector3[]
    {
        new Vector3( 1, 1, 1 ),    // 0: Right Up Forward
	    new Vector3( -1, 1, 1 ),   // 1: Left Up Forward
	    new Vector3( -1, -1, 1 ),  // 2: Left Down Forward
	    new Vector3( 1, -1, 1 ),   // 3: Right Down Forward
	    
	    new Vector3( -1, 1, -1 ),  // 4: Left Up Back
	    new Vector3( 1, 1, -1 ),   // 5: Right Up Back
	    new Vector3( 1, -1, -1 ),  // 6: Right Down Back
	    new Vector3( -1, -1, -1 )  // 7: Left Down Back
    };

    // The ordering of the vertices is important for the face lighting to be correct, specificall the first 2 vertices.
    public static int[][] faceTriangles = new int[][]
    {
         new int[] { 0, 1, 2, 3 },   // North Z+,
         new int[] { 5, 0, 3, 6 },   // East  X+,
         new int[] { 4, 5, 6, 7 },   // South Z-,
         new int[] { 1, 4, 7, 2 },   // West  X-,
         new int[] { 5, 4, 1, 0 },   // Up    Y+,
         new int[] { 3, 2, 7, 6 }    // Down  Y-
    };

    public static Vector3[] neighbourOffsets = new Vector3[]
    {
         new Vector3( 0, 0, 1 ),    // Neighbour to the North
	     new Vector3( 1, 0, 0 ),     // Neighbour to the East
	     new Vector3( 0, 0, -1 ),   // Neighbour to the South
	     new Vector3( -1, 0, 0 ),    // Neighbour to the West
	     new Vector3( 0, 1, 0 ),     // Neighbour to the Up
	     new Vector3( 0, -1, 0 )     // Neighbour to the Down
    };
}
