namespace Poly2Tri
{
    /// <summary>
    /// Algorithm to use when triangulating
    /// </summary>
    public enum TriangulationAlgorithm
    {
        /// <summary>Sweepline</summary>
        DTSweep
    }

    /// <summary>
    /// For internal use
    /// What kind of points we are dealing with
    /// </summary>
    public enum TriangulationMode
    {
        /// <summary>Given only unconstrained points</summary>
        Unconstrained,
        /// <summary>Given constrained points</summary>
        Constrained,
        /// <summary>Given a polygon line</summary>
        Polygon
    }

    /// <summary>
    /// For internal use
    /// Used to describe triangle points orientation clockwise or counter-clockwise
    /// </summary>
    public enum Orientation
    {
        /// <summary>Clockwise</summary>
        CW,
        /// <summary>Counter-clockwise</summary>
        CCW,
        /// <summary>Collinear</summary>
        Collinear
    }
}
