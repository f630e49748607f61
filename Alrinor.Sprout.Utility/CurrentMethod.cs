namespace Alrinor.Sprout.Utility
{
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Names the method that calls it.
    /// </summary>
    public static class CurrentMethod
    {
        /// <summary>
        /// The calling method as "Namespace.Type.Method".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFullName()
        {
            var method = new StackFrame(1, false).GetMethod();
            return method.DeclaringType == null ? method.Name : method.DeclaringType.FullName + "." + method.Name;
        }
    }
}
