namespace Alrinor.Sprout.Geomatics.Geospatial.Csw
{
    /// <summary>
    /// The CSW 2.0.2 GetRecords request, as the text that <see cref="CswServer"/> posts.
    /// </summary>
    public class GetRecordsType
    {
        /// <summary>
        /// A request for full records whose text holds a search text: {0} the (XML-escaped) search text,
        /// {1} the start position, {2} the maximum number of records.
        /// </summary>
        public const string SimpleLiteralRequestFormat =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
            "<csw:GetRecords xmlns:csw=\"http://www.opengis.net/cat/csw/2.0.2\" xmlns:ogc=\"http://www.opengis.net/ogc\" " +
            "service=\"CSW\" version=\"2.0.2\" resultType=\"results\" startPosition=\"{1}\" maxRecords=\"{2}\">" +
            "<csw:Query typeNames=\"csw:Record\"><csw:ElementSetName>full</csw:ElementSetName>" +
            "<csw:Constraint version=\"1.1.0\"><ogc:Filter><ogc:PropertyIsLike wildCard=\"%\" singleChar=\"_\" escapeChar=\"\\\">" +
            "<ogc:PropertyName>csw:AnyText</ogc:PropertyName><ogc:Literal>%{0}%</ogc:Literal>" +
            "</ogc:PropertyIsLike></ogc:Filter></csw:Constraint></csw:Query></csw:GetRecords>";

        /// <summary>
        /// A request for full records: {0} the start position, {1} the maximum number of records.
        /// </summary>
        public const string SimpleRequestFormat =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
            "<csw:GetRecords xmlns:csw=\"http://www.opengis.net/cat/csw/2.0.2\" " +
            "service=\"CSW\" version=\"2.0.2\" resultType=\"results\" startPosition=\"{0}\" maxRecords=\"{1}\">" +
            "<csw:Query typeNames=\"csw:Record\"><csw:ElementSetName>full</csw:ElementSetName></csw:Query></csw:GetRecords>";
    }
}
