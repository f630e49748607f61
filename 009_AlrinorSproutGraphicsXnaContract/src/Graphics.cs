/*
 * Groups the settings of a render effect into small property contracts: vertex pattern and
 * colouring, texture, material colours, lighting and billboarding. It also lists the techniques
 * such an effect can be drawn with. Every member declared here is a plain get/set property, so
 * these interfaces hold no behaviour of their own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    public interface IXnaEffectVertex
    {
        ushort Pattern { get; set; }
        bool PatternEnabled { get; set; }
        float PatternScale { get; set; }
        bool VertexColorEnabled { get; set; }
    }

    public interface IXnaEffectTexture
    {
        Texture2D Texture { get; set; }
        bool TextureEnabled { get; set; }
    }

    public interface IXnaEffectColor
    {
        float Alpha { get; set; }
        Vector3 DiffuseColor { get; set; }
        Vector3 EmissiveColor { get; set; }
        Vector3 SpecularColor { get; set; }
        float SpecularPower { get; set; }
    }

    /// <summary>
    /// Inherits the lighting members of XNA's IEffectLights and adds only the per-pixel lighting
    /// flag.
    /// </summary>
    public interface IXnaEffectLights : IEffectLights
    {
        bool PreferPerPixelLighting { get; set; }
    }

    public interface IXnaEffectBillboarding
    {
        Vector3 BillboardVector { get; set; }
        BillboardKind BillboardKind { get; set; }
        Vector3 LookAt { get; set; }
        float AutoscaleFactor { get;set; }
    }

    /// <summary>
    /// Members take default C# values in declaration order, Basic being 0 and PointSelection 5, so
    /// reordering changes any stored or cast integer value.
    /// </summary>
    public enum XnaRenderEffectTechnique
    {
        Basic,
        Line,
        Point,
        Billboard,
        Selection,
        PointSelection
    }
}
