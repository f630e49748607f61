/*
 * V1 wrapper for a toggle-visibility action. It keeps its own Targets list of name-only Target
 * objects, separate from the action's targets, which the surrogate fills in either direction.
 */
namespace Telerik.Reporting.XmlSerialization.V1
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    using Telerik.Reporting.XmlSerialization.Current;

    class ToggleVisibilityActionSerializable : Serializable<Current.ToggleVisibilityActionSerializable>
    {
        readonly Collection<Target> targets = new Collection<Target>();

        public ToggleVisibilityActionSerializable() : this(new Current.ToggleVisibilityActionSerializable()){}

        public ToggleVisibilityActionSerializable(Current.ToggleVisibilityActionSerializable action)
            : base(action) { }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<Target> Targets { get { return this.targets; } }
    }

    class Target : IToggleVisibilityTarget
    {
        public string Name { get; set; }
    }
}
