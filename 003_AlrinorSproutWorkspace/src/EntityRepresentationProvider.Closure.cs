namespace Alrinor.Sprout.Workspace
{
    public sealed partial class EntityRepresentationProvider
    {
        private sealed partial class DependentRemoval
        {
            /// <summary>The provider whose dependency map the item is removed from (see RemoveDependent).</summary>
            internal EntityRepresentationProvider provider;

            /// <summary>The id of the cached item that depends on the given dependency.</summary>
            internal string id;
        }
    }
}
