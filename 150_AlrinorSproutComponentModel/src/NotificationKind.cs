/*
 * Kinds of notification: None, Info, Warning, Error and Processed.
 */
namespace Alrinor.Sprout.ComponentModel;

public enum NotificationKind
{
    None,
    Info,
    Warning,
    Error,
    Processed
}
