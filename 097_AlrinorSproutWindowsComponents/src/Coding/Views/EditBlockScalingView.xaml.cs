/*
 * Exposes the scaling view's geometry viewport through IContainsGeometryViewPort. Also defines
 * DefaultValue, a text-only value whose single Null instance displays the resource text for no
 * default value.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Windows.Controls.Contracts;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.Coding.Views
{
    public partial class EditBlockScalingView : IContainsGeometryViewPort
    {
        private readonly XnaGeometryViewport eia;

        public XnaGeometryViewport Viewport {
            get { return eia; }
        }
    }
}

namespace Alrinor.Sprout.Windows.Components.Coding
{
    /// <summary>
    /// The only constructor is private, so Null is the only instance. ToString returns its text, so
    /// it displays as that label wherever it is shown.
    /// </summary>
    internal class DefaultValue
    {
        private static readonly DefaultValue NullField;

        private readonly string text;

        public static DefaultValue Null {
            get { return NullField; }
        }

        public override string ToString ()
        {
            return text;
        }

        private DefaultValue (string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Runs once, before the type is first used, and reads the resource string at that moment.
        /// </summary>
        static DefaultValue()
        {
            NullField = new DefaultValue(Properties.Resources.DefaultValue_None);
        }
    }
}
