/*
 * Names None, Unknown and four numbered HeXmlVersion values.
 */
namespace Alrinor.Sprout.Data.LandXml.HeXml {
    /// <summary>
    /// HeXmlVersion enum.
    /// </summary>
    public enum HeXmlVersion {
        /// <summary>
        /// As the first member, None is the default HeXmlVersion value.
        /// </summary>
        None,
        Unknown,
        V11,
        V12,
        V13,
        V15
    }
}
