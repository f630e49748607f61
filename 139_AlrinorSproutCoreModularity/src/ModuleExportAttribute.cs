using System;

namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// Marks a component assembly's static registration class (its Initialize/Uninitialize pair), which the shell calls.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ModuleExportAttribute : Attribute
    {
    }
}
