using Alrinor.Sprout.Utility;
using System.ComponentModel;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Model.Windows
{
    /// <summary>
    /// Provides a unit converter class for Angle values.
    /// </summary>
    public class AngleTypeConverter : TypeConverter
    {
    }
}
