// Stand-in for the Esri ArcGIS Runtime SDK (not served on NuGet here): only the members that this repository
// calls. It holds no map engine and reaches no ArcGIS server: loading, querying and sign-in answer with nothing.
namespace Esri.ArcGISRuntime.Data
{
    public class Field
    {
        public Field(FieldType fieldType, string name, string alias, int length, object domain, bool isEditable, bool isNullable)
        {
            this.FieldType = fieldType;
            this.Name = name;
            this.Alias = alias;
            this.Length = length;
            this.IsEditable = isEditable;
            this.IsNullable = isNullable;
        }

        public FieldType FieldType { get; }

        public string Name { get; }

        public string Alias { get; }

        public int Length { get; }

        public bool IsEditable { get; }

        public bool IsNullable { get; }
    }
}
