namespace Alrinor.Sprout.Dom.Averaging

{
using System;
using System.Linq;
using System.CodeDom.Compiler;

/// <summary>
/// Defines the values for <see cref="AveragingUsage"/>.
/// </summary>
[Flags]
public enum AveragingUsage
{
        /// <summary>
        /// Automatically checks for position and height tolerance
        /// </summary>
        Automatically = 0,

        /// <summary>
        /// Always exclude from adjustment computation
        /// </summary>
        ForceExclude = 1,

        /// <summary>
        /// Always include
        /// </summary>
        ForceInclude = 2,

        /// <summary>
        /// Mask of the ForceExclude (1) and ForceInclude (2) bits, not a usage of its own. AND a
        /// value with it to read the forced choice: ForceInclude | ExcludeHeight (10) &amp; 3 gives
        /// 2, and a result of 0 means Automatically.
        /// </summary>
        Usage = 3,

        /// <summary>
        /// Always exclude position from adjustment
        /// </summary>
        ExcludePosition = 4,

        /// <summary>
        /// Always exclude height from adjustment
        /// </summary>
        ExcludeHeight = 8,

        /// <summary>
        /// Always exclude position and height from adjustment
        /// </summary>
        ExcludePositionAndHeight = 12,

        /// <summary>
        /// Ignore point completely
        /// </summary>
        Ignore = 16,
        Exclude = 32,
        Include = 64,
        AlwaysUseForNetwork = 128,
        Default = 256,
        InclAndMeanPoints = 512,
        InclNotMeanPoints = 1024,
        None = 2048,
        UsedForAveraging = 4096,
        Excluded = 8192
}

}
