/*
 * Enum values 0 to 3; default(UsageKind) is Edit.
 */
using System.Windows;
using Alrinor.Sprout.ComponentModel;
namespace Alrinor.Sprout.Windows.Controls
{
    public enum UsageKind
    {
        Edit,
        Info,
        Warning,
        Error
    }
}
