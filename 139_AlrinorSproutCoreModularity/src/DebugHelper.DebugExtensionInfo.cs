namespace Alrinor.Sprout.Core.Modularity
{
    using System;

    internal abstract partial class DebugHelper
    {
        public sealed partial class DebugExtensionInfo
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="DebugExtensionInfo"/> class.
            /// </summary>
            public DebugExtensionInfo(ISproutExtensionMetadata metadata, Type type)
            {
                this.Metadata = metadata;
                this.Type = type;
            }
        }
    }
}
