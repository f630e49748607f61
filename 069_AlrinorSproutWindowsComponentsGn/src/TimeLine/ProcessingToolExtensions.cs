/*
 * Picks the timeline brush for one processing tool or for a set of tools that covers an interval.
 * The single-tool overload maps each handled enum value to a fixed brush, and anything else
 * throws. The set overload returns a tool brush only when the set falls into exactly one tool
 * group; otherwise it falls back to the raw-data brushes, as Unknown does.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
    internal static class ProcessingToolExtensions
    {
        /// <summary>
        /// Relative and SingleBaseRTK share the rover brush. Values not tested below are rejected
        /// rather than given a default colour.
        /// </summary>
        public static Brush GetBrush(this Alrinor.Sprout.Dom.Gnss.ProcessingTool processingTool, bool rawDataAvailable)
        {
            // For Unknown, the raw-data flag alone picks between the two interval brushes.
            if (processingTool == Alrinor.Sprout.Dom.Gnss.ProcessingTool.Unknown)
            {
                if (!rawDataAvailable)
                {
                    return TimelineBrushes.NoRawDataAvailableIntervalBrush;
                }
                return TimelineBrushes.RawDataAvailableIntervalBrush;
            }

            if (processingTool == Alrinor.Sprout.Dom.Gnss.ProcessingTool.Skyplot)
            {
                return TimelineBrushes.ReferenceBrush;
            }

            if (processingTool == Alrinor.Sprout.Dom.Gnss.ProcessingTool.Relative ||
                processingTool == Alrinor.Sprout.Dom.Gnss.ProcessingTool.SingleBaseRTK)
            {
                return TimelineBrushes.RoverBrush;
            }

            if (processingTool == Alrinor.Sprout.Dom.Gnss.ProcessingTool.SPP)
            {
                return TimelineBrushes.SPPBrush;
            }

            if (processingTool == Alrinor.Sprout.Dom.Gnss.ProcessingTool.NetworkAdjustment)
            {
                return TimelineBrushes.AutoProcessingBrush;
            }

            // Reached by any value not matched above, including integers cast to the enum.
            throw new ArgumentOutOfRangeException(nameof(processingTool), processingTool, null);
        }

        /// <summary>
        /// A null set, an empty set or a set mixing groups all reach the raw-data fallback at the
        /// end. Values other than the five tested ones are ignored, so {Skyplot, Unknown} still
        /// gives the reference brush.
        /// </summary>
        public static Brush GetBrush(this HashSet<Alrinor.Sprout.Dom.Gnss.ProcessingTool> processingTools, bool rawDataAvailable)
        {
            if (processingTools != null)
            {
                // Skyplot must appear with none of the four other tested tools.
                if (processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.Skyplot) &&
                    !processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.Relative) &&
                    !processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.SingleBaseRTK) &&
                    !processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.SPP) &&
                    !processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.NetworkAdjustment))
                {
                    return TimelineBrushes.ReferenceBrush;
                }
                // Relative and SingleBaseRTK count as one group, so {Relative, SingleBaseRTK}
                // returns the rover brush, while {Relative, SPP} matches no branch.
                if (!processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.Skyplot) &&
                    (processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.Relative) ||
                     processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.SingleBaseRTK)) &&
                    !processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.SPP) &&
                    !processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.NetworkAdjustment))
                {
                    return TimelineBrushes.RoverBrush;
                }
                if (!processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.Skyplot) &&
                    !processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.Relative) &&
                    !processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.SingleBaseRTK) &&
                    processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.SPP) &&
                    !processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.NetworkAdjustment))
                {
                    return TimelineBrushes.SPPBrush;
                }
                // Each of the four tests excludes every other group, so their order does not
                // change the result.
                if (!processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.Skyplot) &&
                    !processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.Relative) &&
                    !processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.SingleBaseRTK) &&
                    !processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.SPP) &&
                    processingTools.Contains(Alrinor.Sprout.Dom.Gnss.ProcessingTool.NetworkAdjustment))
                {
                    return TimelineBrushes.AutoProcessingBrush;
                }
            }

            // Mixed sets such as {Skyplot, SPP} land here and are drawn only by raw-data
            // availability.
            if (!rawDataAvailable)
            {
                return TimelineBrushes.NoRawDataAvailableIntervalBrush;
            }
            return TimelineBrushes.RawDataAvailableIntervalBrush;
        }
    }
}
