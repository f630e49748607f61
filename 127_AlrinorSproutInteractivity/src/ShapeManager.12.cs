using System;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Interactivity
{
    public partial class ShapeManager : IDisposable, IShapeManager, IIntersectionProvider
    {
    }
}
