/*
 * Represents one naming-system record as eight independent properties, each a direct read or write
 * of its backing field with no checks. A caller can therefore build an instance field by field in
 * any order.
 */
using System;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed partial class EpsgNamingSystem
    {
      
        string changeId;
        string dataSource;
        bool deprecated;
        string informationSource;
        /// <summary>
        /// This starts at 0 and nothing enforces uniqueness or a positive range, so a code of 0
        /// looks the same as one never assigned.
        /// </summary>
        int namingSystemCode;
        string namingSystemName;
        /// <summary>
        /// The string fields, including this one, start as null rather than empty, so readers must
        /// handle null when a value was never set.
        /// </summary>
        string remarks;
        DateTime revisionDate;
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
        public string InformationSource
        {
            get =>
            this.informationSource;
            set =>
            this.informationSource = value;
        }
        public int NamingSystemCode
        {
            get =>
            this.namingSystemCode;
            set =>
            this.namingSystemCode = value;
        }
        public string NamingSystemName
        {
            get =>
            this.namingSystemName;
            set =>
            this.namingSystemName = value;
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
    }
}
