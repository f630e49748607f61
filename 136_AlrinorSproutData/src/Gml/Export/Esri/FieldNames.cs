namespace Alrinor.Sprout.Data.Gml.Export.Esri
{
    /// <summary>
    /// The names of the fields that every exported feature class has.
    /// </summary>
    internal static class FieldNames
    {
        internal const string ObjectId = "OBJECTID";

        internal const string ShapeFieldName = "SHAPE";
    }
}
