/*
 * Keeps the values of one prime-meridian record in private fields behind read-write properties.
 * Every accessor simply returns or replaces its field, so an instance holds exactly what the last
 * caller set.
 */
using System;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed partial class EpsgPrimeMeridian
    {
        string changeId;
        string dataSource;
        bool deprecated;
        /// <summary>
        /// This is held as a raw double with no unit attached, and the code neither normalises it
        /// into a range such as -180..180 nor ties it to UomCode, so 400 is stored as 400.
        /// </summary>
        double greenwichLongitude;
        string informationSource;
        int primeMeridianCode;
        string primeMeridianName;
        string remarks;
        /// <summary>
        /// RevisionDate defaults to DateTime.MinValue and Deprecated to false, so a fresh instance
        /// reports not deprecated with the minimum date.
        /// </summary>
        DateTime revisionDate;
        /// <summary>
        /// Changing UomCode does not rescale GreenwichLongitude, because the two are independent
        /// and both default to 0.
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
        public double GreenwichLongitude
        {

            get =>
            this.greenwichLongitude;
            set =>
            this.greenwichLongitude = value;
        }
        public string InformationSource
        {
            get =>
           this.informationSource;
            set =>
            this.informationSource = value;
        }
        public int PrimeMeridianCode
        {
            get =>
            this.primeMeridianCode;
            set =>
            this.primeMeridianCode = value;
        }
        public string PrimeMeridianName
        {
            get =>
            this.primeMeridianName;
            set =>
            this.primeMeridianName = value;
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
        public int UomCode
        {
            get =>
            this.uomCode;
            set =>
             this.uomCode = value;
        }
    }
}
