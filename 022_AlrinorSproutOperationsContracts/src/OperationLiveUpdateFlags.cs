/*
 * Bit flags that name which derived data an operation asks to refresh live. Each member is one
 * distinct bit, so values combine with bitwise OR.
 */
using System;

namespace Alrinor.Sprout.Operations.Contracts
{
    [Flags]
    public enum OperationLiveUpdateFlags
    {
        None = (0),

        UpdateAveragedPoints = (1 << 0),
        UpdateLevelLineApplications = (1 << 1),
        UpdateImagePoints = (1 << 2),
        UpdateFeatures = (1 << 3),
        UpdateSurfaces = (1 << 4),
        UpdateAveragedChains = (1 << 5),
        UpdateCogoApplications = (1 << 6),

        /// <summary>
        /// The union of all seven single-bit values, 0x7F (127); a new flag must be added here too
        /// to be included.
        /// </summary>
        UpdateAll = (UpdateAveragedPoints | UpdateLevelLineApplications | UpdateImagePoints | UpdateFeatures | UpdateSurfaces | UpdateAveragedChains | UpdateCogoApplications)
    }
}
