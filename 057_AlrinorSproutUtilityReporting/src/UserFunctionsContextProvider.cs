namespace Alrinor.Sprout.Utility.Reporting
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Utility;
    using Alrinor.Sprout.Persistence;
    using Model;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides the context used by the report user functions
    /// to make it available for all report elements.
    /// </summary>
    public class UserFunctionsContextProvider
    {
        private ReportContent contentContext;
        private Formatprovider formatProvider;
        private OrdinateProvider ordinateProvider;
        private ProjectPerspective project;
        private Dictionary<string, object> reportDictionary;
        private Dictionary<Triple, string> reportCacheTriple;

        private ImageHandler handler;

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Loads a branded image and returns a copy that does not depend on the source stream.
        /// Throws on a blank name or when branding yields no stream.
        /// </summary>
        public System.Drawing.Image GetImage(string filename)
        {
            if (string.IsNullOrWhiteSpace(filename))
            {
                throw new ArgumentException("must not be empty", "filename");
            }

            // The file name is passed twice to ApplyBranding; the report dictionary gives the
            // branding step access to the shared report objects.
            using (Stream imageStream = this.Handler.BrandingHandler.ApplyBranding(this.reportDictionary, filename, filename))
            {
                if (imageStream == null)
                {
                    throw new FileNotFoundException("No such image: " + filename, filename);
                }

                // An image made by Image.FromStream needs its stream kept open for as long as the
                // image lives. Copying through a Bitmap and an HBITMAP lets both the stream and
                // the first image be disposed here.
                using (Image image = Image.FromStream(imageStream))
                {
                    using (Bitmap copy = new Bitmap(image))
                    {
                        IntPtr hbitmap = copy.GetHbitmap();
                        try
                        {
                            return Image.FromHbitmap(hbitmap);
                        }
                        finally
                        {
                            DeleteObject(hbitmap);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserFunctionsContextProvider"/> class.
        /// </summary>
        /// <param name="project">The project or null.</param>
        /// <param name="contentContext">The content context.</param>
        /// <param name="crs">The crs.</param>
        /// <param name="imageHandler">The image handler.</param>
        /// <exception cref="System.ArgumentNullException">if <paramref name="contentContext"/> is null</exception>
        public UserFunctionsContextProvider(ProjectPerspective project, ReportContent contentContext, ICoordinateReferenceSystem crs, ImageHandler imageHandler = null)
        {
            // Project may be null; it is stored before validation, so an exception below still
            // leaves it assigned.
            this.Project = project;

            if (contentContext == null)
            {
                throw new ArgumentNullException("contentContext");
            }

            // The field and the dictionary entry start out as the same object, but replacing
            // ContentContext later does not update the dictionary entry.
            this.contentContext = contentContext;
            this.reportCacheTriple = new Dictionary<Triple, string>();

            // Report functions look these entries up by string key, so keys must match exactly,
            // including case.
            this.ReportDictionary = new Dictionary<string, Object>();
            this.ReportDictionary.Add("contentContext", contentContext);
            this.Formatprovider = new Formatprovider();
            this.ReportDictionary.Add("formatProvider", this.Formatprovider);

            // Only the first component of a compound reference system reaches the ordinate
            // provider.
            if (crs is CompoundCrsReference)
            {
                crs = CrsUtilities.Split((CompoundCrsReference)crs).First;
            }

            // Coordinates are always written east first, then north, whatever order the reference
            // system defines.
            this.OrdinateProvider = new OrdinateProvider(crs, Alrinor.Sprout.Persistence.Settings.CoordinateOrder.EastNorth);
            this.ReportDictionary.Add("OrdinateProvider", this.OrdinateProvider);

            // A default ImageHandler is used when none is supplied.
            this.Handler = imageHandler ?? new ImageHandler();
        }

        /// <summary>
        /// Gets or sets the content context.
        /// </summary>
        /// <value>
        /// The content context.
        /// </value>
        public ReportContent ContentContext
        {
            get { return this.contentContext; }
            set { this.contentContext = value; }
        }

        /// <summary>
        /// Gets the format provider.
        /// </summary>
        /// <value>
        /// The format provider.
        /// </value>
        public Formatprovider Formatprovider
        {
            get { return this.formatProvider; }
            private set { this.formatProvider = value; }
        }

        /// <summary>
        /// Gets the ordinate provider.
        /// </summary>
        /// <value>
        /// The ordinate provider.
        /// </value>
        public OrdinateProvider OrdinateProvider
        {
            get { return this.ordinateProvider; }
            private set { this.ordinateProvider = value; }
        }

        /// <summary>
        /// Gets the project.
        /// </summary>
        /// <value>
        /// The project.
        /// </value>
        public ProjectPerspective Project
        {
            get { return this.project; }
            private set { this.project = value; }
        }

        /// <summary>
        /// Gets the report dictionary.
        /// </summary>
        /// <value>
        /// The report dictionary.
        /// </value>
        public Dictionary<string, object> ReportDictionary
        {
            get { return this.reportDictionary; }
            private set { this.reportDictionary = value; }
        }

        /// <summary>
        /// Gets the report cache.
        /// </summary>
        /// <value>
        /// The report cache.
        /// </value>
        public Dictionary<Triple, string> ReportCacheTriple
        {
            get { return this.reportCacheTriple; }
            private set { this.reportCacheTriple = value; }
        }

        private ImageHandler Handler
        {
            get { return this.handler; }
            set { this.handler = value; }
        }
    }
}
