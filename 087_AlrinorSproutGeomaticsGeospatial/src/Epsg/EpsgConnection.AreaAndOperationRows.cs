/*
 * Converts rows of EPSG area, change, coordinate-operation, operation-method, parameter and
 * parameter-usage data into typed objects for EpsgConnection. Every mapper follows the same path:
 * a null argument gives null, text columns are copied with ToString, and numeric, date and boolean
 * columns go through TryParse, so a value that cannot be parsed leaves that property as the new
 * object had it. A final check on the identifying code returns null for rows without a usable key.
 * The methods are static and share no state, so they can be called in any order.
 */
using System;
using System.Data;

namespace Alrinor.Sprout.Geomatics.Geospatial.Epsg
{
    public sealed partial class EpsgConnection : IDisposable
    {
        #region methods
        /// <summary>
        /// Builds an EpsgArea from one row, reading some columns through GetValue and others
        /// through the DataRow indexer. Callers get null back both for a null row and for a row
        /// whose EpsgCode ends up zero.
        /// </summary>
        private static EpsgArea GetEpsgArea(object dataRow)
        {
            if (dataRow == null)
            {
                return null;
            }
            var epsgArea = new EpsgArea();

            epsgArea.AreaName = GetValue(dataRow, "AreaName").ToString();
            epsgArea.AreaOfUse = GetValue(dataRow, "AreaOfUse").ToString();
            epsgArea.AreaPolygonFileRef = GetValue(dataRow, "AreaPolygonFileRef").ToString();
            epsgArea.IsoA2Code = GetValue(dataRow, "IsoA2Code").ToString();
            epsgArea.IsoA3Code = GetValue(dataRow, "IsoA3Code").ToString();
            // Reading with the indexer casts the argument to DataRow, so a non-DataRow object
            // throws InvalidCastException and a missing column throws ArgumentException here. A
            // DBNull value becomes an empty string.
            epsgArea.Remarks = ((DataRow)dataRow)["Remarks"].ToString();
            epsgArea.InformationSource = ((DataRow)dataRow)["InformationSource"].ToString();
            epsgArea.DataSource = GetValue(dataRow, "DataSource").ToString();
            epsgArea.ChangeId = GetValue(dataRow, "ChangeId").ToString();

            // int.TryParse takes whole numbers only: "4326" sets EpsgCode, while "4326.0", an
            // empty string or a DBNull value leaves it unset.
            if (int.TryParse(((DataRow)dataRow)["EpsgCode"].ToString(), out int epsgCode))
            {
                epsgArea.EpsgCode = epsgCode;
            }

            // The same temp variable is reused for all four bounds. A failed TryParse sets it to
            // zero, but the assignment runs only on success, so a bad bound never overwrites the
            // property. Parsing follows the current culture, so "-33.5" may fail where the decimal
            // separator is a comma.
            if (double.TryParse(GetValue(dataRow, "AreaSouthBoundLat").ToString(), out double temp))
            {
                epsgArea.AreaSouthBoundLat = temp;
            }
            if (double.TryParse(((DataRow)dataRow)["AreaNorthBoundLat"].ToString(), out temp))
            {
                epsgArea.AreaNorthBoundLat = temp;
            }
            if (double.TryParse(GetValue(dataRow, "AreaWestBoundLon").ToString(), out temp))
            {
                epsgArea.AreaWestBoundLon= temp;
            }
            if (double.TryParse(GetValue(dataRow, "AreaEastBoundLon").ToString(), out temp))
            {
                epsgArea.AreaEastBoundLon = temp;
            }

            if (int.TryParse(GetValue(dataRow, "UomCode").ToString(), out int uomCode))
            {
                epsgArea.UomCode = uomCode;
            }

            // DateTime.TryParse also uses the current culture, so a day-month ordering like
            // "03/04/2010" can be read differently on different machines.
            if (DateTime.TryParse(GetValue(dataRow, "RevisionDate").ToString(), out DateTime tempTime))   
            {
                epsgArea.RevisionDate = tempTime;
            }

            // bool.TryParse accepts only "True" or "False", in any letter case. A stored "1", "0"
            // or "Y" fails, and Deprecated keeps its earlier value.
            if (bool.TryParse(GetValue(dataRow, "Deprecated").ToString(), out bool deprecated))
            {
                epsgArea.Deprecated = deprecated;
            }

            // Zero counts as no key: a row whose code parsed as 0, or failed to parse while the
            // property was still 0, is dropped.
            if (epsgArea.EpsgCode == 0)
            {
                return null;
            }
            return epsgArea;

        }

