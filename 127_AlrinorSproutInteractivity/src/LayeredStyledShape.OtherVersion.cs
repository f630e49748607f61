/*
 * Adds a layer identifier to a styled shape and uses it as the shape's text form.
 */
using System;
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Interactivity
{
    internal sealed class LayeredStyledShape : StyledShape
    {
        public String LayerId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Returns the layer identifier unchanged, replacing the inherited text form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            return LayerId;
        }
    }
}
