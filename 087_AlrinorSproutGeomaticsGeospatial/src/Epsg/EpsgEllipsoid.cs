/*
 * Carries the fields of one ellipsoid record as plain get/set properties over private fields, and
 * nothing is computed, checked or kept in step between them.
 */
using System;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed partial class EpsgEllipsoid
    {
        
        string changeId;
        string dataSource;
        /// <summary>
        /// This defaults to false and is not linked to any deprecation record; the flag changes
        /// only when a caller sets it.
        /// </summary>
        bool deprecated;
        int ellipsoidCode;
        string ellipsoidName;
        bool ellipsoidShape;
        string informationSource;
        /// <summary>
        /// InvFlattening, SemiMajorAxis and SemiMinorAxis are stored independently, so setting
        /// SemiMajorAxis to 6378137 leaves SemiMinorAxis and InvFlattening at 0 until each is set,
        /// and no setter rejects zero, negative or NaN values.
        /// </summary>
        double invFlattening;
        string remarks;
        /// <summary>
        /// This reads DateTime.MinValue until set, and the setter keeps the given DateTime, Kind
        /// included, without normalising it.
        /// </summary>
        DateTime revisionDate;
        double semiMajorAxis;
        double semiMinorAxis;
        /// <summary>
        /// This is stored as a bare int, and no lookup or unit conversion is applied to any stored
        /// number when it changes.
        /// </summary>
        int uomCode;
        public string ChangeId
        {
            get =>
            this.changeId;
            set =>
            this.changeId = value;
        }
        public string DataSource
        {
      
        
          
           get =>
                this.dataSource;
            set =>
                this.dataSource = value;
        }
        public bool Deprecated
        {
            get =>
            this.deprecated;
            set =>
            this.deprecated = value;
        }
        public int EllipsoidCode
        {
           
                    get =>
            this.ellipsoidCode;
            set =>
            this.ellipsoidCode = value;
        }
        public string EllipsoidName
        {
            get =>
            this.ellipsoidName;
            set =>
            this.ellipsoidName = value;
        }
        public bool EllipsoidShape
        {
            get =>
            this.ellipsoidShape;
            set =>
            this.ellipsoidShape = value;
        }
        public string InformationSource
        {
            get =>
            this.informationSource;
            set =>
            this.informationSource = value;
        }
        public double InvFlattening
        {
            get =>
            this.invFlattening;
            set =>
            this.invFlattening = value;
        }
        public string Remarks
        {
            get =>
            this.remarks;
            set =>
            this.remarks = value;
        }
        public DateTime RevisionDate
        {
            get =>
          this.revisionDate;
            set =>
            this.revisionDate = value;
        }
        public double SemiMajorAxis
        {
            get =>
            this.semiMajorAxis;
            set =>
            this.semiMajorAxis = value;
        }
        public double SemiMinorAxis
        {
            
                        get =>
            this.semiMinorAxis;
            set =>
            this.semiMinorAxis = value;
        }
        public int UomCode
        {
            get =>
            this.uomCode;
            set =>
            this.uomCode = value;
        }
    }
}
