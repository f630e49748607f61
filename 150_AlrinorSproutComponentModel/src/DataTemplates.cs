namespace Alrinor.Sprout.ComponentModel
{
    /// <summary>
    /// Keys of the shared data templates that view models hand to their nodes.
    /// </summary>
    public static class DataTemplates
    {
        public static class Key
        {
            /// <summary>A node shown as a tab embedded in its parent view (142's TPS and infrastructure category nodes).</summary>
            public const string EmbeddedTab = "EmbeddedTab";
        }
    }
}
