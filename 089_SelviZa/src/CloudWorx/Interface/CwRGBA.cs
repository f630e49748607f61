using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SelviZa.CloudWorx.Interface
{
    /// <summary>
    /// A colour of four bytes in the order red, green, blue, alpha, as point colours are passed
    /// in raw buffers.
    /// </summary>
    [ComVisible(true)]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CwRGBA
    {
        public CwRGBA(int r, int g, int b, int a)
        {
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
            A = (byte)a;
        }

        /// <summary>
        /// Unpacks the value that <see cref="AsInt32"/> gives.
        /// </summary>
        public CwRGBA(int packed)
            : this(packed & 0xFF, (packed >> 8) & 0xFF, (packed >> 16) & 0xFF, (packed >> 24) & 0xFF)
        {
        }

        public readonly byte R;
        public readonly byte G;
        public readonly byte B;
        public readonly byte A;

        /// <summary>
        /// The four bytes packed with red lowest, as they lie in memory.
        /// </summary>
        public static bool operator ==(CwRGBA a, CwRGBA b)
        {
            return a.R == b.R && a.G == b.G && a.B == b.B && a.A == b.A;
        }

        public static bool operator !=(CwRGBA a, CwRGBA b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is CwRGBA && this == (CwRGBA)obj;
        }

        public override int GetHashCode()
        {
            return AsInt32();
        }

        public int AsInt32()
        {
            return R | (G << 8) | (B << 16) | (A << 24);
        }
    }
}
