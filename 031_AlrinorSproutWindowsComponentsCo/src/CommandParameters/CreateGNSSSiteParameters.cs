/*
 * Builds the parameter object for a GNSS site command, pairing a document context with a shape.
 * When no shape is supplied, the shape is a WGS84 XY position at 0, 0, 0, so Shape is never null
 * after construction. The static Converter wraps Convert, which takes the context from slot 0 and
 * an optional shape from slot 1.
 */
using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public sealed class CreateGNSSSiteParameters : GenericCommandParameters
    {
        #region Static Fields

        private static readonly Lazy<object> ConverterField =
            new Lazy<object>(() => new GenericOneWayConverter(Convert));

        #endregion

        #region Public Properties

        public static object Converter { get; } = ConverterField.Value;

        public IShape Shape { get; }

        #endregion

        #region Constructors and Destructors

        public CreateGNSSSiteParameters(IDocumentContext documentContext, IShape shape) : base(documentContext)
        {
            // Both a null argument and a non-IShape value in slot 1 lead here and get the origin
            // default.
            this.Shape = shape ??
                 new Position(CoordinateReferenceSystem.WGS84, 0, 0, 0, DimensionKind.XY);
        }

        #endregion

        #region Methods

        private static object Convert(object[] values)
        {
            if (values.Length < 1)
            {
                return null;
            }

            var vm = values[0] as IDocumentContext;
            if (vm == null)
            {
                return null;
            }

            var shape = values.Length > 1 ? values[1] as IShape : null;
            return new CreateGNSSSiteParameters(vm, shape);
        }

        #endregion
    }
}
