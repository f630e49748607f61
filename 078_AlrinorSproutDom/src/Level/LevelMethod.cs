/*
 * Names the methods a level run can follow; with no explicit values, each member is numbered by
 * its position, so Unknown is zero and the default.
 */
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Level
{
    public enum LevelMethod
    {
        Unknown,

        /// <summary>
        /// UserEntered is one; UserDefined near the end is a different member.
        /// </summary>
        UserEntered,

        BF,

        BFFB,

        AlternateBF,

        AlternateBFFB,

        MeasureOnly,

        CheckAndAdjust,

        BBFF,

        BFBF,

        AlternateFBBF,

        SimultaneousBF,

        SimultaneousBFFB,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        SingleStretch,

        // Names that 097 (Alrinor.Sprout.Windows.Components) uses.
        CornerMeasurements,
        DoubleZ,
        LevelingUsingTapingMethod,
        OffsetMeasurements,

        // Names that 106's AlrinorXml import uses.
        HorizontalLevel,
        HorizontalStaking,
        MultipleStationLevel,
        MultipleStationStaking,
        CheckMeasurement,
        Standard,
        RoadProfileAccess,
        RoadProfile,
        ProfileAcces,
        Profile,
        HeightReference,
        Setout,
        SetoutHOnly,
        Transfer,
        Trigonometric,
        Nivellement1Way,
        AreaLines,
        AreaHeight,
        Levelloop,
        HeightTransmission,
        TrigonometricOneStation,

        // Names that 012 (Alrinor.Sprout.Windows.Components.Level) uses.
        SimpleLevelTrough,
        InstrumentTransfer,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        LevelAndSpiritLevelZero,
        // Name that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        SingleStandard,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        Height,
        // Names that 142 (Alrinor.Sprout.Windows.Components.ObjectInspector) uses.
        Other,
        ABF,
        ABFFB,
        AFBBF,
        Si,
        Si_FB,
        User,
        AverageBackForward,
        AverageBackForward_ForwardBack,
        AverageForwardBack_BackForward,
        BackBackForward_ForwardForwardBack,
        BackForward,
        BackForward_BackForward,
        BackForward_ForwardBack,
        /// <summary>
        /// None sits late in the list, so it is not zero; a default LevelMethod is Unknown, not
        /// None.
        /// </summary>
        None,
        /// <summary>
        /// SimBF and SimultaneousBF are separate values; code matching one name does not match the
        /// other.
        /// </summary>
        SimBF,
        SimBFFB,
        SimultaneousBackForward,
        SimultaneousBackForward_ForwardBack,
        /// <summary>
        /// Single here has no link to LevelMeasureMode.Single; the two enums are numbered
        /// independently.
        /// </summary>
        Single,
        UserDefined,
        UserDefined_UserDefined,
        BFFB_ABF,
        ABFFB_BF,
        /// <summary>
        /// Appending after BackFore keeps every existing number unchanged; inserting earlier shifts
        /// all members that follow.
        /// </summary>
        BackFore
    }
}
