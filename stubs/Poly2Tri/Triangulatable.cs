// Stand-in for the rest of the Poly2Tri library, written from P2T.cs alone: the points and the
// three kinds of input that P2T.Triangulate takes.
using System.Collections.Generic;

namespace Poly2Tri
{
    public class TriangulationPoint
    {
        public double X;
        public double Y;

        public TriangulationPoint(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    public interface ITriangulatable
    {
        IList<TriangulationPoint> Points { get; }
        /// <summary>Each triangle is an array of three of the points</summary>
        IList<TriangulationPoint[]> Triangles { get; }
        TriangulationMode TriangulationMode { get; }
    }

    /// <summary>
    /// Free points: the triangles cover their convex hull, every point a corner.
    /// </summary>
    public class PointSet : ITriangulatable
    {
        public PointSet(IEnumerable<TriangulationPoint> points)
        {
            Points = new List<TriangulationPoint>(points);
        }

        public IList<TriangulationPoint> Points { get; }
        public IList<TriangulationPoint[]> Triangles { get; } = new List<TriangulationPoint[]>();

        public virtual TriangulationMode TriangulationMode
        {
            get { return TriangulationMode.Unconstrained; }
        }
    }

    /// <summary>
    /// The points in order are a closed outline whose edges are kept; its inside is filled.
    /// </summary>
    public class ConstrainedPointSet : PointSet
    {
        public ConstrainedPointSet(IEnumerable<TriangulationPoint> points) : base(points)
        {
        }

        public override TriangulationMode TriangulationMode
        {
            get { return TriangulationMode.Constrained; }
        }
    }

    /// <summary>
    /// A simple polygon of either winding.
    /// </summary>
    public class Polygon : PointSet
    {
        public Polygon(IEnumerable<TriangulationPoint> points) : base(points)
        {
        }

        public override TriangulationMode TriangulationMode
        {
            get { return TriangulationMode.Polygon; }
        }
    }

    public class PolygonSet
    {
        private readonly List<Polygon> polygons = new List<Polygon>();

        public IEnumerable<Polygon> Polygons
        {
            get { return polygons; }
        }

        public void Add(Polygon p)
        {
            polygons.Add(p);
        }
    }
}
