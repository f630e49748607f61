namespace Alrinor.Spider.LoggingServer.Localization.Model;

/// <summary>
/// Who may see an event type's text: customers (Public) or only the operator (Private).
/// </summary>
public enum RoverConnectionEventTypeVisibility
{
    Private,
    Public
}
