#pragma warning disable SA1012 // Opening braces should be spaced correctly

namespace Alrinor.Spider.LoggingServer.Localization.Model;

/// <inheritdoc cref="SetupRoverConnectionEventTypeDefinition"/>
public record RoverConnectionEventTypeDefinition
{
    public EventType Id { get; set; }

    public RoverConnectionEventTypeVisibility Visibility { get; set; }

    /// <summary>
    /// Resource key of the display text. ToPublic and ToPrivate return copies with a suffix
    /// appended and leave this instance unchanged, so "X" becomes "X_PUBLIC"; every call appends
    /// again.
    /// </summary>
    public string EventTextResourceDefinition { get; set; } = string.Empty;

    public bool IsRoverNotification { get; set; }

    /// <summary>
    /// Sets the public part of an event type.
    /// </summary>
    internal RoverConnectionEventTypeDefinition ToPublic() =>
        this with { EventTextResourceDefinition = $"{this.EventTextResourceDefinition}_PUBLIC" };

    /// <summary>
    /// Sets the private part of an event type.
    /// </summary>
    internal RoverConnectionEventTypeDefinition ToPrivate() =>
        this with { EventTextResourceDefinition = $"{this.EventTextResourceDefinition}_PRIVATE" };
}
