// Stands in for SharpDX.Toolkit.Graphics.BufferFlags: what a buffer is bound as.
namespace SharpDX.Toolkit.Graphics
{
    using System;

    [Flags]
    public enum BufferFlags
    {
        None = 0,
        ConstantBuffer = 1,
        IndexBuffer = 2,
        VertexBuffer = 4,
        RenderTarget = 8,
        ShaderResource = 16,
        UnorderedAccess = 32,
        StructuredBuffer = 64,
        RawBuffer = 128
    }
}
