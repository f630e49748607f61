using System;
using System.Reflection;

namespace SelviZa.CloudWorx.UIFramework.Interface
{
    /// <summary>
    /// Some commonly used Delegates
    /// </summary>
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
    public class Delegates // must be a class
    {
        /// <summary>
        /// Delegate for commands with a context argument.
        /// </summary>
        public delegate object CommandExecutor(params string[] args);
        /// <summary>
        /// Factory called to create a view action for a given viewport.
        /// </summary>
        public delegate ICuViewAction OnNewViewAction(ICuRenderingViewport viewport);
    }
}
