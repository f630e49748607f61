namespace Alrinor.Sprout.Geometry
{
    /// <summary>
    /// Argument names and messages of the curve evaluators.
    /// </summary>
    internal static class StringLiterals
    {
        internal const string ParameterPoints = "points";
        internal const string ParameterShape = "shape";
        internal const string ParameterShapeevaluatorSmoothness = "ShapeEvaluator.Smoothness";
        internal const string ParameterSmoothness = "The smoothness must lie between 0 and 1.";
        internal const string ParameterSpline = "spline";
    }
}
