/*
 * Exposes the XNA render effect's localized messages as static properties. Each property looks up
 * its key through ResourceManager in resourceCulture on every access.
 */
namespace Alrinor.Sprout.Graphics.Xna.Properties {
    internal partial class Resources {

        /// <summary>
        /// Each property name and its key literal must stay identical, because the lookup uses the
        /// literal.
        /// </summary>
        internal static string XnaRenderEffect_OnApply_BillboardKind_NotSupported {
            get { return ResourceManager.GetString("XnaRenderEffect_OnApply_BillboardKind_NotSupported", resourceCulture); }
        }

        internal static string XnaRenderEffect_Technique_CurrentTechnique_ShouldNotBeNull {
            get { return ResourceManager.GetString("XnaRenderEffect_Technique_CurrentTechnique_ShouldNotBeNull", resourceCulture); }
        }

        internal static string XnaRenderEffect_Update_Camera_ShouldNotBeNull {
            get { return ResourceManager.GetString("XnaRenderEffect_Update_Camera_ShouldNotBeNull", resourceCulture); }
        }

        internal static string XnaRenderEffect_Update_PointCloudHighlighting_ShouldNotBeNull {
            get { return ResourceManager.GetString("XnaRenderEffect_Update_PointCloudHighlighting_ShouldNotBeNull", resourceCulture); }
        }
    }
}
