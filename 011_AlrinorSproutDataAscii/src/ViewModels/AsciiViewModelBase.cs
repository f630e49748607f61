/*
 * Holds the shared state of an ASCII data import dialog built on a Caliburn.Micro Screen: source
 * file, column delimiter choices, units, datum, height and coordinate format, template selection
 * and a DataView preview. The constructor builds six EnumViewModel option lists and sets the
 * default selections. Each property reads or writes a backing field that bindings and derived
 * classes share. The abstract Initialize and the virtual hooks let subclasses add their own
 * behaviour, and one static NLog logger serves this class and every subclass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Persistence;
using NLog;

namespace Alrinor.Sprout.Data.Ascii.ViewModels
{
    public abstract class AsciiViewModelBase : Screen
    {
        /// <summary>
        /// Assigned once in the static constructor, so derived classes log through this same
        /// instance.
        /// </summary>
        protected static readonly Logger Log;
        private readonly EnumViewModel angularUnits;
        private readonly EnumViewModel linearUnits;
        private readonly EnumViewModel heightKinds;
        private readonly EnumViewModel geodeticDatumKinds;
        private readonly EnumViewModel latLongUnits;
        private readonly EnumViewModel geodeticCoordinateFormatKinds;
        private string attributeSeparator;
        private string canOkError;
        private ColumnSeparationKind columnSeparationKind;
        private string delimiter;
        private FileInfo file;
        private GeodeticCoordinateFormatKind selectedGeodeticCoordinateFormatKind;
        private DataView gridView;
        private bool ignorePreview;
        private LinearUnit selectedLinearUnit;
        private string name;
        private string otherDelimiter;
        private string templateName;
        private AngularUnit selectedLatLongUnit;
        private ICoordinateReferenceSystem crs;
        private bool isNewTemplate;
        private IAsciiTemplate selectedTemplate;
        private bool isInitializing;
        /// <summary>
        /// Has a private setter, so only this class can assign it; subclasses can only read it.
        /// </summary>
        private IPersistenceCatalog projectCatalog;
        /// <summary>
        /// A HashSet, so a repeated name is stored once; the default string comparer is ordinal and
        /// case-sensitive, so "Grid" and "grid" count as two names.
        /// </summary>
        private HashSet<string> templateNames;

        /// <summary>
        /// Each concrete dialog supplies its own setup here; the base constructor only sets
        /// defaults.
        /// </summary>
        public abstract void Initialize();

        protected AsciiViewModelBase()
        {
            // Two separate instances are built from AngularUnit, one for angular units and one for
            // lat/long units, so each list can be bound on its own.
            this.angularUnits = new EnumViewModel(typeof(AngularUnit));
            this.linearUnits = new EnumViewModel(typeof(LinearUnit));
            this.heightKinds = new EnumViewModel(typeof(HeightKind));
            this.geodeticDatumKinds = new EnumViewModel(typeof(GeodeticDatumKind));
            this.latLongUnits = new EnumViewModel(typeof(AngularUnit));
            this.geodeticCoordinateFormatKinds = new EnumViewModel(typeof(GeodeticCoordinateFormatKind));
            // These defaults are gons for lat/long, meters, WGS84 ellipsoidal height, WGS84 datum,
            // decimal coordinates, comma separation, preview ignored and "*" between attributes.
            this.SelectedLatLongUnit = AngularUnit.Gons;
            this.SelectedLinearUnit = LinearUnit.Meters;
            this.SelectedHeightKind = HeightKind.WGS84Ellipsiodal;
            this.SelectedGeodeticDatumKind = GeodeticDatumKind.WGS84;
            this.SelectedGeodeticCoordinateFormatKind = GeodeticCoordinateFormatKind.Decimal;
            this.ColumnSeparationKind = ColumnSeparationKind.Comma;
            this.IgnorePreview = true;
            this.AttributeSeparator = "*";
        }

        /// <summary>
        /// Gets the enum view-model for the angular units.
        /// </summary>
        public EnumViewModel AngularUnits => this.angularUnits;

        public string AttributeSeparator
        {
            get { return this.attributeSeparator; }
            set { this.attributeSeparator = value; }
        }

        /// <summary>
        /// Only this class can assign it through the private setter.
        /// </summary>
        public ICoordinateReferenceSystem CRS
        {
            get { return this.crs; }
            private set { this.crs = value; }
        }

        /// <summary>
        /// By Caliburn.Micro convention, a Can-prefixed property guards the action of the same
        /// name, so this decides whether Ok is enabled; here it always allows it unless a subclass
        /// overrides it.
        /// </summary>
        public virtual bool CanOk => true;

        /// <summary>
        /// Virtual, so a subclass can build the message that explains why Ok is disabled.
        /// </summary>
        public virtual string CanOkError
        {
            get { return this.canOkError; }
            set { this.canOkError = value; }
        }

        public ColumnSeparationKind ColumnSeparationKind
        {
            get { return this.columnSeparationKind; }
            set { this.columnSeparationKind = value; }
        }

        public string Delimiter
        {
            get { return this.delimiter; }
            set { this.delimiter = value; }
        }

        public FileInfo File
        {
            get { return this.file; }
            set { this.file = value; }
        }

        public EnumViewModel GeodeticCoordinateFormatKinds => this.geodeticCoordinateFormatKinds;

        public EnumViewModel GeodeticDatumKinds => this.geodeticDatumKinds;

        public DataView GridView
        {
            get { return this.gridView; }
            set { this.gridView = value; }
        }

        /// <summary>
        /// These five flags are independent auto-properties; nothing in this class keeps them in
        /// step with ColumnSeparationKind or Delimiter.
        /// </summary>
        public bool HasCommaDelimiter { get; set; }

        public bool HasOtherDelimiter { get; set; }

        public bool HasSemiColonDelimiter { get; set; }

        public bool HasSpaceDelimiter { get; set; }

        public bool HasTabDelimiter { get; set; }

        /// <summary>
        /// Gets the enum view-model for the height kinds.
        /// </summary>
        public EnumViewModel HeightKinds => this.heightKinds;

        public bool IgnorePreview
        {
            get { return this.ignorePreview; }
            set { this.ignorePreview = value; }
        }

        /// <summary>
        /// Read-only from outside; the backing field can only be written inside this class.
        /// </summary>
        public bool IsNewTemplate => this.isNewTemplate;

        /// <summary>
        /// Gets the enum view-model for the linear units.
        /// </summary>
        public EnumViewModel LinearUnits => this.linearUnits;

        public EnumViewModel LatLongUnits => this.latLongUnits;

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string OtherDelimiter
        {
            get { return this.otherDelimiter; }
            set { this.otherDelimiter = value; }
        }

        public AngularUnit SelectedLatLongUnit
        {
            get { return this.selectedLatLongUnit; }
            set { this.selectedLatLongUnit = value; }
        }

        public GeodeticCoordinateFormatKind SelectedGeodeticCoordinateFormatKind
        {
            get { return this.selectedGeodeticCoordinateFormatKind; }
            set { this.selectedGeodeticCoordinateFormatKind = value; }
        }

        public GeodeticDatumKind SelectedGeodeticDatumKind { get; set; }

        public HeightKind SelectedHeightKind { get; set; }

        public LinearUnit SelectedLinearUnit
        {
            get { return this.selectedLinearUnit; }
            set { this.selectedLinearUnit = value; }
        }

        public IAsciiTemplate SelectedTemplate
        {
            get { return this.selectedTemplate; }
            set { this.selectedTemplate = value; }
        }

        public String TemplateName
        {
            get { return this.templateName; }
            set { this.templateName = value; }
        }

        /// <summary>
        /// Protected, so subclasses can set it while they fill in values and check it in their
        /// change hooks.
        /// </summary>
        protected bool IsInitializing
        {
            get { return this.isInitializing; }
            set { this.isInitializing = value; }
        }

        protected IPersistenceCatalog ProjectCatalog
        {
            get { return this.projectCatalog; }
            private set { this.projectCatalog = value; }
        }

        /// <summary>
        /// Protected with a public-style setter, so a subclass can swap in a whole new set rather
        /// than only adding to it.
        /// </summary>
        protected HashSet<String> TemplateNames
        {
            get { return this.templateNames; }
            set { this.templateNames = value; }
        }
        
        /// <summary>
        /// Accepts every object passed in, so a view that filters its datum list with this
        /// predicate hides no entry.
        /// </summary>
        public bool FilterGeodeticDatumKinds(Object o)
        {
            return true;
        }

        /// <summary>
        /// Accepts every object, so no height kind is filtered out.
        /// </summary>
        public bool FilterHeightKinds(Object o)
        {
            return true;
        }

        /// <summary>
        /// Accepts every object, so no linear unit is filtered out.
        /// </summary>
        public bool FilterLinearUnit(Object o)
        {
            return true;
        }

        public void Initialize(IEnumerable<IAsciiTemplate> templates)
        {
        }

        /// <summary>
        /// Virtual action that Caliburn.Micro binds by name to the Ok control, with CanOk as its
        /// guard.
        /// </summary>
        public virtual void Ok()
        {
        }

        /// <summary>
        /// Empty virtual hooks like this one give subclasses a place to react when a setting
        /// changes.
        /// </summary>
        protected virtual void OnAttributeSeparatorChanged()
        {
        }

        protected virtual void OnColumnSeparationKindChanged()
        {
        }

        protected override void OnDeactivate(Boolean close)
        {
        }

        protected virtual void OnDelimiterChanged()
        {
        }

        protected virtual void OnGeodeticDatumKindChanged()
        {
        }

        protected virtual void OnHeightKindChanged()
        {
        }

        protected virtual void OnLinearUnitChanged()
        {
        }

        /// <summary>
        /// Setting GridView to null drops the current preview rows, so a bound grid shows nothing
        /// until a subclass assigns a new view.
        /// </summary>
        protected void ResetPreview()
        {
            this.GridView = null;
        }

        /// <summary>
        /// Runs once before the type is first used; GetCurrentClassLogger names the logger after
        /// this class.
        /// </summary>
        static AsciiViewModelBase()
        {
            Log = LogManager.GetCurrentClassLogger();
        }
    }
}
