/*
 * Reads the point name from one record text through Conversion.GetFieldHeaders. Parse returns null
 * for null or empty text, or when the header result is null.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class DeletedPointRecord
    {
        public string PointName { get; private set; }

        public static DeletedPointRecord Parse(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                var headerValues = Conversion.GetFieldHeaders(value);
                if (headerValues != null)
                {
                    var instance = new DeletedPointRecord();
                    // PointName stays null when the keyword is absent.
                    if (headerValues.TryGetValue(GsiKeyword.PointName, out string strValue)) { instance.PointName = strValue; }
                    return instance;
                }
            }
            return null;
        }

        public DeletedPointRecord() { }
    }
}
