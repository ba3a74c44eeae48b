/*
 * Gives one entry point for triangulating polygons, polygon sets, constrained point sets and point
 * sets. Each call creates a context for the chosen algorithm, prepares it with the input, then
 * runs the algorithm on it. Both algorithm switches fall through to DTSweep, so any algorithm
 * value ends in DTSweep.Triangulate.
 */
namespace Poly2Tri
{
    /// <summary>
    /// Facade for P2T implementation
    /// </summary>
    public static class P2T
    {
        private static TriangulationAlgorithm _defaultAlgorithm = TriangulationAlgorithm.DTSweep;

        public static void Triangulate(PolygonSet ps)
        {
            // Each polygon is triangulated on its own with a fresh context; the set is not handled
            // as one shape.
            foreach (var p in ps.Polygons)
            {
                Triangulate(p);
            }
        }

        public static void Triangulate(Polygon p)
        {
            Triangulate(_defaultAlgorithm, p);
        }

        public static void Triangulate(ConstrainedPointSet cps)
        {
            Triangulate(_defaultAlgorithm, cps);
        }

        public static void Triangulate(PointSet ps)
        {
            Triangulate(_defaultAlgorithm, ps);
        }

        public static TriangulationContext CreateContext(TriangulationAlgorithm algorithm)
        {
            switch (algorithm)
            {
                
                case TriangulationAlgorithm.DTSweep:
                default:
                    // Any algorithm value, including ones without a case, gets a DTSweepContext.
                    return new DTSweepContext();
            }
        }

        /// <summary>
        /// Triangulate a polygon using a specific triangulation algorithm
        /// </summary>
        /// <param name="algorithm"></param>
        /// <param name="t"></param>
        public static void Triangulate(TriangulationAlgorithm algorithm, ITriangulatable t)
        {
            TriangulationContext tcx = CreateContext(algorithm);
            tcx.PrepareTriangulation(t);
            Triangulate(tcx);
        }

        /// <summary>
        /// Start triangulation and fill in the TriangulationContext
        /// </summary>
        /// <param name="tcx"></param>
        public static void Triangulate(TriangulationContext tcx)
        {
            switch (tcx.Algorithm)
            {

                default:
                    // The cast needs a DTSweepContext; a context of any other type throws
                    // InvalidCastException here.
                    DTSweep.Triangulate((DTSweepContext)tcx);

                    break;
            }
        }

        public static void Warmup()
        {
        }

    }
}
