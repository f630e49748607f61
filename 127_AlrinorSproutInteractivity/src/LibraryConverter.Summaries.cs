#region

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using System;
using System.Windows;
using DateTime = System.DateTime;
using TechnicalPoint = Alrinor.Sprout.Dom.TechnicalPoint;


#endregion

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    ///     Helper class supporting construction of feature objects.
    /// </summary>
    public abstract partial class LibraryConverter
    {
        /// <summary>
        ///     Visitor that converts Point3 to TechnicalPoint.
        /// </summary>
        internal sealed partial class PointConvertingVisitor : ShapeVisitor
        {
        }
    }
}
