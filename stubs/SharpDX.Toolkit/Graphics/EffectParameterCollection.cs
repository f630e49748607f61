// Stands in for SharpDX.Toolkit.Graphics.EffectParameterCollection: parameters by name, made on first look-up.
namespace SharpDX.Toolkit.Graphics
{
    using System.Collections.Generic;

    public sealed class EffectParameterCollection
    {
        private readonly Dictionary<string, EffectParameter> parameters = new Dictionary<string, EffectParameter>();

        /// <summary>
        /// The stand-in effect has no shader to declare parameters, so it takes every name.
        /// </summary>
        public bool Contains(string name)
        {
            return name != null;
        }

        public EffectParameter this[string name]
        {
            get
            {
                EffectParameter parameter;
                if (!this.parameters.TryGetValue(name, out parameter))
                {
                    parameter = new EffectParameter(name);
                    this.parameters.Add(name, parameter);
                }

                return parameter;
            }
        }
    }
}
