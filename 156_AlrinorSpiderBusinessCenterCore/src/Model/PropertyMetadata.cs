/*
 * Describes one property: its category, data type, name, length, whether it is mandatory, an id
 * and a contact form entry type.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public sealed class PropertyMetadata
    {
        public PropertyCategory Category { get; set; }

        public PropertyDataType DataType { get; set; }

        public string Name { get; set; }

        public int Length { get; set; }

        public bool Mandatory { get; set; }

        public int Id { get; set; }

        public UserContactFormEntryType PropertyType { get; set; }
    }
}
