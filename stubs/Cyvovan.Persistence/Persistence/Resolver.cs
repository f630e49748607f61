// Stand-in for the Cyvovan.Persistence hooks that map stored member names which the type no longer has.
using System;

namespace Cyvovan.Persistence
{
    public static class Resolver
    {
        /// <summary>Gives the current name of a stored property name of a type, or null to keep it.</summary>
        public static Func<Type, string, string> PropertyNameResolver { get; set; }

        /// <summary>Called with the instance, the name and the value of a stored property the type no longer has.</summary>
        public static Action<object, string, object> ObsoletePropertyResolver { get; set; }
    }
}
