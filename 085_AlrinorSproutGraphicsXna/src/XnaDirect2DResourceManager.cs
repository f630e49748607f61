/*
 * Declares a bit-flag enum and a disposable interface exposing a Direct2D device, device context
 * and DirectWrite factory.
 */
using System;
using SharpDX.Direct2D1;

namespace Alrinor.Sprout.Graphics.Xna
{
    [Flags]
    internal enum EffectDirtyFlags
    {
        None = 0,

        SubpassIndex = 1 << 1,

        /// <summary>
        /// ~0 sets every bit, so All includes SubpassIndex.
        /// </summary>
        All = ~0
    }

    public interface IXnaDirect2DService : IDisposable
    {
        Device Device { get; }

        DeviceContext DeviceContext { get; }

        SharpDX.DirectWrite.Factory1 DirectWriteFactory { get; }
    }
}
