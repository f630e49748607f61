/*
 * A Caliburn.Micro screen that carries the inputs for showing a report in the Telerik WPF viewer:
 * a report file name, a coordinate reference system, a project perspective, a ReportContent and a
 * user-functions context provider, each with its own private field. As written, every getter
 * returns null, and the constructor and setters leave the fields untouched. Exported and
 * OnDeactivate have empty bodies. CreateReportContainer is a static factory over an untyped state
 * object that returns null.
 */
using System.Runtime.CompilerServices;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Telerik.ReportViewer.Wpf;
using Telerik.Reporting;
using Alrinor.Sprout.Utility.Reporting;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Reporting.Model;

namespace Alrinor.Sprout.Reporting.ViewModels
{
    /// <summary>
    /// Deriving from Screen lets a Caliburn.Micro conductor activate and deactivate it, which is
    /// what triggers the OnDeactivate override.
    /// </summary>
    public sealed class ReportingViewModel : Screen
    {
        private string reportFilename;
        private ICoordinateReferenceSystem reportCrs;
        private ProjectPerspective project;
        private ReportContent contentContext;
        private UserFunctionsContextProvider userFunctionsContextProvider;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportingViewModel()
        {
        }

        public string ReportFilename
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

        public ICoordinateReferenceSystem ReportCrs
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

        /// <summary>
        /// ReportSource is get-only, unlike the other inputs, and returns null, so no report source
        /// reaches the viewer from here.
        /// </summary>
        public ReportSource ReportSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Exported takes the viewer's ExportedRoutedEventArgs, but its body reads nothing from e
        /// and has no effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Exported(ExportedRoutedEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UserFunctionsContextProvider CreateUserFunctionsContextProvider()
        {
            return null;
        }

        /// <summary>
        /// Caliburn.Micro calls this on deactivation, with close true when the screen is being
        /// closed rather than just deactivated; this body does nothing in either case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDeactivate(bool close)
        {
        }

        public ReportContent ContentContext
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
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// This SpecialName pair covers the provider. The internal getter returns null, as does
        /// CreateUserFunctionsContextProvider, so callers in the assembly get no provider from
        /// either.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        internal UserFunctionsContextProvider GetUserFunctionsContextProvider()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        private void SetUserFunctionsContextProvider(UserFunctionsContextProvider value)
        {
        }

        /// <summary>
        /// CreateReportContainer is static and takes an untyped state object, the shape used for
        /// callbacks that pass one state argument; it returns null instead of a ReportContainer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ReportContainer CreateReportContainer(object state)
        {
            return null;
        }
    }
}
