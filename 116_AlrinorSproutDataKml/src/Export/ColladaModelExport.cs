namespace Alrinor.Sprout.Data.Kml.Export
{
    /// <summary>
    /// Stands in for the COLLADA model writer, whose source (ColladaFileExport.cs) is obfuscated and
    /// left out of the build: no 3D model file is written, which callers read as a false result.
    /// </summary>
    internal abstract partial class ColladaFileExport
    {
        internal static bool TryExportBlock(object block, object path, object context, object result) => false;

        internal static bool TryExportSurface(object surface, object dataContext, object featureId, object fileName) => false;
    }
}
