/*
 * Wraps a context object and a UserFunctionsContextProviderHandler for report code, and exposes
 * them as Context and Project. As written, the constructor stores nothing, every getter returns
 * null and the Context setter discards its value. Every member carries NoInlining, so the JIT
 * keeps each one as a separate call and never folds it into its callers.
 */
using System.Runtime.CompilerServices;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Utility.Reporting;

namespace Alrinor.Sprout.Reporting.Model
{
    public sealed class ReportContainer
    {
        private object context;
        private UserFunctionsContextProviderHandler userFunctionsContextProviderHandler;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportContainer(UserFunctionsContextProviderHandler userFunctionsContextProviderHandler)
        {
        }

        public object Context
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public ProjectPerspective Project
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// This SpecialName accessor pair covers the handler. The getter returns null and the
        /// setter ignores value, so the handler given to the constructor cannot be read back
        /// through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private UserFunctionsContextProviderHandler GetUserFunctionsContextProviderHandler()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetUserFunctionsContextProviderHandler(UserFunctionsContextProviderHandler value)
        {
        }
    }
}
