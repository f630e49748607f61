/*
 * Supplies the texts the Telerik WPF report viewer shows by implementing its ITextResources
 * interface: toolbar tooltips, progress messages, parameter-area texts and page-number errors. The
 * class holds no state and its constructor takes nothing. Each property is get-only and, as
 * written, returns null. NoInlining on every accessor keeps each one a distinct call that the JIT
 * will not inline.
 */
using System.Runtime.CompilerServices;
using Telerik.ReportViewer.Wpf;

namespace Alrinor.Sprout.Reporting
{
    /// <summary>
    /// The class is sealed and has no fields, so any two instances answer identically for every
    /// member.
    /// </summary>
    public sealed class ReportViewerTextResources : ITextResources
    {
        /// <summary>
        /// The constructor is parameterless and empty, so the class can be created with new() or
        /// from markup without arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportViewerTextResources()
        {
        }

        /// <summary>
        /// AllFiles through ZoomToolTip each implicitly implement an ITextResources member. Their
        /// names and string type must stay exactly as the interface declares them, or the class
        /// stops compiling.
        /// </summary>
        public string AllFiles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string BackToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string CancelButtonText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string CurrentPageToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string DocumentMapToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// ExportError and ExportingMessage, like every getter here, return null directly, with no
        /// field or resource lookup behind them.
        /// </summary>
        public string ExportError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string ExportToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string ExportingMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string FirstPageToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string ForwardToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// LabelOf keeps the interface's member name as it stands and returns null like its
        /// neighbours.
        /// </summary>
        public string LabelOf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string LastPageToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string LoadingPageMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string NextPageToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string NoPageToDisplay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string NoReportError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The two page-number range texts are separate interface members, each returning null on
        /// its own, so changing one getter leaves the other untouched.
        /// </summary>
        public string PageNumberGreaterThanRangeError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string PageNumberLessThanRangeError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string PageSetupToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string ParametersToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string PreviewButtonText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string PreviousPageToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string PrintPreviewToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string PrintToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string ProcessingReportMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string RefreshToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The parameter-area texts (validation errors, the null text and select-all text) each
        /// return null independently; supplying wording means editing each getter.
        /// </summary>
        public string ReportParametersAreaValidationError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string ReportParametersNullText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string ReportParametersSelectAllText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string ReportParametersValidationError
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string StopToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string TotalPagesToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string UpdatingParametersMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The zoom texts are get-only with no backing state, so they cannot be set after
        /// construction; other text has to come from these getters.
        /// </summary>
        public string ZoomToPageWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string ZoomToWholePage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string ZoomToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }
    }
}
