/*
 * Adds report template texts to the shared Resources class. Each property fetches its same-named
 * key through ResourceManager with resourceCulture whenever it is read, so templates always get
 * the current culture's text.
 */
namespace Alrinor.Sprout.Reporting.Properties {
    // The texts that report templates write, which no designer piece declares.
    public partial class Resources {
        public static string Item_Text => ResourceManager.GetString("Item_Text", resourceCulture);
        public static string CodeAttributeName => ResourceManager.GetString("CodeAttributeName", resourceCulture);
        public static string CodeAttributeValue => ResourceManager.GetString("CodeAttributeValue", resourceCulture);
        public static string ReportSection_Key => ResourceManager.GetString("ReportSection_Key", resourceCulture);
        public static string ReportSection_Value => ResourceManager.GetString("ReportSection_Value", resourceCulture);
        public static string ReportSectionCogoApplication_DescriptionMeasurePointToPoint => ResourceManager.GetString("ReportSectionCogoApplication_DescriptionMeasurePointToPoint", resourceCulture);
        /// <summary>
        /// The key and property names here and in the next two lines are spelled as the resource
        /// entries are. Changing the spelling in only the property or only the key makes the lookup
        /// use a different entry.
        /// </summary>
        public static string ReportSectionCogoApplication_DescriptiorArcCalculation => ResourceManager.GetString("ReportSectionCogoApplication_DescriptiorArcCalculation", resourceCulture);
        public static string ReportSectionCogoApplication_DescriptiorIntersection => ResourceManager.GetString("ReportSectionCogoApplication_DescriptiorIntersection", resourceCulture);
        public static string ReportSectionCogoApplication_DescriptiorLineSegment => ResourceManager.GetString("ReportSectionCogoApplication_DescriptiorLineSegment", resourceCulture);
        public static string ReportSectionTraverse_DescriptorMeasure => ResourceManager.GetString("ReportSectionTraverse_DescriptorMeasure", resourceCulture);
        public static string NotAvailable => ResourceManager.GetString("NotAvailable", resourceCulture);
        public static string ReportPage => ResourceManager.GetString("ReportPage", resourceCulture);
    }
}
