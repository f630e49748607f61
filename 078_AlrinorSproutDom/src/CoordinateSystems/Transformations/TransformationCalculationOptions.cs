namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    using System;

    /// <summary>
    ///   Represents a set of options to apply when the underlying transformation
    /// parameters are calculated.
    /// </summary>
    /// <remarks>
    ///   This class can be used when the standard deviations for the parameters is calculated.
    ///   For example: If the shift must always a fixed value, then the shift components 
    ///   can set disabled at this calculation. In this case the calculation should not the 
    ///   leans on errors. Another example: If the default parameters such as the Helmert3d 
    ///   transformation contain already high quality parameters, then a re-evaluation of 
    ///   all nine parameters is not necessary. Use this class to define the parameters that
    ///   should be calculated in this case.
    ///   
    ///   This class is only used for the calculation itself. For example 
    ///   <see cref="TransformationCalculationOptions.ShiftX"/> will not enable the shiftX 
    ///   parameter when the transformation is serialised and deserialised again.    
    /// </remarks>
    [Flags]
    public enum TransformationCalculationOptions
    {
        /// <summary>
        /// No parameter should be calculated.
        /// </summary>
        None = 0,

        /// <summary>
        /// The shift in x direction should be calculated.
        /// </summary>
        ShiftX = 1,

        /// <summary>
        /// The shift in y direction should be calculated.
        /// </summary>
        ShiftY = 1 << 1,

        /// <summary>
        /// The shift in z direction should be calculated.
        /// </summary>
        ShiftZ = 1 << 2,

        /// <summary>
        /// The rotation in x direction should be calculated.
        /// </summary>
        RotationX = 1 << 3,

        /// <summary>
        /// The rotation in y direction should be calculated.
        /// </summary>
        RotationY = 1 << 4,

        /// <summary>
        /// The rotation in z direction should be calculated.
        /// </summary>
        RotationZ = 1 << 5,

        /// <summary>
        /// The scale should be calculated.
        /// </summary>
        Scale = 1 << 6,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        AutomaticIterations = 128,
        CalculateBackTransformation = 256,
        EnableParametersComputation = 512,
        FirstShift = 1024,
        Height = 2048,
        HeightHelmert3DInitialValues = 4096,
        InitialValues = 8192,
        NoScale = 16384,
        ReduceEllipsoidHeight = 32768,
        Rotation = 65536,
        RotationFourParameter = 131072,
        RotationSevenParameter = 262144,
        SecondShift = 524288,
        Shift = 1048576,
        ShiftGeocentric = 2097152,
        ShiftThreeParameter = 4194304,
        SolveRotationX = 8388608,
        SolveRotationY = 16777216,
        SolveRotationZ = 33554432,
        ThirdShift = 67108864,
        UseShiftFromTpsMeasurement = 134217728,
        UseTransformation = 268435456
    }
}
