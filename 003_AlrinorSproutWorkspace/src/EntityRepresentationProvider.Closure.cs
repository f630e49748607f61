namespace Alrinor.Sprout.Workspace
{
    public sealed partial class EntityRepresentationProvider
    {
        private sealed partial class aj
        {
            /// <summary>The provider whose dependency map the item is removed from (see li).</summary>
            internal EntityRepresentationProvider lh;

            /// <summary>The id of the cached item that depends on the given dependency.</summary>
            internal string id;
        }
    }
}
