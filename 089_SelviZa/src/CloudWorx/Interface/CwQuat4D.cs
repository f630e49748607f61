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
        public static CwQuat4D Identity
        {
            get { return new CwQuat4D(0.0, 0.0, 0.0, 1.0); }
        }
    }
}
