/*
 * Constructor part of the material. It checks its arguments, looks up the four material parameters
 * by name and sets starting values. Everything is marked dirty so that the first apply uploads
 * them all.
 */
using System;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using SharpDX;
using SharpDX.Toolkit.Graphics;

namespace Alrinor.Sprout.Graphics.Xna
{
    internal sealed partial class XnaEffectMaterial
    {
        /// <summary>
        /// The material starts opaque white with a specular power of 16; lighting state is read
        /// from the lighting part on every apply.
        /// </summary>
        public XnaEffectMaterial(GraphicsDevice graphicsDevice, EffectParameterCollection parameters, IXnaEffectLighting lighting)
        {
            if (graphicsDevice == null)
                throw new ArgumentNullException(nameof(graphicsDevice));

            if (parameters == null)
                throw new ArgumentNullException(nameof(parameters));

            // A null lighting part throws here; otherwise it is kept for reading at apply time.
            this.lighting = lighting ?? throw new ArgumentNullException(nameof(lighting));
            this.diffuseColorParam = parameters["DiffuseColor"];
            this.emissiveColorParam = parameters["EmissiveColor"];
            this.specularColorParam = parameters["SpecularColor"];
            // Parameter names must match those in the effect, or the lookup does not find them.
            this.specularPowerParam = parameters["SpecularPower"];

            this.alpha = 1f;
            this.diffuseColor = Vector3.One;
            this.specularColor = Vector3.One;
            this.specularPower = 16f;
            // Every value counts as changed, so none of the starting values is skipped on the
            // first upload.
            this.dirtyFlags = DirtyFlags.All;
        }
    }
}
