// Stand-in for the rest of the Poly2Tri library, written from P2T.cs alone: the context and the
// triangulation itself, a sweep for free points and ear clipping for closed outlines.
using System.Collections.Generic;
using System.Linq;

namespace Poly2Tri
{
    public abstract class TriangulationContext
    {
        public abstract TriangulationAlgorithm Algorithm { get; }
        public ITriangulatable Triangulatable { get; private set; }

        public virtual void PrepareTriangulation(ITriangulatable t)
        {
            Triangulatable = t;
            t.Triangles.Clear();
        }
    }

    public class DTSweepContext : TriangulationContext
    {
        public override TriangulationAlgorithm Algorithm
        {
            get { return TriangulationAlgorithm.DTSweep; }
        }
    }

    public static class DTSweep
    {
        public static void Triangulate(DTSweepContext tcx)
        {
            ITriangulatable t = tcx.Triangulatable;
            if (t.TriangulationMode == TriangulationMode.Unconstrained)
            {
                Sweep(t.Points, t.Triangles);
            }
            else
            {
                ClipEars(t.Points, t.Triangles);
            }
        }

        /// <summary>
        /// Takes the points from left to right, joining each to the edges of the hull so far that
        /// it sees from outside.
        /// </summary>
        private static void Sweep(IList<TriangulationPoint> input, IList<TriangulationPoint[]> triangles)
        {
            List<TriangulationPoint> points = input.OrderBy(p => p.X).ThenBy(p => p.Y).ToList();
            // The first points may lie on one line: the first point off it is joined to all of them.
            int k = 2;
            while (k < points.Count && Orient(points[0], points[1], points[k]) == Orientation.Collinear)
            {
                k++;
            }
            if (k >= points.Count)
            {
                return;
            }
            List<TriangulationPoint> hull = points.GetRange(0, k);
            if (Orient(points[0], points[k - 1], points[k]) == Orientation.CW)
            {
                hull.Reverse();
            }
            for (int i = 0; i + 1 < hull.Count; i++)
            {
                triangles.Add(new[] { hull[i], hull[i + 1], points[k] });
            }
            hull.Add(points[k]);

            // The hull runs counter-clockwise; an edge is seen from a point on its right.
            foreach (TriangulationPoint p in points.Skip(k + 1))
            {
                int start = Enumerable.Range(0, hull.Count).FirstOrDefault(i => !Sees(hull, i - 1, p) && Sees(hull, i, p), -1);
                if (start < 0)
                {
                    continue;
                }
                hull = hull.Skip(start).Concat(hull.Take(start)).ToList();
                int end = 0;
                while (Sees(hull, end, p))
                {
                    triangles.Add(new[] { hull[end + 1], hull[end], p });
                    end++;
                }
                hull.RemoveRange(1, end - 1);
                hull.Insert(1, p);
            }
        }

        private static bool Sees(List<TriangulationPoint> hull, int edge, TriangulationPoint p)
        {
            int i = (edge + hull.Count) % hull.Count;
            return Orient(hull[i], hull[(i + 1) % hull.Count], p) == Orientation.CW;
        }

        /// <summary>
        /// Cuts off, one at a time, a corner that turns the outline's way and holds no other point.
        /// </summary>
        private static void ClipEars(IList<TriangulationPoint> outline, IList<TriangulationPoint[]> triangles)
        {
            List<TriangulationPoint> rest = outline.ToList();
            double area = 0;
            for (int i = 0; i < rest.Count; i++)
            {
                TriangulationPoint a = rest[i], b = rest[(i + 1) % rest.Count];
                area += a.X * b.Y - b.X * a.Y;
            }
            Orientation winding = area > 0 ? Orientation.CCW : Orientation.CW;
            Orientation outside = area > 0 ? Orientation.CW : Orientation.CCW;

            int corner = 0, misses = 0;
            while (rest.Count > 3 && misses < rest.Count)
            {
                corner %= rest.Count;
                TriangulationPoint a = rest[(corner + rest.Count - 1) % rest.Count], b = rest[corner], c = rest[(corner + 1) % rest.Count];
                bool ear = Orient(a, b, c) == winding && !rest.Any(p => p != a && p != b && p != c
                    && Orient(a, b, p) != outside && Orient(b, c, p) != outside && Orient(c, a, p) != outside);
                if (ear)
                {
                    triangles.Add(new[] { a, b, c });
                    rest.RemoveAt(corner);
                    misses = 0;
                }
                else
                {
                    corner++;
                    misses++;
                }
            }
            if (rest.Count == 3)
            {
                triangles.Add(rest.ToArray());
            }
        }

        private static Orientation Orient(TriangulationPoint a, TriangulationPoint b, TriangulationPoint c)
        {
            double turn = (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
            return turn > 1e-12 ? Orientation.CCW : turn < -1e-12 ? Orientation.CW : Orientation.Collinear;
        }
    }
}
