/*
 * Maps toggle targets between formats by name. After the base has wrapped or unwrapped the action,
 * each target is copied across, V1 Name to current ItemName or back. Targets are appended, so any
 * that were already present stay, and duplicate names are copied as they are.
 */
namespace Telerik.Reporting.XmlSerialization.V1
{
    class ToggleVisibilityActionSurrogate : ObjectSurrogate<Current.ToggleVisibilityActionSerializable, ToggleVisibilityActionSerializable>
    {   
        protected override Current.ToggleVisibilityActionSerializable GetDeserializedObject(ToggleVisibilityActionSerializable surrogate)
        {
            var action = base.GetDeserializedObject(surrogate);
            foreach (var t in surrogate.Targets)
            {
                action.Targets.Add(new Current.Target() { ItemName = t.Name });
            }
            return action;
        }

        protected override ToggleVisibilityActionSerializable GetObjectToSerialize(Current.ToggleVisibilityActionSerializable o)
        {
            var surrogate = base.GetObjectToSerialize(o);           
            foreach (var t in o.Targets)
            {
                surrogate.Targets.Add(new Target { Name = t.ItemName });
            }
            return surrogate;
        }
    }
}
