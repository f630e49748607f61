namespace Alrinor.Sprout.Dom.CoordinateSystems.Transformations
{
    /// <summary>
    /// Defines the Helmert transformation model kind.
    /// </summary>
    public enum TransformationModelKind
    {
        /// <summary>
        /// The transformation model is not specified and is undefined.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// The Bursa-Wolf model is used.
        /// </summary>
        BursaWolf = 1,

        /// <summary>
        /// The Molodensky model is used.
        /// </summary>
        Molodensky = 2,
        // Names that 070 (Alrinor.Sprout.Dom.Windows) uses.
        Helmert2D = 3,
        RotationOrigin3DHelmert = 4,
        // One-point localization: the classical 3D parameters from a single control point.
        Oscu1D = 5,
        // Names that 101 (Alrinor.Sprout.Data.TrimbleXml) uses.
        Parallel = 6,
        Similarity = 7,

        // Name that 056 (Alrinor.Sprout.Data.ShapeFile) uses: the seven-parameter shift about an origin point.
        MolodenskyBadekas = 8,
        Position3 = 9,

        // Name that 097 (Alrinor.Sprout.Windows.Components) uses.
        TwoStepsRotationAroundMarycentre = 10,
        // Names that 042 (Alrinor.Sprout.Windows.Components.Wizards) uses.
        Affine = 11,
        BurshaWolf = 12,
        BurshaWolfWeighted = 13,
        LowDistortionProjection = 14,
        Rigid = 15,
        ShiftOnly = 16,
        // Names that 138 (Alrinor.Sprout.Windows.Components.PropertyViewer) uses.
        NotAvailable = 17,
        Bursa = 18,
        BursaWolfTransformation = 19,
        Helmert = 20,
        MolodenskyTransformation = 21,
        Default = 22,
        Transformation = 23,
        HelmertMolodensky = 24,
        Unknown = 25,
        molodenski = 26,
        AbridgedMolodensky = 27,
        Unspecified = 28,
        Abridged = 29,
        Full = 30,
        None = 31,
        ThreeParameter = 32,
        ScaleAndRotate = 33
    }
}
