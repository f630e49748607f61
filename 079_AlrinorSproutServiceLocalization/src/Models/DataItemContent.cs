/*
 * Holds a name and a type string for one entry in DataItem.Content.
 */
namespace Alrinor.Sprout.Service.Localization.Contracts.Models
{
    public sealed class DataItemContent
    {
        public string Name { get; set; }

        public string Type { get; set; }
    }
}
