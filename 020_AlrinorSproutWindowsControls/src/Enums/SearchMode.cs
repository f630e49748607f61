/*
 * Default is the last member (2), so default(SearchMode) is Instant (0), not Default.
 */
using System.Windows;
using Alrinor.Sprout.ComponentModel;
namespace Alrinor.Sprout.Windows.Controls.Enums
{
    public enum SearchMode
    {
        Instant,
        Delayed,
        Default
    }
}
