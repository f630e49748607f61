/*
 * Registers the PDF rendering extension with its device-info parameters and builds the contexts
 * that carry those settings into rendering. PdfReport turns on text splitting for measuring. It
 * also keeps the measure context handed to CreatePager and passes it to the DocumentPdf made in
 * CreateDocument, so CreatePager has to run first. ImageRenderingContextBase reads the horizontal
 * and vertical DPI from device info. PdfRenderingContext copies device-info entries onto
 * PdfDocument properties of the same name when a new document is initialised.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Security.Permissions;
using Telerik.Reporting.BaseRendering;
using Telerik.Reporting.Interfaces;
using Telerik.Reporting.Interfaces.Attributes;
using Telerik.Reporting.Paging;
using Telerik.Reporting.Paging.PhysicalPageLayout;
using Telerik.Reporting.Writing;
using System.Collections.Generic;
using Telerik.Reporting.Drawing;
using System.Reflection;

namespace Telerik.Reporting.ImageRendering
{
    using Telerik.Reporting.Processing;

    [ExtensionParameter("FontEmbedding", typeof(string), "Subset")]
    [ExtensionParameter("JavaScript", typeof(String), "")]
    [ExtensionParameter("DocumentTitle", typeof(String), "")]
    [ExtensionParameter("DocumentAuthor", typeof(String), "")]
    [ExtensionParameter("DocumentSubject", typeof(String), "")]
    [ExtensionParameter("DocumentKeywords", typeof(String), "")]
    [ExtensionParameter("ViewerHideToolbar", typeof(bool), false)]
    [ExtensionLocalizedDescription("Description")]
    [ExtensionParameter("ViewerHideWindowUI", typeof(bool), false)]
    [ExtensionParameter("ViewerFitWindow", typeof(bool), false)]
    [ExtensionParameter("ViewerCenterWindow", typeof(bool), false)]
    [ExtensionParameter("ViewerDisplayDocTitle", typeof(bool), false)]
    [ExtensionParameter("ViewerDirection", typeof(String), "L2R")]
    [ExtensionParameter("ViewerPrintScaling", typeof(String), "None")]
    [ExtensionParameter("OutputDocumentMap", typeof(bool), true)]
    [ExtensionParameter("ViewerHideMenubar", typeof(bool), false)]
    [ExtensionParameter("ImmediatePrint", typeof(bool), false)]
    [ExtensionName("PDF")]
    [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
    [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
    [SecurityPermission(SecurityAction.InheritanceDemand, UnmanagedCode = true)]
    class PdfReport : DocumentRenderingExtensionBase
    {
        /// <summary>
        /// Device-info keys for the parameters declared on the class.
        /// </summary>
        public const String FontEmbedding = "FontEmbedding";
        public const String ImmediatePrint = "ImmediatePrint";
        public const String JavaScript = "JavaScript";
        public const String DocumentTitle = "DocumentTitle";
        public const String DocumentAuthor = "DocumentAuthor";
        public const String DocumentSubject = "DocumentSubject";
        public const String DocumentKeywords = "DocumentKeywords";
        public const String ViewerHideToolbar = "ViewerHideToolbar";
        public const String ViewerHideMenubar = "ViewerHideMenubar";
        public const String ViewerHideWindowUI = "ViewerHideWindowUI";
        public const String ViewerFitWindow = "ViewerFitWindow";
        public const String ViewerCenterWindow = "ViewerCenterWindow";
        public const String ViewerDisplayDocTitle = "ViewerDisplayDocTitle";
        public const String ViewerDirection = "ViewerDirection";
        public const String ViewerPrintScaling = "ViewerPrintScaling";

        private IMeasureContext measureContext;

        protected override void MeasureReportCore(Report report, IMeasureContext measureContext)
        {
            // Set before the base measures the report, so the whole measuring pass runs with it.
            measureContext.AlwaysSplitText = true;

            base.MeasureReportCore(report, measureContext);
        }

        protected override IWriter CreateWriter(
            IDictionary renderingContext,
            IDictionary deviceInfo,
            CreateStream createStreamCallback,
            Drawing.PageSettings pageSettings)
        {

            IWriter writer = base.CreateWriter(renderingContext, deviceInfo, createStreamCallback, pageSettings);
            DocumentWriter documentWriter = writer as DocumentWriter;
            // Only a DocumentWriter gets interactive actions turned on and adorners turned off.
            if (documentWriter != null)
            {
                documentWriter.ShouldWriteInteractiveActions = true;
                documentWriter.ShouldWriteAdorners = false;
            }
            return writer;
        }

        protected override IPager CreatePager(
            Report report,
            IDictionary renderingContext,
            IDictionary deviceInfo,
            EvaluateHeaderFooterExpressions evalHeaderFooterCallback,
            IMeasureContext measureContext)
        {
            // Stored for the DocumentPdf created later; Dispose clears it.
            this.measureContext = measureContext;
            return new PageComposition(report, renderingContext, deviceInfo, evalHeaderFooterCallback, this.measureContext);
        }

        internal override IDocument CreateDocument(
            IDictionary renderingInfo,
            IDictionary deviceInfo,
            CreateStream createStreamCallback,
            Drawing.PageSettings pageSettings)
        {
            PdfRenderingContext context = new PdfRenderingContext(
                renderingInfo,
                deviceInfo,
                createStreamCallback,
                pageSettings);

            return new DocumentPdf(context, this.measureContext);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.measureContext = null;
            }
            base.Dispose(disposing);
        }
    }

    [ExtensionParameter("DpiX", typeof(int), 96)]
    [ExtensionParameter("DpiY", typeof(int), 96)]
    class ImageRenderingContextBase : RenderingContextBase
    {
        /// <summary>
        /// 96 is used for an axis when device info gives no value for it.
        /// </summary>
        public const Int32 DefaultDpiX = 96;
        public const Int32 DefaultDpiY = 96;
        public const String DpiXKey = "DpiX";
        public const String DpiYKey = "DpiY";

        /// <summary>
        /// Public fields that DocumentGdi reads to size page bitmaps and set their resolution.
        /// </summary>
        public Int32 DpiX;
        public Int32 DpiY;

        public ImageRenderingContextBase(
            IDictionary renderingContext,
            IDictionary deviceInfo,
            CreateStream createStreamCallback,
            Drawing.PageSettings pageSettings)
            : base(renderingContext, deviceInfo, createStreamCallback, pageSettings)
        {
            this.DpiX = ContextHelper.GetValue<Int32>(deviceInfo, ImageRenderingContextBase.DpiXKey, ImageRenderingContextBase.DefaultDpiX);
            this.DpiY = ContextHelper.GetValue<Int32>(deviceInfo, ImageRenderingContextBase.DpiYKey, ImageRenderingContextBase.DefaultDpiY);
        }
    }

    class PdfRenderingContext : ImageRenderingContextBase
    {
        const string TelerikViewerCurrentPageNumber = "Telerik.ReportViewer.PageNumber";
        /// <summary>
        /// Kept so that InitPdfDocument can apply the entries later, once the document exists.
        /// </summary>
        readonly IDictionary deviceInfo;

        public PdfRenderingContext(
            IDictionary renderingContext,
            IDictionary deviceInfo,
            CreateStream createStreamCallback,
            Drawing.PageSettings pageSettings)
            : base(renderingContext, deviceInfo, createStreamCallback, pageSettings)
        {
            this.deviceInfo = deviceInfo;
        }

        public void InitPdfDocument(Telerik.Reporting.Pdf.PdfDocument pdfDocument)
        {
            PdfRenderingContext.SetDeviceInfo(pdfDocument, this.deviceInfo);
        }

        private static void SetDeviceInfo(Telerik.Reporting.Pdf.PdfDocument doc, IDictionary deviceInfo)
        {
            // Each device-info entry whose key names a property of the PdfDocument type is applied
            // by reflection. Entries with non-string keys, null values or no matching property are
            // ignored.
            Type t = doc.GetType();
            PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(t);

            foreach (DictionaryEntry entry in deviceInfo)
            {
                String propertyName = entry.Key as String;
                if (propertyName != null && entry.Value != null)
                {
                    PropertyDescriptor propertyDescriptor = propertyDescriptors[propertyName];
                    if (propertyDescriptor != null)
                    {
                        TypeConverter converter = propertyDescriptor.Converter;
                        // A value that can be assigned directly is set as it is. Otherwise the
                        // property's TypeConverter is tried, for example the string "true" for a
                        // bool property. A value neither route accepts is skipped.
                        if (propertyDescriptor.PropertyType.IsAssignableFrom(entry.Value.GetType()))
                        {
                            t.GetProperty(propertyName).SetValue(doc, entry.Value, null);
                        }
                        else if (converter.CanConvertFrom(entry.Value.GetType()))
                        {
                            Object value = converter.ConvertFrom(entry.Value);
                            t.GetProperty(propertyName).SetValue(doc, value, null);
                        }
                    }
                }
            }

            // Set after the loop, so this key always decides the page number, with 0 when it is
            // absent.
            doc.PageNumber = PdfRenderingContext.GetValue(deviceInfo, TelerikViewerCurrentPageNumber, 0);
        }

        private static T GetValue<T>(IDictionary dict, String key, T defaultValue)
        {
            if (dict.Contains(key))
            {
                // A direct unboxing cast: the stored value must be a boxed T exactly, with no
                // conversion like the one in SetDeviceInfo.
                return (T)dict[key];
            }

            return defaultValue;
        }
    }
}
