/*
 * Wraps one shape for a shape update, with a static Converter that builds the parameters from a
 * one-element object array.
 */
using System;

using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
  public sealed class UpdateShapeParameters
  {
    static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));
    static readonly Object converter = ConverterField.Value;
    readonly IShape shape;

    public UpdateShapeParameters(IShape shape)
    {
      this.shape = shape;
    }

    public static Object Converter
    {
      get { return converter; }
    }

    public IShape Shape
    {
      get { return shape; }
    }

    static Object Convert(Object values)
    {
      // Any other length gives null. A single element that is not an IShape still gives
      // parameters, with Shape null.
      if ((values as Array).Length != 1)
        return null;

      return new UpdateShapeParameters((values as object[])[0] as IShape);
    }
  }
}
