/*
 * Base for per-render state taken from the rendering context dictionary. The constructor copies
 * the document map nodes, the document map flag, the actions and the document name into read-only
 * fields, and keeps the stream callback and page settings. It also keeps the dictionary itself, so
 * Document reads and writes the shared "Document" entry seen by everyone holding the same
 * dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using Telerik.Reporting.Paging;
using Telerik.Reporting.Processing;

namespace Telerik.Reporting.BaseRendering
{
    internal abstract class RenderingContextBase
    {
        internal readonly CreateStream CreateStreamCallback;
        internal readonly Drawing.PageSettings PageSettings;

        readonly IDictionary renderingContext;

        internal readonly List<BookmarkNode> BookmarkNodes;
        internal readonly bool DocumentMapAvailable;

        internal readonly IList<ActionInfo> Actions;
        internal readonly string DocumentName;

        internal object Document
        {
            get { return this.renderingContext["Document"]; }
            set { this.renderingContext["Document"] = value; }
        }

        protected IDictionary RenderingContext
        {
            get
            {
                return this.renderingContext;
            }
        }

        public RenderingContextBase(IDictionary renderingContext, IDictionary deviceInfo, CreateStream createStreamCallback, Drawing.PageSettings pageSettings)
        {
            this.renderingContext = renderingContext;
            this.CreateStreamCallback = createStreamCallback;
            this.PageSettings = pageSettings;

            this.BookmarkNodes = (List<BookmarkNode>) renderingContext["DocumentMapNodes"];
            // The dictionary must hold a bool under this key, because a missing entry makes the
            // unboxing cast throw; the reference-type entries instead simply come back null.
            this.DocumentMapAvailable = (bool) renderingContext["DocumentMapAvailable"];

            this.Actions = (IList<ActionInfo>)renderingContext["Actions"];
            this.DocumentName = (string)renderingContext["DocumentName"];

            RenderingDefaults.SetProductName(deviceInfo);
        }
    }
}
