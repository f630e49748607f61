using Alrinor.Sprout.Model;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Dbx.Windows
{

    [Serializable]
    [MetadataType(typeof(DbxFileImportOptionsMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class DbxFileImportOptionsViewModel : Alrinor.Sprout.Model.Windows.SproutDomainViewModel, 
        IDbxFileImportOptions, INotifyPropertyChanged, IDataErrorInfo
    {
        private static ToStringBuilder<DbxFileImportOptionsViewModel> _stringBuilder = new ToStringBuilder<DbxFileImportOptionsViewModel>();
        private static EqualsBuilder<DbxFileImportOptionsViewModel> _equalsBuilder = new EqualsBuilder<DbxFileImportOptionsViewModel>();
        private static HashCodeBuilder<DbxFileImportOptionsViewModel> _hashCodeBuilder = new HashCodeBuilder<DbxFileImportOptionsViewModel>();

        private static bool _allData = true;
        private static bool _pointsLinesAreas = true;
        private static bool _tpsData = true;
        private static bool _gnssRtkData;
        private static bool _gnssPpData;
        private static bool _surfaces = true;
        private static bool _roadRunnerAlignments;
        private static bool _images;
        private static bool _scans;
        private static bool _cadFiles;

        /// <summary>
        /// Creates a new view model for the passed <paramref name="boxedObject">DbxFileImportOptions</paramref> object.
        /// </summary>
        public DbxFileImportOptionsViewModel(DbxFileImportOptions boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                var boxedObjectIsNullException = new ArgumentNullException("boxedObject");
                throw boxedObjectIsNullException;
            }
            BoxedObject = boxedObject;
        }

        /// <summary>
        /// This constructor is define required by serialization frameworks and must not be used by clients.
        /// </summary>
        protected DbxFileImportOptionsViewModel()
        {
            _stringBuilder.IncludeAllPublic().Compile();
            _equalsBuilder.IncludeAllPublic(false).Compile();
            _hashCodeBuilder.IncludeAllPublic(false).Compile();
        }
        public bool AllData
        { 
            get { return _allData; }
            set 
            { 
                if (!_allData.Equals(value))
                {
                    _allData = value;
                    if (_allData)
                    {
                        PointsLinesAreas = value;
                        TPSData = value;
                        CadFiles = value;
                        GnssPPData = value;
                        GnssRTKData = value;
                        Images = value;
                        RoadRunnerAlignments = value;
                        Scans = value;
                        Surfaces = value;
                    }
                    RaisePropertyChangedEvent("AllData");
                }
            }
        }
        public bool PointsLinesAreas
        { 
            get { return _pointsLinesAreas; }
            set 
            { 
                if (!_pointsLinesAreas.Equals(value))
                {
                    _pointsLinesAreas = value;
                    if (!_pointsLinesAreas)
                    {
                        AllData = false;
                    }
                    RaisePropertyChangedEvent("PointsLinesAreas");
                }
            }
        }
        public bool TPSData
        { 
            get { return _tpsData; }
            set 
            { 
                if (!_tpsData.Equals(value))
                {
                    _tpsData = value;
                    if (!_tpsData)
                    {
                        AllData = false;
                    }
                    RaisePropertyChangedEvent("TPSData");
                }
            }
        }
        public bool GnssRTKData
        { 
            get { return _gnssRtkData; }
            set 
            { 
                if (!_gnssRtkData.Equals(value))
                {
                    _gnssRtkData = value;
                    if (!_gnssRtkData)
                    {
                        AllData = false;
                    }
                    RaisePropertyChangedEvent("GnssRTKData");
                }
            }
        }
        public bool GnssPPData
        { 
            get { return _gnssPpData; }
            set 
            { 
                if (!_gnssPpData.Equals(value))
                {
                    _gnssPpData = value;
                    if (!_gnssPpData)
                    {
                        AllData = false;
                    }
                    RaisePropertyChangedEvent("GnssPPData");
                }
            }
        }
        public bool Surfaces
        { 
            get { return _surfaces; }
            set 
            { 
                if (!_surfaces.Equals(value))
                {
                    _surfaces = value;
                    if (!_surfaces)
                    {
                        AllData = false;
                    }
                    RaisePropertyChangedEvent("Surfaces");
                }
            }
        }
        public bool RoadRunnerAlignments
        { 
            get { return _roadRunnerAlignments; }
            set 
            { 
                if (!_roadRunnerAlignments.Equals(value))
                {
                    _roadRunnerAlignments = value;
                    if (!_roadRunnerAlignments)
                    {
                        AllData = false;
                    }
                    RaisePropertyChangedEvent("RoadRunnerAlignments");
                }
            }
        }
        public bool Images
        { 
            get { return _images; }
            set 
            { 
                if (!_images.Equals(value))
                {
                    _images = value;
                    if (!_images)
                    {
                        AllData = false;
                    }
                    RaisePropertyChangedEvent("Images");
                }
            }
        }
        public bool Scans
        { 
            get { return _scans; }
            set 
            { 
                if (!_scans.Equals(value))
                {
                    _scans = value;
                    if (!_scans)
                    {
                        AllData = false;
                    }
                    RaisePropertyChangedEvent("Scans");
                }
            }
        }
        public bool CadFiles
        { 
            get { return _cadFiles; }
            set 
            { 
                if (!_cadFiles.Equals(value))
                {
                    _cadFiles = value;
                    if (!_cadFiles)
                    {
                        AllData = false;
                    }
                    RaisePropertyChangedEvent("CadFiles");
                }
            }
        }

               
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public sealed override string ToString()
        {
            return _stringBuilder.Stringify(this);
        }

        /// <summary>
        /// Determines whether the specified object is equal to this object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with this instance.</param>
        /// <returns>
        /// <c>True</c> if specified object is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            DbxFileImportOptionsViewModel other = obj as DbxFileImportOptionsViewModel;
            return this.Equals(other);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this instance.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(IDbxFileImportOptions other)
        {
            return DbxFileImportOptionsMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this instance.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(DbxFileImportOptionsViewModel other)
        {
            return other != null && other.GetType() == this.GetType() && _equalsBuilder.AreEqual(this, other);
        }
        
        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public sealed override int GetHashCode()
        {
            return _hashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

    }
}
