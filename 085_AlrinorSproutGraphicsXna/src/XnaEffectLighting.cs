/*
 * Caches lighting values and sends only the changed ones to the shader parameters when Apply runs.
 * Two dirty sets are kept: the private flags decide which parameters are uploaded, and the
 * EffectDirtyFlags are handed back to the caller so it picks the subpass again. Setters return
 * early on an equal value, so flags are raised only on a real change.
 */
using System;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna
{
    /// <summary>
    /// Lighting part of the render effect: ambient colour, the overall light intensity and the
    /// intensities of up to four lights. Switching lighting on or off, the per-pixel preference or
    /// the number of lights changes the subpass the effect picks.
    /// </summary>
    internal sealed class XnaEffectLighting : IXnaEffectLighting
    {
        /// <summary>
        /// All is ~0, so every bit is set and a new instance uploads all three parameters on its
        /// first Apply.
        /// </summary>
        [Flags]
        private enum DirtyFlags
        {
            AmbientLightColor = 1,
            LightIntensity = 2,
            LightIntensities = 4,
            All = ~0
        }

        private readonly EffectParameter ambientLightColorParam;
        private readonly EffectParameter lightIntensitiesParam;
        private readonly EffectParameter lightIntensityParam;
        private Vector3 ambientLightColor;
        private DirtyFlags dirtyFlags = DirtyFlags.All;
        /// <summary>
        /// These flags accumulate across setter calls until Apply hands them out and resets them.
        /// </summary>
        private EffectDirtyFlags effectDirtyFlags;
        private bool lightingEnabled;
        /// <summary>
        /// By default only the first light shines, at full intensity, so OneLight starts out true.
        /// </summary>
        private Vector4 lightIntensities = new Vector4(1f, 0f, 0f, 0f);
        private float lightIntensity = 1f;
        private bool preferPerPixelLighting;

        public XnaEffectLighting(GraphicsDevice graphicsDevice, EffectParameterCollection parameters)
        {
            if (graphicsDevice == null)
                throw new ArgumentNullException(nameof(graphicsDevice));

            if (parameters == null)
                throw new ArgumentNullException(nameof(parameters));

            // Parameters are looked up once by name, so the names must match the effect.
            this.ambientLightColorParam = parameters["AmbientLightColor"];
            this.lightIntensityParam = parameters["LightIntensity"];
            this.lightIntensitiesParam = parameters["LightIntensities"];
        }

        public Vector3 AmbientLightColor
        {
            get => this.ambientLightColor;
            set
            {
                if (this.ambientLightColor.Equals(value))
                    return;

                this.ambientLightColor = value;
                this.dirtyFlags |= DirtyFlags.AmbientLightColor;
            }
        }

        public bool LightingEnabled
        {
            get => this.lightingEnabled;
            set
            {
                if (this.lightingEnabled == value)
                    return;

                this.lightingEnabled = value;
                this.effectDirtyFlags |= EffectDirtyFlags.SubpassIndex;
            }
        }

        public Vector4 LightIntensities
        {
            get => this.lightIntensities;
            set
            {
                if (this.lightIntensities.Equals(value))
                    return;

                // OneLight is read before the new value is stored, so that only a change between
                // one light and several lights flags the subpass. (1,0,0,0) to (1,0.5,0,0) flags
                // it, while (1,0,0,0) to (0.5,0,0,0) only uploads the new value.
                bool oneLight = this.OneLight;
                this.lightIntensities = value;
                this.dirtyFlags |= DirtyFlags.LightIntensities;

                if (oneLight != this.OneLight)
                    this.effectDirtyFlags |= EffectDirtyFlags.SubpassIndex;
            }
        }

        public float LightIntensity
        {
            get => this.lightIntensity;
            set
            {
                if (this.lightIntensity.Equals(value))
                    return;

                this.lightIntensity = value;
                this.dirtyFlags |= DirtyFlags.LightIntensity;
            }
        }

        /// <summary>
        /// Gets a value indicating whether only the first light shines.
        /// </summary>
        public bool OneLight => this.lightIntensities.Y == 0f && this.lightIntensities.Z == 0f && this.lightIntensities.W == 0f;

        public bool PreferPerPixelLighting
        {
            get => this.preferPerPixelLighting;
            set
            {
                if (this.preferPerPixelLighting == value)
                    return;

                this.preferPerPixelLighting = value;
                this.effectDirtyFlags |= EffectDirtyFlags.SubpassIndex;
            }
        }

        /// <summary>
        /// Uploads the pending parameters and returns the subpass flags raised since the last call.
        /// Each call consumes both sets of flags.
        /// </summary>
        internal EffectDirtyFlags Apply(EffectPass pass)
        {
            if (this.dirtyFlags.HasFlag(DirtyFlags.AmbientLightColor))
                this.ambientLightColorParam.SetValue(this.ambientLightColor);

            if (this.dirtyFlags.HasFlag(DirtyFlags.LightIntensity))
                this.lightIntensityParam.SetValue(this.lightIntensity);

            if (this.dirtyFlags.HasFlag(DirtyFlags.LightIntensities))
                this.lightIntensitiesParam.SetValue(this.lightIntensities);

            // Cleared after uploading, so the next Apply only sends values changed after this one.
            this.dirtyFlags = 0;

            var result = this.effectDirtyFlags;
            this.effectDirtyFlags = EffectDirtyFlags.None;
            return result;
        }
    }
}
