namespace Alrinor.Sprout.Data.LandXml.Export
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Stakeout.Applications;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Utility;

    using Exceptions;

    /// <summary>
    ///   The class encapsulating a HeXmlLandXml version (Landxml 1.2 + vendor extensions) file.
    /// </summary>
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
    }
}
