// Stands in for SharpDX.Toolkit.Graphics.TextureFlags: what a texture is bound as.
namespace SharpDX.Toolkit.Graphics
{
    using System;

    [Flags]
    public enum TextureFlags
    {
        None = 0,
        ShaderResource = 1,
        RenderTarget = 2,
        UnorderedAccess = 4
    }
}
