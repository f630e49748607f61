/*
 * Keeps an effect's material colors and uses dirty flags to track which shader parameters are out
 * of date, so Apply writes only those. Setters skip values equal to the stored ones (floats within
 * float.Epsilon) and otherwise mark a flag. Apply also compares the lighting object's enabled
 * state and ambient color with cached copies and marks material color dirty when either differs.
 * SetDiffuseColor and RestoreDiffuseColor nest like push and pop: the first push saves the diffuse
 * color and alpha, and only the matching last pop restores them.
 */
using System;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna
{
    internal sealed partial class XnaEffectMaterial : IXnaEffectMaterial
    {
        /// <summary>
        /// All is -1, which sets every bit, so All ^ X clears just flag X when ANDed into
        /// dirtyFlags.
        /// </summary>
        [Flags]
        private enum DirtyFlags
        {
            MaterialColor = 0x1,
            SpecularColor = 0x4,
            SpecularPower = 0x8,
            All = -1
        }

        private readonly object diffuseColorParam;
        private readonly object emissiveColorParam;
        private readonly object lighting;
        private readonly object specularColorParam;
        private readonly object specularPowerParam;
        private float alpha;
        private Vector3 ambientLightColor;
        private Vector3 diffuseColor;
        private DirtyFlags dirtyFlags;
        private Vector3 emissiveColor;
        private bool lightingEnabled;
        /// <summary>
        /// Nesting depth of SetDiffuseColor calls not yet matched by RestoreDiffuseColor.
        /// </summary>
        private int restoreCount;
        private Vector4 restoreDiffuseColor;
        private Vector3 specularColor;
        private float specularPower;

        public float Alpha
        {
            get
            {
                return alpha;
            }
            set
            {
                if (System.Math.Abs(alpha - value) <= float.Epsilon)
                {
                    return;
                }
                alpha = value;
                // Alpha feeds both computed colors in SetMaterialColor, so it dirties material
                // color.
                dirtyFlags |= DirtyFlags.MaterialColor;
            }
        }

        public Vector3 DiffuseColor
        {
            get
            {
                return diffuseColor;
            }
            set
            {
                if (diffuseColor != value)
                {
                    diffuseColor = value;
                    dirtyFlags |= DirtyFlags.MaterialColor;
                }
            }
        }

        public Vector3 EmissiveColor
        {
            get
            {
                return emissiveColor;
            }
            set
            {
                if (emissiveColor == value)
                {
                    return;
                }
                emissiveColor = value;
                // Emissive is folded into the diffuse or emissive parameter, so it shares the
                // material color flag.
                dirtyFlags |= DirtyFlags.MaterialColor;
            }
        }

        public Vector3 SpecularColor
        {
            get
            {
                return specularColor;
            }
            set
            {
                if (specularColor == value)
                {
                    return;
                }
                specularColor = value;
                dirtyFlags |= DirtyFlags.SpecularColor;
            }
        }

        public float SpecularPower
        {
            get
            {
                return specularPower;
            }
            set
            {
                if (System.Math.Abs(specularPower - value) <= float.Epsilon)
                {
                    return;
                }
                specularPower = value;
                dirtyFlags |= DirtyFlags.SpecularPower;
            }
        }

        public void RestoreDiffuseColor()
        {
            // An unmatched restore does nothing, so the count never goes negative.
            if (restoreCount <= 0)
            {
                return;
            }
            --restoreCount;
            // Example: two sets then one restore leave the count at 1 and keep the override; the
            // second restore reaches 0 and restores the saved color.
            if (restoreCount != 0)
            {
                return;
            }
            DiffuseColor = restoreDiffuseColor.ToVector3();
            Alpha = restoreDiffuseColor.W;
        }

        public void SetDiffuseColor(Vector4 color)
        {
            // Only the outermost call saves, so nested overrides cannot replace the original
            // color.
            if (restoreCount == 0)
            {
                restoreDiffuseColor = new Vector4(DiffuseColor, Alpha);
            }
            ++restoreCount;
            // These go through the property setters, so the dirty flags are set only if the values
            // really change.
            DiffuseColor = color.ToVector3();
            Alpha = color.W;
        }

        internal EffectDirtyFlags Apply(EffectPass pass)
        {
            // Lighting state lives on the lighting object, so its changes are detected here rather
            // than through setters.
            var effectLighting = (IXnaEffectLighting)lighting;
            if (lightingEnabled != effectLighting.LightingEnabled)
            {
                lightingEnabled = effectLighting.LightingEnabled;
                dirtyFlags |= DirtyFlags.MaterialColor;
            }
            if (!ambientLightColor.Equals(effectLighting.AmbientLightColor))
            {
                ambientLightColor = effectLighting.AmbientLightColor;
                dirtyFlags |= DirtyFlags.MaterialColor;
            }
            if (dirtyFlags.HasFlag(DirtyFlags.MaterialColor))
            {
                // The combined colors depend on lighting and ambient, so either change forces this
                // recompute.
                SetMaterialColor(lightingEnabled, alpha, ref diffuseColor, ref emissiveColor, ref ambientLightColor, diffuseColorParam, emissiveColorParam);
                dirtyFlags &= (DirtyFlags.All ^ DirtyFlags.MaterialColor);
            }
            if (dirtyFlags.HasFlag(DirtyFlags.SpecularColor))
            {
                ((EffectParameter)specularColorParam).SetValue(specularColor);
                dirtyFlags &= (DirtyFlags.All ^ DirtyFlags.SpecularColor);
            }
            if (dirtyFlags.HasFlag(DirtyFlags.SpecularPower))
            {
                ((EffectParameter)specularPowerParam).SetValue(specularPower);
                dirtyFlags &= (DirtyFlags.All ^ DirtyFlags.SpecularPower);
            }
            // Always returns None, whatever was written.
            return EffectDirtyFlags.None;
        }

        private static void SetMaterialColor(bool lightingEnabled, float alpha, ref Vector3 diffuseColor, ref Vector3 emissiveColor, ref Vector3 ambientLightColor, object diffuseColorParam, object emissiveColorParam)
        {
            // Lit example: diffuse 0.8, emissive 0.1, ambient 0.5, alpha 0.5 gives emissive (0.1 +
            // 0.5*0.8*0.5)*0.5 = 0.15, and diffuse keeps alpha 0.5 in W.
            if (lightingEnabled)
            {
                var diffuse = new Vector4(diffuseColor.X, diffuseColor.Y, diffuseColor.Z, alpha);
                var emissive = new Vector3(
                    (emissiveColor.X + (ambientLightColor.X * diffuseColor.X * alpha)) * alpha,
                    (emissiveColor.Y + (ambientLightColor.Y * diffuseColor.Y * alpha)) * alpha,
                    (emissiveColor.Z + (ambientLightColor.Z * diffuseColor.Z * alpha)) * alpha);
                ((EffectParameter)diffuseColorParam).SetValue(diffuse);
                ((EffectParameter)emissiveColorParam).SetValue(emissive);
                // When unlit, the emissive parameter is not written. Instead emissive times alpha
                // is added to diffuse, e.g. 0.8 + 0.1*0.5 = 0.85.
                return;
            }
            ((EffectParameter)diffuseColorParam).SetValue(new Vector4(
                diffuseColor.X + (emissiveColor.X * alpha),
                diffuseColor.Y + (emissiveColor.Y * alpha),
                diffuseColor.Z + (emissiveColor.Z * alpha),
                alpha));
        }
    }
}
