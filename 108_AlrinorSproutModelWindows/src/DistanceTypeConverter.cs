using Alrinor.Sprout.Utility;
using System.ComponentModel;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Model.Windows
{
    /// <summary>
    /// Provides a unit converter class for Distance values.
    /// </summary>
    public class DistanceTypeConverter : TypeConverter
    {
    }
}
