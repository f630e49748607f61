using System.ComponentModel;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Model.Windows
{
    /// <summary>
    /// Provides a unit converter class for Area values.
    /// </summary>
    public class AreaTypeConverter : TypeConverter
    {
    }
}
