/*
 * Marks an object that exposes a read-only IShapeStyle for its fill and stroke.
 */
namespace Alrinor.Sprout.Media.Contracts
{
  public interface IContainsShapeStyle
  {
    IShapeStyle ShapeStyle { get; }
  }
}