        /// <summary>
        /// Maps a change record. ChangeId is parsed as a double here, while the other mappers keep
        /// ChangeId as text. Action is read straight from the DataRow indexer.
        /// </summary>
        private static EpsgChange GetEpsgChange(object dataRow)
        {
            if (dataRow == null)
            {
                return null;
            }

            var epsgChange = new EpsgChange();
            epsgChange.Id = GetValue(dataRow, "Id").ToString();
            epsgChange.Description = GetValue(dataRow, "Description").ToString();
            epsgChange.Reference = GetValue(dataRow, "Reference").ToString();
            epsgChange.FromDocument = GetValue(dataRow, "FromDocument").ToString();
            epsgChange.Action = ((DataRow)dataRow)["Action"].ToString();
            epsgChange.ToDocument = GetValue(dataRow, "ToDocument").ToString();

            // double.TryParse accepts the culture's NaN symbol, so a ChangeId stored as "NaN"
            // parses successfully and puts NaN in the property.
            if (double.TryParse(GetValue(dataRow, "ChangeId").ToString(), out double changeId))
            {
                epsgChange.ChangeId = changeId;
            }

            if (DateTime.TryParse(GetValue(dataRow, "ReportDate").ToString(), out DateTime tempTime))
            {
                epsgChange.ReportDate= tempTime;
            }

            if (DateTime.TryParse(GetValue(dataRow, "ClosedDate").ToString(), out DateTime closedDate))
            {
                epsgChange.ClosedDate = closedDate;
            }

            // Unlike the other mappers, this one does not reject zero. Only a NaN ChangeId returns
            // null, whether it was parsed from "NaN" or left unchanged after a failed parse.
            if (double.IsNaN(epsgChange.ChangeId))
            {
                return null;
            }

            return epsgChange;
        }

