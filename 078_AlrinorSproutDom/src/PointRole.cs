namespace Alrinor.Sprout.Dom
{
    /// <summary>
    /// Role of a technical point.
    /// </summary>
    public enum PointRole
    {
        /// <summary>
        /// Values are grouped in blocks of ten, with subroles numbered inside a block, e.g.
        /// Adjusted 120 and AdjustedTraverse 121.
        /// </summary>
        Unknown = 0,
        UserEntered = 1,

        /// <summary>
        /// A point that is new in the survey.
        /// </summary>
        New = 2,

        /// <summary>
        /// A point whose position is known beforehand.
        /// </summary>
        Known = 3,
        Navigated = 10,
        SPP = 20,
        Offset = 30,
        Automatic = 40,
        Calculated = 50,
        Scanned = 60,
        Measured = 70,
        LevelMeasured = 80,
        LevelMeasuredReduced = 81,
        TPSMeasured = 90,
        TPSMeasuredReflectorless = 91,
        TPSMeasuredReflector = 92,
        TPSMeasuredReduced = 93,
        GNSSMeasured = 100,
        GNSSMeasuredPP = 101,
        GNSSMeasuredRTK = 102,
        GNSSCodeMeasuredPP = 103,
        GNSSCodeMeasuredRTK = 104,
        GNSSFloatMeasuredPP = 105,
        GNSSFloatMeasuredRTK = 106,
        GNSSPhaseMeasuredPP = 107,
        GNSSPhaseMeasuredRTK = 108,
        /// <summary>
        /// The PPP and PPXRTK roles use four-digit values such as 1084, outside the 100 block, so
        /// range tests on the 100 to 109 block miss them.
        /// </summary>
        GNSSPhaseMeasuredPPPConverging = 1084,
        GNSSPhaseMeasuredPPPConverged = 1086,
        GNSSPhaseMeasuredPPXRTK = 1088,
        GNSSPhaseMeasuredXRTK = 109,
        Averaged = 110,
        Adjusted = 120,
        AdjustedTraverse = 121,
        AdjustedLeastSquare = 122,
        AdjustedLevel = 123,
        AdjustedLeastSquare1D = 124,
        AdjustedLeastSquare2D = 125,
        AdjustedLeastSquare1D_2D = 126,
        AdjustedLeastSquare2D_1D = 127,
        Setup = 130,
        LevelSetup = 131,
        TPSSetup = 132,
        GNSSSetup = 133,
        Control = 140,
        ControlFixed1D = 150,
        ControlFixed2D = 151,
        ControlFixed3D = 152,

        // Names that 075 (Alrinor.Sprout.Dom.Persistence) uses.
        GNSSBaseStation = 1089
    }
}
