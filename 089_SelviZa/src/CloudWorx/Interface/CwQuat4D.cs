using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace SelviZa.CloudWorx.Interface
{
    /// <summary>
    /// A rotation quaternion: vector part (U, V, W) and scalar part S.
    /// </summary>
    [ComVisible(true)]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public struct CwQuat4D
    {
        public CwQuat4D(double u, double v, double w, double s)
        {
            U = u;
            V = v;
            W = w;
            S = s;
        }

        public readonly double U;
        public readonly double V;
        public readonly double W;
        public readonly double S;

        /// <summary>
        /// The rotation that changes nothing.
        /// </summary>
        /// <summary>
        /// The components by index: U, V, W, then S.
        /// </summary>
        public double this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return U;
                    case 1: return V;
                    case 2: return W;
                    case 3: return S;
                    default: throw new System.ArgumentOutOfRangeException("index");
                }
            }
        }

        public static CwQuat4D Identity
        {
            get { return new CwQuat4D(0.0, 0.0, 0.0, 1.0); }
        }
    }
}
