using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Dom.Persistence.Settings
{
    public partial class CADConversionSettings
    {
        /// <summary>
        /// Sets the baseline and the comparers that the class declares and reads but does not
        /// assign: equality and hash over every public property the class declares.
        /// </summary>
        static CADConversionSettings()
        {
            EqualsBuilder = new EqualsBuilder<CADConversionSettings>().IncludeAllPublic(false).Compile();
            HashCodeBuilder = new HashCodeBuilder<CADConversionSettings>().IncludeAllPublic(false);
            sb = new CADConversionSettings().AsReadOnly();
        }
    }
}
