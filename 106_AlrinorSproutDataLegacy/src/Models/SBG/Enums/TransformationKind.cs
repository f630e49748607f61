namespace Alrinor.Sprout.Data.Legacy.Models.SBG.Enums
{
    /// <summary>
    /// Kind of a local transformation record; written as its number.
    /// </summary>
    internal enum TransformationKind
    {
        TransformationUnknown,
        Helmert2D,
        Helmert3D,
        Affine2D,
        Affine3D,
        Trans2D,
        Trans3D,
        TransRot2D,
        TransRot3D,
        Baseline,
        PointDir2D,
        Helmert2DHeightDiff,
        Helmert2DSlopePlane,
        Helmert2DCorrGrid,
        Helmert2DDiffModel,
        TransRot2DHeightDiff,
        TransRot2DSlopePlane
    }
}
