using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    public partial class ProxySettings
    {
        /// <summary>
        /// Sets the comparers that the class declares and reads but does not assign: equality and
        /// hash over every public property the class declares.
        /// </summary>
        static ProxySettings()
        {
            EqualsBuilder = new EqualsBuilder<ProxySettings>().IncludeAllPublic(false).Compile();
            HashCodeBuilder = new HashCodeBuilder<ProxySettings>().IncludeAllPublic(false);
        }
    }
}
