// Stand-in for Unity's Physics: gravity and Raycast against enabled colliders on active objects, each an axis-aligned box.
namespace UnityEngine
{
    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        /// <summary>
        /// The nearest enabled collider on an active object in layerMask ((1 &lt;&lt; layer) &amp; mask) that the ray
        /// enters within maxDistance. A ray starting inside a box does not hit that box.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo,
                                   float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            double len = System.Math.Sqrt((double)direction.x * direction.x + (double)direction.y * direction.y
                                          + (double)direction.z * direction.z);
            if (len < 1e-12 || float.IsNaN(maxDistance) || maxDistance < 0f) return false;
            double[] o = { origin.x, origin.y, origin.z };
            double[] d = { direction.x / len, direction.y / len, direction.z / len };

            Collider best = null;
            double bestDist = double.PositiveInfinity;
            foreach (Collider col in Object.FindObjectsOfType<Collider>())
            {
                if (col == null || !col.enabled) continue;
                GameObject go = col.gameObject;
                if (go == null || !go.activeInHierarchy) continue;
                if (((1 << go.layer) & layerMask) == 0) continue;

                Vector3 c, h;
                col.GetWorldBox(out c, out h);
                double[] min = { c.x - h.x, c.y - h.y, c.z - h.z };
                double[] max = { c.x + h.x, c.y + h.y, c.z + h.z };
                double t;
                if (!Enter(o, d, min, max, out t)) continue;
                if (t > maxDistance || t >= bestDist) continue;
                best = col;
                bestDist = t;
            }
            if (best == null) return false;
            hitInfo.collider = best;
            hitInfo.distance = (float)bestDist;
            return true;
        }

        // Slab test: the distance at which the ray enters the box; false if it misses or starts inside.
        private static bool Enter(double[] o, double[] d, double[] min, double[] max, out double tEnter)
        {
            double tmin = double.NegativeInfinity, tmax = double.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (o[i] < min[i] || o[i] > max[i]) { tEnter = 0; return false; }
                    continue;
                }
                double t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                if (t1 > t2) { double tmp = t1; t1 = t2; t2 = tmp; }
                if (t1 > tmin) tmin = t1;
                if (t2 < tmax) tmax = t2;
            }
            tEnter = tmin;
            return tmin <= tmax && tmin >= 0;
        }
    }
}
