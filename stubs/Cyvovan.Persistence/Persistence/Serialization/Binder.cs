// Stand-in for the Cyvovan.Persistence type binder: finds the type of a stored assembly and type name.
using System;

namespace Cyvovan.Persistence.Serialization
{
    public class Binder
    {
        /// <summary>The type, or null when it can't be loaded.</summary>
        public virtual Type BindToType(string assemblyName, string typeName)
        {
            return Reflection.TypeLoader.GetType(typeName + ", " + assemblyName);
        }
    }
}
