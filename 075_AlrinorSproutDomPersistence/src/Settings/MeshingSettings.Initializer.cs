using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    public partial class MeshingSettings
    {
        /// <summary>
        /// Sets the comparers that the class declares and reads but does not assign: equality and
        /// hash over every public property the class declares.
        /// </summary>
        static MeshingSettings()
        {
            EqualsBuilder = new EqualsBuilder<MeshingSettings>().IncludeAllPublic(false).Compile();
            HashCodeBuilder = new HashCodeBuilder<MeshingSettings>().IncludeAllPublic(false);
            DefaultSettingsField = new MeshingSettings().AsReadOnly();
        }
    }
}
