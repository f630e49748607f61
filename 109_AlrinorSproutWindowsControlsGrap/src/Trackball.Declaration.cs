using System;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    public partial class Trackball : IDisposable
    {
    }
}
