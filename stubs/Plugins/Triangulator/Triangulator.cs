// Stand-in for the community script Triangulator (polygon to triangle indices, see README).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Splits a simple polygon (no holes, no crossing edges) into triangles by cutting off ears. The
/// triangles index the given points and wind clockwise in the plane, whatever the polygon's own
/// winding, so they face a viewer looking along +z.
/// </summary>
public class Triangulator
{
    private readonly Vector2[] points;

    public Triangulator(Vector2[] points)
    {
        this.points = points;
    }

    public int[] Triangulate()
    {
        List<int> triangles = new List<int>();
        List<int> remaining = new List<int>();
        for (int i = 0; i < points.Length; i++) remaining.Add(i);
        if (remaining.Count < 3) return triangles.ToArray();

        // Work on a counter-clockwise outline: every ear then turns left.
        if (SignedArea() < 0f) remaining.Reverse();

        int guard = remaining.Count * remaining.Count;
        while (remaining.Count > 3 && guard-- > 0)
        {
            bool cut = false;
            for (int i = 0; i < remaining.Count; i++)
            {
                int prev = remaining[(i + remaining.Count - 1) % remaining.Count];
                int cur = remaining[i];
                int next = remaining[(i + 1) % remaining.Count];
                if (!IsEar(prev, cur, next, remaining)) continue;
                AddClockwise(triangles, prev, cur, next);
                remaining.RemoveAt(i);
                cut = true;
                break;
            }
            // A degenerate outline (collinear or repeated points) leaves no proper ear: cut the
            // flattest corner so the rest still gets triangles.
            if (!cut)
            {
                AddClockwise(triangles, remaining[remaining.Count - 1], remaining[0], remaining[1]);
                remaining.RemoveAt(0);
            }
        }
        if (remaining.Count == 3) AddClockwise(triangles, remaining[0], remaining[1], remaining[2]);
        return triangles.ToArray();
    }

    private float SignedArea()
    {
        float area = 0f;
        for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            area += points[j].x * points[i].y - points[i].x * points[j].y;
        return area * 0.5f;
    }

    private static float Cross(Vector2 a, Vector2 b, Vector2 c)
    {
        return (b.x - a.x) * (c.y - a.y) - (b.y - a.y) * (c.x - a.x);
    }

    private bool IsEar(int prev, int cur, int next, List<int> remaining)
    {
        Vector2 a = points[prev], b = points[cur], c = points[next];
        if (Cross(a, b, c) <= 0f) return false;
        foreach (int k in remaining)
        {
            if (k == prev || k == cur || k == next) continue;
            Vector2 p = points[k];
            if (Cross(a, b, p) >= 0f && Cross(b, c, p) >= 0f && Cross(c, a, p) >= 0f) return false;
        }
        return true;
    }

    // The ear is counter-clockwise; it is written the other way round.
    private static void AddClockwise(List<int> triangles, int a, int b, int c)
    {
        triangles.Add(a);
        triangles.Add(c);
        triangles.Add(b);
    }
}
