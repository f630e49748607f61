/*
 * Private point decoration kinds, with Undefined fixed at -1.
 */
namespace Alrinor.Sprout.Interactivity
{
    public partial class StyledShapeFactory
    {
        private enum PointDecorator
        {
            Undefined = -1,
            LinkedImage,
        }
    }
}
