// Stands in for SharpDX.Toolkit.Content.ContentReaderAttribute: names the reader of an asset type.
namespace SharpDX.Toolkit.Content
{
    using System;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class ContentReaderAttribute : Attribute
    {
        public ContentReaderAttribute(Type contentReaderType)
        {
            this.ContentReaderType = contentReaderType;
        }

        public Type ContentReaderType { get; private set; }
    }
}
