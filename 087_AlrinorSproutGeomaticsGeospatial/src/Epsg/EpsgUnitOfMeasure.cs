/*
 * Holds one unit of measure record from the EPSG dataset as a sealed set of settable properties
 * over private fields. Each property passes its value straight through to one field, with no
 * conversion, validation or link between fields. Nothing here relates FactorB, FactorC and
 * TargetUomCode or computes with them. Defaults follow the language until a value is assigned:
 * null strings, false for Deprecated, 0 for the codes and factors, and DateTime.MinValue for
 * RevisionDate. The class is partial, so other members may be declared elsewhere.
 */
using System;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    /// <summary>
    /// Represents the EPSG unit of measure object
    /// </summary>

    public sealed partial class EpsgUnitOfMeasure
    {
        /// <summary>
        /// Change id
        /// </summary>
        private string changeId_;

        /// <summary>
        /// Data source
        /// </summary>
        private string dataSource_;

        /// <summary>
        /// Deprecated flag
        /// </summary>
        private bool deprecated_;

        /// <summary>
        /// Factor b
        /// </summary>
        private double factorB_;

        /// <summary>
        /// Factor c
        /// </summary>
        private double factorC_;

        /// <summary>
        /// Information source
        /// </summary>
        private string informationSource_;

        /// <summary>
        /// Remarks
        /// </summary>
        private string remarks_;

        /// <summary>
        /// Revision date
        /// </summary>
        private DateTime revisionDate_;

        /// <summary>
        /// Target UOM
        /// </summary>
        private int targetUomCode_;

        /// <summary>
        /// Unit of measure name
        /// </summary>
        private string unitOfMeasName_;

        /// <summary>
        /// Unit of measure type
        /// </summary>
        private string unitOfMeasType_;

        /// <summary>
        /// Unit of measure code
        /// </summary>
        private int uomCode_;

        /// <summary>
        /// ChangeId is kept as text, not a number, so no parsing or format check happens on
        /// assignment.
        /// </summary>
        public string ChangeId
        {
            get
            {
                return changeId_;
            }
            set
            {
                changeId_ = value;
            }
        }

        public string DataSource
        {
            get
            {
                return dataSource_;
            }
            set
            {
                dataSource_ = value;
            }
        }

        /// <summary>
        /// Deprecated starts false, so a record read back before this is set reports the unit as
        /// not deprecated.
        /// </summary>
        public bool Deprecated
        {
            get
            {
                return deprecated_;
            }
            set
            {
                deprecated_ = value;
            }
        }

        /// <summary>
        /// FactorB and FactorC are stored independently, and assigning one leaves the other
        /// unchanged. Both start at 0.0, which is what the unset one returns if only one of them
        /// has been set.
        /// </summary>
        public double FactorB
        {
            get
            {
                return factorB_;
            }
            set
            {
                factorB_ = value;
            }
        }

        public double FactorC
        {
            get
            {
                return factorC_;
            }
            set
            {
                factorC_ = value;
            }
        }

        public string InformationSource
        {
            get
            {
                return informationSource_;
            }
            set
            {
                informationSource_ = value;
            }
        }

        public string Remarks
        {
            get
            {
                return remarks_;
            }
            set
            {
                remarks_ = value;
            }
        }

        /// <summary>
        /// DateTime is a value type, so an unset record returns DateTime.MinValue rather than null.
        /// </summary>
        public DateTime RevisionDate
        {
            get
            {
                return revisionDate_;
            }
            set
            {
                revisionDate_ = value;
            }
        }

        /// <summary>
        /// TargetUomCode is a bare int that is not checked against UomCode or any other record, and
        /// it returns 0 when unset.
        /// </summary>
        public int TargetUomCode
        {
            get
            {
                return targetUomCode_;
            }
            set
            {
                targetUomCode_ = value;
            }
        }

        public string UnitOfMeasName
        {
            get
            {
                return unitOfMeasName_;
            }
            set
            {
                unitOfMeasName_ = value;
            }
        }

        public string UnitOfMeasType
        {
            get
            {
                return unitOfMeasType_;
            }
            set
            {
                unitOfMeasType_ = value;
            }
        }

        /// <summary>
        /// UomCode is not checked for uniqueness or sign, so duplicates and 0 are stored as given.
        /// </summary>
        public int UomCode
        {
            get
            {
                return uomCode_;
            }
            set
            {
                uomCode_ = value;
            }
        }
    }
}
