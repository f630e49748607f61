using Alrinor.Sprout.Utility;
using System.ComponentModel;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Model.Windows
{
    /// <summary>
    /// Provides a unit converter class for Volume values.
    /// </summary>
    public class VolumeTypeConverter : TypeConverter
    {
    }
}
