// Stand-in for the Unity engine: Vector3Int.
using System;

namespace UnityEngine
{
    /// <summary>A 3D vector of ints; usable as a dictionary key.</summary>
    public struct Vector3Int
    {
        public int x;
        public int y;
        public int z;

        public Vector3Int(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
