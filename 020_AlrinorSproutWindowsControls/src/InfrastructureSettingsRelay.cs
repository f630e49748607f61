using System;
using System.Collections.Generic;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;

namespace Alrinor.Sprout.Windows.Controls
{
  /// <summary>
  /// The relay holds the infrastructure settings of an arbitrary number of infrastructure groups.
  /// Use <see cref="Update(InfrastructureParameter)"/> to add a new group or update an infrastructure group's settings.
  /// It accomplishes the communication and binding to an infrastructure settings control.
  /// </summary>
  public sealed class InfrastructureSettingsRelay
  {
    /// <summary>
    /// Lazy creation gives one shared relay for the whole process, built on first access and
    /// thread-safe by default.
    /// </summary>
    private static readonly Lazy<InfrastructureSettingsRelay> InstanceField = new Lazy<InfrastructureSettingsRelay>(() => new InfrastructureSettingsRelay());

    /// <summary>
    /// Weak event manager as event mediator for notifying all subscribed listeners
    /// and allows multiple entities to receive event notifications in a type-safe way.
    /// </summary>
    private readonly WeakEventAggregator aggregator;

    /// <summary>
    /// The collection of infrastructure parameters.
    /// </summary>
    private readonly Dictionary<string, InfrastructureParameter> infrastructureParameters;

    /// <summary>
    /// Initializes a new instance of the <see cref="InfrastructureSettingsRelay"/> class.
    /// </summary>
    private InfrastructureSettingsRelay()
    {
      this.aggregator = new WeakEventAggregator();
      this.infrastructureParameters = new Dictionary<string, InfrastructureParameter>();
    }

    /// <summary>
    /// Gets the instance.
    /// </summary>
    public static InfrastructureSettingsRelay Instance
    {
      get
      {
        return InstanceField.Value;
      }
    }

    /// <summary>
    /// Gets the current <see cref="InfrastructureParameter"/> object used to format a group formatted number through the specified <paramref name="groupId"/>.
    /// </summary>
    /// <param name="groupId">The id of a group.</param>
    /// <returns>The current <see cref="InfrastructureParameter"/> object.</returns>
    public InfrastructureParameter GetParameter(string groupId)
    {
      // A null group id is looked up as the empty string, so it never throws here; an unknown
      // group returns null.
      var value = this.infrastructureParameters.ContainsKey(groupId ?? string.Empty) ? this.infrastructureParameters[groupId ?? string.Empty] : null;

      return value;
    }

    /// <summary>
    /// Adds a listener so that it receives new event notifications.
    /// </summary>
    /// <param name="listener">
    /// The listener.
    /// </param>
    public void Subscribe(IWeakEventListener<InfrastructureParameterChangedEventArgs> listener)
    {
      this.aggregator.Subscribe(listener);
    }

    /// <summary>
    /// Removes the specified listener so that it no longer receives event notifications.
    /// </summary>
    /// <param name="listener">
    /// The listener.
    /// </param>
    public void Unsubscribe(IWeakEventListener<InfrastructureParameterChangedEventArgs> listener)
    {
      this.aggregator.Unsubscribe(listener);
    }

    /// <summary>
    /// Updates a group settings and fires the <see cref="InfrastructureParameterChangedEventArgs"/> if this value differs.
    /// If the id of the group is new, it will add it.
    /// </summary>
    /// <param name="value">The new settings.</param>
    public void Update(InfrastructureParameter value)
    {
      if (value == null)
      {
        throw new ArgumentNullException("value");
      }

      // The group id is the dictionary key, so a null id could not be stored.
      if (value.GroupId == null)
      {
        throw new ArgumentException("Settings need a valid GroupId", "value");
      }

      InfrastructureParameter storedParameter;
      // A group seen for the first time gets a fresh entry holding only its id, so the change
      // check below compares against defaults.
      if (!this.infrastructureParameters.TryGetValue(value.GroupId, out storedParameter))
      {
        storedParameter = new InfrastructureParameter { GroupId = value.GroupId };
        this.infrastructureParameters.Add(value.GroupId, storedParameter);
      }

      // The snapshot is taken before copying so listeners receive the previous state as the old
      // value; the stored object itself is mutated in place.
      var copyStoredParameter = new InfrastructureParameter(storedParameter);
      // Listeners are only notified when the incoming settings differ; an identical update is a
      // no-op.
      if (!InfrastructureParameter.Equals(storedParameter, value))
      {
        storedParameter.CopyFrom(value);
        this.FireInfrastructureParameterChangedEventArgs(copyStoredParameter, storedParameter);
      }
    }

    /// <summary>
    /// Applies only the unit settings of a converter parameter to its group, creating the group if
    /// needed and notifying listeners on a difference.
    /// </summary>
    public void UpdateUnitsSettingsFrom(UnitConverterParameter value)
    {
      if (value == null)
      {
        throw new ArgumentNullException(nameof(value));
      }

      if (value.GroupId == null)
      {
        throw new ArgumentException("Settings need a valid GroupId", nameof(value));
      }

      InfrastructureParameter storedParameter;
      if (!this.infrastructureParameters.TryGetValue(value.GroupId, out storedParameter))
      {
        // A new group is seeded with the incoming linear unit, so the comparison below may find no
        // difference and no event is raised for it.
        storedParameter = new InfrastructureParameter { GroupId = value.GroupId, LinearUnit = value.LinearUnit };
        this.infrastructureParameters.Add(value.GroupId, storedParameter);
      }

      var copyStoredParameter = new InfrastructureParameter(storedParameter);
      if (!InfrastructureParameter.Equals(storedParameter, value))
      {
        storedParameter.UpdateUnitsSettingsFrom(value);
        this.FireInfrastructureParameterChangedEventArgs(copyStoredParameter, storedParameter);
      }
    }

    /// <summary>
    /// Applies only the station label settings to a group, creating the group if needed and
    /// notifying listeners on a difference.
    /// </summary>
    public void UpdateInfrastructureSettingsFrom(InfrastructureParameter value)
    {
      if (value == null)
      {
        throw new ArgumentNullException(nameof(value));
      }

      if (value.GroupId == null)
      {
        throw new ArgumentException("Settings need a valid GroupId", nameof(value));
      }

      InfrastructureParameter storedParameter;
      if (!this.infrastructureParameters.TryGetValue(value.GroupId, out storedParameter))
      {
        // A new group is seeded with the incoming station label fields, so adding it alone may not
        // raise an event.
        storedParameter = new InfrastructureParameter { GroupId = value.GroupId, StationLabel = value.StationLabel, StationLabelPrecision = value.StationLabelPrecision, StationLabelCharacter = value.StationLabelCharacter, StationLabelFormatKind = value.StationLabelFormatKind };
        this.infrastructureParameters.Add(value.GroupId, storedParameter);
      }

      var copyStoredParameter = new InfrastructureParameter(storedParameter);
      if (!InfrastructureParameter.Equals(storedParameter, value))
      {
        storedParameter.UpdateInfrastructureSettingsFrom(value);
        this.FireInfrastructureParameterChangedEventArgs(copyStoredParameter, storedParameter);
      }
    }

    /// <summary>
    /// Notifies all listeners that the value has changed.
    /// </summary>
    private void FireInfrastructureParameterChangedEventArgs(InfrastructureParameter oldValue, InfrastructureParameter newValue)
    {
      // Publishing goes through a weak aggregator, so subscribers that are no longer referenced
      // elsewhere are not kept alive by the relay.
      this.aggregator.Publish(this, new InfrastructureParameterChangedEventArgs(oldValue, newValue));
    }
  }
}