        /// <summary>
        /// Maps a coordinate operation. Name, DataSource, SourceCrsCode, TargetCrsCode and
        /// ReverseOp are read through the DataRow indexer, so this method needs those columns to
        /// exist in the row.
        /// </summary>
        private static EpsgCoordOperation GetEpsgCoordOperation(object dataRow)
        {
            if (dataRow == null)
            {
                return null;
            }
            
            var epsgCoordOperation = new EpsgCoordOperation();
            epsgCoordOperation.CoordOpName = ((DataRow)dataRow)["CoordOpName"].ToString(); // always presnts
            epsgCoordOperation.CoordOpType = GetValue(dataRow, "CoordOpType").ToString();
            epsgCoordOperation.CoordTfmVersion = GetValue(dataRow, "CoordTfmVersion").ToString();
            epsgCoordOperation.CoordOpScope = GetValue(dataRow, "CoordOpScope").ToString();
            epsgCoordOperation.Remarks = GetValue(dataRow, "Remarks").ToString();
            epsgCoordOperation.InformationSource = GetValue(dataRow, "InformationSource").ToString();
            epsgCoordOperation.DataSource = ((DataRow)dataRow)["DataSource"].ToString();
            epsgCoordOperation.ChangeId = GetValue(dataRow, "ChangeId").ToString();
            
            if (int.TryParse(GetValue(dataRow, "CoordOpCode").ToString(), out int i1))
            {
                epsgCoordOperation.CoordOpCode=i1;
            }

            // An empty or DBNull source or target CRS code fails to parse and leaves the property
            // unset. Such a row is still returned if CoordOpCode is valid.
            if (int.TryParse(((DataRow)dataRow)["SourceCrsCode"].ToString(), out int i3))
            {
                epsgCoordOperation.SourceCrsCode = i3;
            }
            
            if (int.TryParse(((DataRow)dataRow)["TargetCrsCode"].ToString(), out int i4))
            {
                epsgCoordOperation.TargetCrsCode = i4;
            }
            
            if (int.TryParse(GetValue(dataRow, "CoordOpVariant").ToString(), out int i5))
            {
                epsgCoordOperation.CoordOpVariant = i5;
            }

            if (int.TryParse(GetValue(dataRow, "AreaOfUseCode").ToString(), out int i8))
            {
                epsgCoordOperation.AreaOfUseCode = i8;
            }
            
            // Accuracy is the one fractional field here. For example, "0.5" parses under an
            // invariant or English culture, but may fail under a culture that uses a comma as the
            // decimal separator.
            if (double.TryParse(GetValue(dataRow, "Accuracy").ToString(), out double i6))
            {
                epsgCoordOperation.Accuracy = i6;
            }

            if (int.TryParse(GetValue(dataRow, "CoordOpMethodCode").ToString(), out int i2))
            {
                epsgCoordOperation.CoordOpMethodCode = i2;
            }
            
            if (int.TryParse(((DataRow)dataRow)["ReverseOp"].ToString(), out int i7))
            {
                epsgCoordOperation.ReverseOp = i7;
            }

            if (int.TryParse(GetValue(dataRow, "UomCode").ToString(), out int i9))
            {
                epsgCoordOperation.UomCode = i9;
            }

            if (DateTime.TryParse(GetValue(dataRow, "RevisionDate").ToString(), out DateTime tempTime))
            {
                epsgCoordOperation.RevisionDate = tempTime;
            }

            if (bool.TryParse(GetValue(dataRow, "ShowOperation").ToString(), out bool showOper))
            {
                epsgCoordOperation.ShowOperation = showOper;
            }

            if (bool.TryParse(GetValue(dataRow, "Deprecated").ToString(), out bool deprecated))
            {
                epsgCoordOperation.Deprecated = deprecated;
            }

            // Only CoordOpCode decides whether the row is kept. Zero or unparsable method, area or
            // CRS codes do not cause the row to be dropped.
            if (epsgCoordOperation.CoordOpCode == 0)
            {
                return null;
            }

            return epsgCoordOperation;

        }
        /// <summary>
        /// Maps an operation method. InformationSource and Deprecated are read through the DataRow
        /// indexer, and the other columns through GetValue.
        /// </summary>
        private static EpsgCoordOperationMethod GetEpsgCoordOperationMethod(object dataRow)
        {
            if (dataRow == null)
            {
                return null;
            }

            var epsgCoordOperationMethod = new EpsgCoordOperationMethod();
            epsgCoordOperationMethod.CoordOpMethodName = GetValue(dataRow, "CoordOpMethodName").ToString();
            epsgCoordOperationMethod.Formula = GetValue(dataRow, "Formula").ToString();
            epsgCoordOperationMethod.FormulaCitation = GetValue(dataRow, "FormulaCitation").ToString();
            epsgCoordOperationMethod.Remarks = GetValue(dataRow, "Remarks").ToString();
            epsgCoordOperationMethod.InformationSource = ((DataRow)dataRow)["InformationSource"].ToString();
            epsgCoordOperationMethod.DataSource = GetValue(dataRow, "DataSource").ToString();
            epsgCoordOperationMethod.ChangeId = GetValue(dataRow, "ChangeId").ToString();

            if (int.TryParse(GetValue(dataRow, "CoordOpMethodCode").ToString(), out int coordOpMethodCode))
            {
                epsgCoordOperationMethod.CoordOpMethodCode = coordOpMethodCode;
            }

            // Reverse is a boolean flag, so a stored "1" or "0" fails to parse in the same way
            // Deprecated does.
            if (bool.TryParse(GetValue(dataRow, "Reverse").ToString(), out bool reverse))
            {
                epsgCoordOperationMethod.Reverse = reverse;
            }
           
            if (DateTime.TryParse(GetValue(dataRow, "RevisionDate").ToString(), out DateTime revisionDate))
            {
                epsgCoordOperationMethod.RevisionDate = revisionDate;
            }
                
            if (bool.TryParse(((DataRow)dataRow)["Deprecated"].ToString(), out bool deprecated))
            {
                epsgCoordOperationMethod.Deprecated = deprecated;                    
            }

            if (epsgCoordOperationMethod.CoordOpMethodCode == 0)
            {
                return null;
            }
            
            return epsgCoordOperationMethod;
        }

