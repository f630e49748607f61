/*
 * Collects point cloud items from native parse callbacks, one per completed scan that has data.
 * Begin must run before Completed calls, since it supplies the fresh slice list each new item is
 * created with. Each qualifying Completed call adds the summary's data and source sizes to running
 * totals, from which PointsPerScan is derived. It also builds creation data from the native report
 * and appends the resulting item to Revisions.
 */
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Media;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence;

using Native.CopyHandles;
using ParseCallbacks;
using Tdsblw6bl5mlCWLZqbvxlJU5kgMu0KRy;
using VvK2AWS7ImAahI1;

namespace aIaf1H3NqXcirJqw3t
{
	internal class PointCloudRevisionCollector : IParseCallbacks
	{
		private ICatalogOperationUnit _workUnit;

		private bool _inRevision;

		private PointCloudSourceFormat _sourceFormat;

		private List<PointCloudSlice> _slices;

		private List<Alrinor.Sprout.Pcl.Contracts.IPointCloudRevision> _revisions;

		private double _dataLayerSize;

		private double _pointCloudSize;

		public List<Alrinor.Sprout.Pcl.Contracts.IPointCloudRevision> Revisions
		{
			get
			{
				return _revisions;
			}
		}

		/// <summary>
		/// Divides the accumulated source size by the accumulated data size. For example, totals of
		/// 1,000,000 and 4 give 250,000. It returns NaN until some Completed call has added a
		/// positive data size.
		/// </summary>
		public double PointsPerScan
		{
			get
			{
				if (_dataLayerSize > 0.0)
				{
					return _pointCloudSize / _dataLayerSize;
				}
				return double.NaN;
			}
		}

		public PointCloudRevisionCollector(ICatalogOperationUnit workUnit, bool inRevision, PointCloudSourceFormat sourceFormat)
		{
			_workUnit = workUnit;
			_inRevision = inRevision;
			_sourceFormat = sourceFormat;
			_revisions = new List<Alrinor.Sprout.Pcl.Contracts.IPointCloudRevision>();
			_dataLayerSize = 0.0;
			_pointCloudSize = 0.0;
			// The fields are assigned before the null check, but the exception still prevents a
			// collector from being returned without a work unit.
			if (_workUnit == null)
			{
				throw new ArgumentNullException("workUnit");
			}
		}

		public PointCloudRevisionCollector(ICatalogOperationUnit workUnit, bool inRevision)
		{
			_workUnit = workUnit;
			_inRevision = inRevision;
			_sourceFormat = PointCloudSourceFormat.Unknown;
			_revisions = new List<Alrinor.Sprout.Pcl.Contracts.IPointCloudRevision>();
			_dataLayerSize = 0.0;
			_pointCloudSize = 0.0;
			if (_workUnit == null)
			{
				throw new ArgumentNullException("workUnit");
			}
		}

		public virtual void Begin()
		{
			_slices = new List<PointCloudSlice>();
		}

		public virtual unsafe void Completed(ResultState* pResult, ReportState* pData, ScanSummary* pSummary)
		{
			// Scans with a zero handle or empty bounds are skipped entirely, so they neither add
			// to the size totals nor produce an item.
			if (pData->Handle != 0L && !pData->Bounds.IsEmpty())
			{
				_dataLayerSize += (double)pSummary->DataSize;
				_pointCloudSize += (double)pSummary->SourceSize;
				PointCloudCreationData pointCloudCreationData = new PointCloudCreationData();
				pointCloudCreationData.SourceFormat = _sourceFormat;
				// Color is marked present when any red, green or blue minimum differs from its
				// maximum. Alpha is not compared, so scans whose RGB ranges are all equal get no
				// color flag even if alpha differs.
				if (pData->B0 != pData->B1 || pData->G0 != pData->G1 || pData->R0 != pData->R1)
				{
					pointCloudCreationData.Flags |= PointCloudFlags.HasColor;
				}
				// Cut bounds are recorded only when minimum is less than or equal to maximum on
				// both axes. A single column where min and max are both 0 still qualifies.
				if (pData->WorldMinCol <= pData->WorldMaxCol && pData->WorldMinRow <= pData->WorldMaxRow)
				{
					pointCloudCreationData.Flags |= PointCloudFlags.HasCutBoundsInWorldSpace;
					pointCloudCreationData.MinColumnIndex = pData->WorldMinCol;
					pointCloudCreationData.MaxColumnIndex = pData->WorldMaxCol;
					pointCloudCreationData.MinRowIndex = pData->WorldMinRow;
					pointCloudCreationData.MaxRowIndex = pData->WorldMaxRow;
				}
				// ToInterop writes straight into the creation data's fields by reference; the
				// transform comes from the result state, not the report.
				pData->Bounds.ToInterop(ref pointCloudCreationData.BoundingBox);
				pResult->Transform.ToInterop(ref pointCloudCreationData.Transform);
				pointCloudCreationData.MinIntensity = pData->MinReflect;
				pointCloudCreationData.MaxIntensity = pData->MaxReflect;
				pointCloudCreationData.MinSnr = pData->MinSnr;
				pointCloudCreationData.MaxSnr = pData->MaxSnr;
				if (pointCloudCreationData.Flags.HasFlag(PointCloudFlags.HasColor))
				{
					pointCloudCreationData.MinColor = Color.FromArgb(pData->A0, pData->R0, pData->G0, pData->B0);
					pointCloudCreationData.MaxColor = Color.FromArgb(pData->A1, pData->R1, pData->G1, pData->B1);
				}
				Alrinor.Sprout.Pcl.Contracts.IPointCloudRevision item;
				if (_inRevision)
				{
					// The choice between PointCloud.Create and PointCloudRevision.Create is made
					// only by the inRevision flag given at construction. Both receive the current
					// _slices list.
					item = Alrinor.Sprout.Pcl.Shapes.PointCloud.Create(pointCloudCreationData, _slices);
				}
				else
				{
					item = Alrinor.Sprout.Pcl.Shapes.PointCloudRevision.Create(pointCloudCreationData, _slices);
				}
				_revisions.Add(item);
			}
		}
	}
}
