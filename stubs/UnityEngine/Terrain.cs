// Stand-in for Unity's terrain: heights and alphamaps kept in arrays, nothing drawn.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Terrain : Behaviour
    {
        public TerrainData terrainData;

        public static Terrain activeTerrain => Engine.objects.Where(o => o.activeInHierarchy)
            .Select(o => o.GetComponent<Terrain>()).FirstOrDefault(t => t != null && t.enabled);
    }

    public class SplatPrototype
    {
        public Texture2D texture;
        public Vector2 tileSize;
    }

    public struct Keyframe
    {
        public float time, value;

        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

        /// <summary>Straight lines between the keys, held flat before the first and after the last.</summary>
        public float Evaluate(float time)
        {
            // Values between keys rise in straight lines in this stub, unlike Unity, which follows
            // each key's tangents; Keyframe(time, value) sets those tangents flat, which gives
            // eased curves.
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                    return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
            }
            return keys[keys.Length - 1].value;
        }
    }

    /// <summary>Heights are stored from 0 to 1 as [y, x] and scaled by size.y; alphamaps as [y, x, layer].</summary>
    public class TerrainData : Object
    {
        float[,] heights = new float[1, 1];
        float[,,] alphamaps = new float[1, 1, 0];

        public Vector3 size = new Vector3(1, 1, 1);
        public int alphamapResolution = 1;
        public SplatPrototype[] splatPrototypes = new SplatPrototype[0];

        /// <summary>
        /// Any size is taken as given here, and the heights are cleared to zero, unlike Unity,
        /// which changes the value to a power of two plus one within its allowed range.
        /// </summary>
        public int heightmapResolution { get => heights.GetLength(0); set => heights = new float[value, value]; }
        public int heightmapWidth => heightmapResolution;
        public int heightmapHeight => heightmapResolution;
        public int alphamapWidth => alphamapResolution;
        public int alphamapHeight => alphamapResolution;
        public int alphamapLayers => splatPrototypes.Length;

        public void SetHeights(int xBase, int yBase, float[,] values)
        {
            for (int y = 0; y < values.GetLength(0); y++)
                for (int x = 0; x < values.GetLength(1); x++)
                    heights[yBase + y, xBase + x] = values[y, x];
        }

        public float GetHeight(int x, int y) => heights[y, x] * size.y;

        /// <summary>The slope in degrees at a point given from 0 to 1, from the nearest samples' neighbours.</summary>
        public float GetSteepness(float x, float y)
        {
            int last = heightmapResolution - 1;
            int i = Math.Clamp((int)Math.Round(x * last), 0, last), j = Math.Clamp((int)Math.Round(y * last), 0, last);
            int i0 = Math.Max(i - 1, 0), i1 = Math.Min(i + 1, last), j0 = Math.Max(j - 1, 0), j1 = Math.Min(j + 1, last);
            double dx = i1 > i0 ? (GetHeight(i1, j) - GetHeight(i0, j)) / ((i1 - i0) * size.x / last) : 0;
            double dz = j1 > j0 ? (GetHeight(i, j1) - GetHeight(i, j0)) / ((j1 - j0) * size.z / last) : 0;
            return (float)(Math.Atan(Math.Sqrt(dx * dx + dz * dz)) * 180 / Math.PI);
        }

        public void SetAlphamaps(int x, int y, float[,,] map)
        {
            if (alphamaps.GetLength(0) != alphamapHeight || alphamaps.GetLength(2) != alphamapLayers)
                alphamaps = new float[alphamapHeight, alphamapWidth, alphamapLayers];
            for (int row = 0; row < map.GetLength(0); row++)
                for (int column = 0; column < map.GetLength(1); column++)
                    for (int layer = 0; layer < map.GetLength(2); layer++)
                        alphamaps[y + row, x + column, layer] = map[row, column, layer];
        }

        public float[,,] GetAlphamaps(int x, int y, int width, int height)
        {
            var map = new float[height, width, alphamaps.GetLength(2)];
            for (int row = 0; row < height; row++)
                for (int column = 0; column < width; column++)
                    for (int layer = 0; layer < map.GetLength(2); layer++)
                        map[row, column, layer] = alphamaps[y + row, x + column, layer];
            return map;
        }
    }
}
