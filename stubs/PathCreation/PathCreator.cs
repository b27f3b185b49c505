// Small working replacement of PathCreation, written from its callers: a path of straight segments
// through given points in world space, with the nearest-point and point-at-distance look-ups.
using UnityEngine;

namespace PathCreation
{
    public enum EndOfPathInstruction { Stop }

    public class PathCreator : MonoBehaviour
    {
        public VertexPath path;
    }

    public class VertexPath
    {
        readonly Vector3[] points;

        public VertexPath(params Vector3[] points) { this.points = points; }

        /// <summary>The distance along the path of the path's point nearest to the given position.</summary>
        public float GetClosestDistanceAlongPath(Vector3 worldPoint)
        {
            float best = float.MaxValue, bestDistance = 0, travelled = 0;
            for (int i = 0; i + 1 < points.Length; i++)
            {
                Vector3 segment = points[i + 1] - points[i];
                float length = Vector3.Distance(points[i], points[i + 1]);
                float t = length == 0 ? 0 : System.Math.Clamp(Vector3.Dot(worldPoint - points[i], segment) / (length * length), 0, 1);
                float gap = Vector3.Distance(worldPoint, points[i] + segment * t);
                if (gap < best)
                {
                    best = gap;
                    bestDistance = travelled + t * length;
                }
                travelled += length;
            }
            return bestDistance;
        }

        /// <summary>The point at that distance along the path; Stop holds it between the two ends.</summary>
        public Vector3 GetPointAtDistance(float distance, EndOfPathInstruction endOfPathInstruction)
        {
            for (int i = 0; i + 1 < points.Length; i++)
            {
                float length = Vector3.Distance(points[i], points[i + 1]);
                if (distance <= length) return points[i] + (points[i + 1] - points[i]) * (distance <= 0 || length == 0 ? 0 : distance / length);
                distance -= length;
            }
            return points[points.Length - 1];
        }
    }
}
