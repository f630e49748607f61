/*
 * Serializes a toggle visibility action's targets by name only. On writing, each target's Name is
 * copied into a Target record. On reading, the base surrogate first rebuilds the action. The read
 * Target records, which answer IToggleVisibilityTarget.Name with their ItemName, are then added to
 * its Targets.
 */
namespace Telerik.Reporting.XmlSerialization.Current
{
	using System.ComponentModel;
	using System.Collections.ObjectModel;

	internal class ToggleVisibilityActionSurrogate : ObjectSurrogate<ToggleVisibilityAction, ToggleVisibilityActionSerializable>
	{
		protected override ToggleVisibilityAction GetDeserializedObject(ToggleVisibilityActionSerializable surrogate)
		{
			// The base result is taken first so that targets are appended to the rebuilt action.
			var action = base.GetDeserializedObject(surrogate);

			foreach (var target in surrogate.Targets)
			{
				action.Targets.Add(target);
			}

			return action;
		}

		protected override ToggleVisibilityActionSerializable GetObjectToSerialize(ToggleVisibilityAction o)
		{
			ToggleVisibilityActionSerializable surrogate = base.GetObjectToSerialize(o);

			foreach (var target in o.Targets)
			{
				// Only the name is kept; the written target carries no other state.
				surrogate.Targets.Add(new Target { ItemName = target.Name });
			}

			return surrogate;
		}
	}

	internal class ToggleVisibilityActionSerializable : Serializable<ToggleVisibilityAction>
	{
		readonly private Collection<Target> targets = new Collection<Target>();

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public Collection< Target > Targets { get { return this.targets; } }

		public ToggleVisibilityActionSerializable()
			: this(new ToggleVisibilityAction())
		{ 
		}

		public ToggleVisibilityActionSerializable(ToggleVisibilityAction action)
			: base(action)
		{
		}
	}

	internal class Target : IToggleVisibilityTarget
	{
		public string ItemName { get; set; }

		string IToggleVisibilityTarget.Name
		{
			get { return this.ItemName; }
		}
	}
}
