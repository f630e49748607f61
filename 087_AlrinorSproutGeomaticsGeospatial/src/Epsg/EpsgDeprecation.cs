/*
 * Holds one deprecation record as seven mutable fields. Each field is exposed through a property
 * that reads or writes it directly, with no validation, conversion or change notification.
 */
using System;
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed partial class EpsgDeprecation
    {
       
        /// <summary>
        /// This is stored as a double, while the other record classes here keep ChangeId as a
        /// string, so values move between them only through explicit conversion.
        /// </summary>
        double changeId;
        DateTime deprecationDate;
        int deprecationId;
        string deprecationReason;
        int objectCode;
        string objectTableName;
        /// <summary>
        /// Until assigned, the int fields read 0, the strings null and DeprecationDate
        /// DateTime.MinValue, so an unset ReplacedBy cannot be told apart from an explicit 0.
        /// </summary>
        int replacedBy;
        public double ChangeId
        {
            get =>
            this.changeId;
            set =>
            this.changeId = value;
        }
      
        public DateTime DeprecationDate
        {
            
            get =>
            this.deprecationDate;
            set =>
            this.deprecationDate = value;
        }
        public int DeprecationId
        {
           
            get =>
            this.deprecationId;
            set =>
            this.deprecationId = value;
        }
        public string DeprecationReason
        {
           
           get =>
           this.deprecationReason;
            set =>
            this.deprecationReason = value;
        }
        public int ObjectCode
        {
           
            get =>
            this.objectCode;
            set =>
            this.objectCode = value;
        }
        public string ObjectTableName
        {
            get =>
          this.objectTableName;
            set =>
            this.objectTableName = value;
        }
        public int ReplacedBy
        {
            get =>
            this.replacedBy;
            set =>
            this.replacedBy = value;
        }
    }
}
