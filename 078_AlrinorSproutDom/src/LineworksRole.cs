/*
 * Numbers the roles a point can play when building lines, curves, splines, three-point curves and
 * areas, in begin, continue, end, close and reopen steps.
 */
namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Role of a point in the linework.
    /// </summary>
    public enum LineworksRole
    {
        /// <summary>
        /// Zero means the point takes no linework role.
        /// </summary>
        None = 0,
        BeginArea = 1,
        BeginCurve = 2,
        BeginLine = 3,
        BeginSpline = 4,
        BeginThreePtCurve = 5,
        CenterArea = 6,
        CloseArea = 7,
        ContinueArea = 8,
        ContinueCurve = 9,
        ContinueLine = 10,
        ContinueSpline = 11,
        ContinueThreePtCurve = 12,
        EndCurve = 13,
        EndLine = 14,
        EndSpline = 15,
        EndThreePtCurve = 16,
        ReopenLastArea = 17,
        ReopenLastLine = 18,
        CloseLine = 19,
        Close = 20
    }
}
