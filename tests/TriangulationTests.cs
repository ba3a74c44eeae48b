/*
 * Runs the Poly2Tri triangulator on small shapes without the game fixture, checking triangle
 * counts and that the triangles' areas add up to the shape's area. Points builds points from flat
 * x, y pairs and Area sums each triangle's area from the cross product of two edges, so a gap or
 * an overlap shows as a wrong total.
 */
using System;
using System.Linq;
using Poly2Tri;
using Xunit;

public class TriangulationTests
{
    private static TriangulationPoint[] Points(params double[] xy)
    {
        return Enumerable.Range(0, xy.Length / 2).Select(i => new TriangulationPoint(xy[2 * i], xy[2 * i + 1])).ToArray();
    }

    private static double Area(ITriangulatable t)
    {
        // Half the absolute cross product of two edges; for (0,0), (1,0), (0,1) that is |1·1 −
        // 0·0| / 2 = 0.5.
        return t.Triangles.Sum(p => Math.Abs((p[1].X - p[0].X) * (p[2].Y - p[0].Y) - (p[1].Y - p[0].Y) * (p[2].X - p[0].X)) / 2);
    }

    [Fact]
    public void PolygonSetTriangulatesEachPolygon()
    {
        Polygon square = new Polygon(Points(0, 0, 1, 0, 1, 1, 0, 1));
        Polygon triangle = new Polygon(Points(5, 5, 6, 5, 5, 6));
        PolygonSet set = new PolygonSet();
        set.Add(square);
        set.Add(triangle);
        P2T.Triangulate(set);
        Assert.Equal(2, square.Triangles.Count);
        Assert.Equal(1, Area(square), 9);
        Assert.Single(triangle.Triangles);
    }

    [Fact]
    public void ConcavePolygonsOfEitherWindingAreFilled()
    {
        // The arrow's area is 10 by the shoelace formula (0 + 16 − 4 + 8 + 0 = 20, halved), and
        // its 5 corners give 5 − 2 = 3 triangles.
        TriangulationPoint[] arrow = Points(0, 0, 4, 0, 4, 4, 2, 1, 0, 4);
        foreach (TriangulationPoint[] outline in new[] { arrow, arrow.Reverse().ToArray() })
        {
            Polygon polygon = new Polygon(outline);
            P2T.Triangulate(polygon);
            Assert.Equal(3, polygon.Triangles.Count);
            Assert.Equal(10, Area(polygon), 9);
        }
    }

    [Fact]
    public void PointSetCoversTheHullWithEveryPoint()
    {
        // Four hull corners and two inner points give 2·6 − 4 − 2 = 6 triangles covering the 4 by
        // 4 square, area 16.
        TriangulationPoint[] points = Points(0, 0, 4, 0, 4, 4, 0, 4, 1, 3, 2, 1);
        PointSet set = new PointSet(points);
        P2T.Triangulate(set);
        Assert.Equal(16, Area(set), 9);
        Assert.Equal(6, set.Triangles.Count);
        Assert.All(points, p => Assert.Contains(set.Triangles, t => t.Contains(p)));
    }

    [Fact]
    public void ConstrainedOutlineIsFilledInsideOnly()
    {
        // The L shape is a 3 by 1 bar plus a 1 by 2 bar, area 5, and 6 corners give 4 triangles;
        // its hull would take in the notch, so an area of 5 means only the inside was filled.
        ConstrainedPointSet outline = new ConstrainedPointSet(Points(0, 0, 3, 0, 3, 1, 1, 1, 1, 3, 0, 3));
        P2T.Triangulate(outline);
        Assert.Equal(4, outline.Triangles.Count);
        Assert.Equal(5, Area(outline), 9);
    }
}
