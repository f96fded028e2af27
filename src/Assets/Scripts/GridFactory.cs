/*
 * Generates an island-shaped height map: seeded Perlin noise minus a falloff that rises from 0 at
 * the centre to 1 at the edges.
 */
using UnityEngine;

public class GridFactory
{
    private int size;
    private float noiseScale;
    private float falloffValue;

    public GridFactory(int gridSize, float gridNoiseScale, float gridFalloffValue)
    {
        size = gridSize;
        noiseScale = gridNoiseScale;
        falloffValue = gridFalloffValue;
    }

    public float[,] CreateGrid()
    {
        float[,] noiseMap = GenerateNoise();
        float[,] falloffMap = GenerateFalloff();
        for (int x = 0; x < size; x++)
        {
            for (int z = 0; z < size; z++)
            {
                // Subtraction pushes border cells to about zero or below, under the land
                // threshold.
                noiseMap[x, z] = noiseMap[x, z] - falloffMap[x, z];
            }
        }
        return noiseMap;
    }

    private float[,] GenerateFalloff()
    {
        float[,] falloffMap = new float[size, size];

        for (int x = 0; x < size; x++)
        {
            for (int z = 0; z < size; z++)
            {

                // Maps 0..size-1 to -1..just under 1; with size 50, x = 0 gives -1 and x = 49
                // gives 0.96.
                float xValue = x / (float)size * 2 - 1;
                float zValue = z / (float)size * 2 - 1;

                float v = Mathf.Max(Mathf.Abs(xValue), Mathf.Abs(zValue));
                // With exponent 3, v = 0.5 gives 0.125 / (0.125 + 1.1³) ≈ 0.09, while v = 1 gives
                // exactly 1.
                falloffMap[x, z] = Mathf.Pow(v, falloffValue) / (Mathf.Pow(v, falloffValue) + Mathf.Pow(2.2f - 2.2f * v, falloffValue));
            }
        }
        return falloffMap;
    }

    public float[,] GenerateNoise()
    {
        float[,] noiseMap = new float[size, size];

        // Random offsets sample a different noise region, so each grid differs.
        Vector2 noiseSeed = new(Random.Range(-10000f, 10000f), Random.Range(-10000f, 10000f));
        for (int x = 0; x < size; x++)
        {
            for (int z = 0; z < size; z++)
            {
                noiseMap[x, z] = Mathf.PerlinNoise(x * noiseScale + noiseSeed.x, z * noiseScale + noiseSeed.y);
            }
        }
        return noiseMap;
    }
}
