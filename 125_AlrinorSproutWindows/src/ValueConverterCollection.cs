/*
 * A concrete non-generic collection type holding IValueConverter instances, adding nothing to
 * Collection<T>.
 */
using System.Collections.ObjectModel;
using System.Windows.Data;

namespace Alrinor.Sprout.Windows
{
    public sealed class ValueConverterCollection : Collection<IValueConverter>
    {
    }
}
