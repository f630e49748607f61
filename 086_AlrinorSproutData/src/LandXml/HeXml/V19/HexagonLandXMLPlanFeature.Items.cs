namespace Alrinor.Sprout.Data.LandXml.HeXml.V19
{
    using System.Linq;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.V12;

    public partial class HexagonLandXMLPlanFeature
    {
        /// <summary>
        /// The file references and the line code of the feature as one list, the way the import reads them.
        /// </summary>
        [XmlIgnore]
        public object[] Items
        {
            get
            {
                var items = (this.File ?? new DocFileRef[0]).Cast<object>().ToList();
                if (this.LineCode != null)
                {
                    items.Add(this.LineCode);
                }

                return items.ToArray();
            }
        }
    }
}