        /// <summary>
        /// Maps a parameter definition. Every column goes through GetValue, so this mapper has no
        /// direct DataRow cast.
        /// </summary>
        private static EpsgCoordOperationParam GetEpsgCoordOperationParam(object dataRow)
        {
            if (dataRow == null)
            {
                return null;
            }
            
            var epsgCoordOperationParam = new EpsgCoordOperationParam();
            epsgCoordOperationParam.CoordOpParamName = GetValue(dataRow, "CoordOpParamName").ToString();
            epsgCoordOperationParam.Description = GetValue(dataRow, "Description").ToString();
            epsgCoordOperationParam.InformationSource = GetValue(dataRow, "InformationSource").ToString();
            epsgCoordOperationParam.DataSource = GetValue(dataRow, "DataSource").ToString();
            epsgCoordOperationParam.ChangeId = GetValue(dataRow, "ChangeId").ToString();

            if (int.TryParse(GetValue(dataRow, "CoordOpParamCode").ToString(), out int coordOpParamCode))
            {
                epsgCoordOperationParam.CoordOpParamCode = coordOpParamCode;
            }

            if (DateTime.TryParse(GetValue(dataRow, "RevisionDate").ToString(), out DateTime revisionDate))
            {
               epsgCoordOperationParam.RevisionDate = revisionDate;
            }
            
            if (bool.TryParse(GetValue(dataRow, "Deprecated").ToString(), out bool deprecated))
            {
                epsgCoordOperationParam.Deprecated = deprecated;
            }

            // A parameter without a non-zero CoordOpParamCode is dropped, even when it has a name
            // and a description.
            if (epsgCoordOperationParam.CoordOpParamCode == 0)
            {
                return null;
            }

            return epsgCoordOperationParam;
        }

        /// <summary>
        /// Maps one parameter usage, which links a method to a parameter and gives its SortOrder.
        /// ParamSignReversal is kept as raw text and not parsed as a boolean.
        /// </summary>
        private static EpsgCoordOperationParamUsage GetEpsgCoordOperationParamUsage(object dataRow)
        {
            if (dataRow == null)
            {
                return null;
            }
            
            var epsgCoordOperationParamUsage = new EpsgCoordOperationParamUsage();
            epsgCoordOperationParamUsage.ParamSignReversal = GetValue(dataRow, "ParamSignReversal").ToString();

            if (int.TryParse(GetValue(dataRow, "CoordOpMethodCode").ToString(), out int  id))
            {
                epsgCoordOperationParamUsage.CoordOpMethodCode = id;
            }

            // The parameter code is read through the DataRow indexer, so a missing
            // CoordOpParamCode column throws here, before the key check runs.
            if (int.TryParse(((DataRow)dataRow)["CoordOpParamCode"].ToString(), out int coordOpParamCode))
            {
                epsgCoordOperationParamUsage.CoordOpParamCode = coordOpParamCode;
            }

            if (int.TryParse(GetValue(dataRow, "SortOrder").ToString(), out int sortOrder))
            {
                epsgCoordOperationParamUsage.SortOrder = sortOrder;
            }

            // A usage needs both halves of its link. For example, method 9603 with parameter 0
            // returns null, as does method 0 with parameter 8605. A SortOrder that failed to parse
            // does not cause the row to be dropped.
            if (epsgCoordOperationParamUsage.CoordOpMethodCode == 0 || epsgCoordOperationParamUsage.CoordOpParamCode == 0)
            {
                return null;
            }
            
            return epsgCoordOperationParamUsage;
        }
        #endregion

    }
}
