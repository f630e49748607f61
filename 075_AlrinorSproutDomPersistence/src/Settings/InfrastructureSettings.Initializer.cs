using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    public partial class InfrastructureSettings
    {
        /// <summary>
        /// Sets the comparers that the class declares and reads but does not assign: equality and
        /// hash over every public property the class declares.
        /// </summary>
        static InfrastructureSettings()
        {
            EqualsBuilder = new EqualsBuilder<InfrastructureSettings>().IncludeAllPublic(false).Compile();
            HashCodeBuilder = new HashCodeBuilder<InfrastructureSettings>().IncludeAllPublic(false);
        }
    }
}
