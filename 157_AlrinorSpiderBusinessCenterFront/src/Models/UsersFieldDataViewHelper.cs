/*
 * Flat row of display data for one user field definition: its label, length, numeric type,
 * mandatory, multiline and published flags, assistance text and language. Mandatory holds a string
 * alongside the IsMandatory bool.
 */
namespace Alrinor.Spider.BusinessCenter.Frontend.Models
{
    public sealed class UsersFieldDataViewHelper
    {
        public int Id { get; set; }
        public int SNo { get; set; }
        public string Label { get; set; }
        public int Length { get; set; }
        public int Type { get; set; }
        public bool IsMandatory { get; set; }
        public bool IsMultiline { get; set; }
        public bool IsPublished { get; set; }
        public string AssistanceText { get; set; }
        public string CurrentLanguage { get; set; }
        public string Mandatory { get; set; }
    }
}
