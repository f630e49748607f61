using System;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Gnss.TimeLine;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    // The constructors the GNSS tab's view models and tree builder call.

    public abstract partial class GNSSBaseViewModel
    {
        protected GNSSBaseViewModel(DomainItemViewModelContext context, IDomainObject domainObject)
            : base(context, domainObject)
        {
        }
    }

    public sealed partial class GNSSSatelliteInfoViewModel
    {
        /// <summary>
        /// One satellite of a track or interval (the parent); its times and signal flags are read from the satellite data.
        /// </summary>
        public GNSSSatelliteInfoViewModel(ITrackViewModel track, IIntervalOrTrackViewModel parent, GNSSSatelliteId id, GNSSSatelliteData satelliteData)
        {
            _track = track;
            _parent = parent;
            _id = id;
            _satelliteData = satelliteData;
            _context = (parent as DomainItemViewModel)?.Context;
            SetData();
        }
    }

    internal sealed partial class GNSSPositionGridViewModel
    {
        /// <summary>
        /// One position of a kernel result of a processing result; a position group row (isPositionGroup) stands for the moving
        /// positions under it, and parentGNSSKernelResult is the kernel result a static-as-kinematic row belongs to.
        /// </summary>
        public GNSSPositionGridViewModel(DomainItemViewModelContext context, IGNSSProcessingResult gnssProcessingResult, IGNSSKernelResult gnssKernelResult, IGNSSPosition gnssPosition, bool isPositionGroup, IGNSSKernelResult parentGNSSKernelResult)
            : base(context, (IDomainObject)gnssProcessingResult)
        {
            this.gnssProcessingResult = gnssProcessingResult;
            this.isPositionGroup = isPositionGroup;
            this.parentGNSSKernelResult = parentGNSSKernelResult;
            this.positionId = gnssPosition?.PositionId ?? 0;
            this.id = gnssProcessingResult.Id() + ":" + this.positionId + (isPositionGroup ? ":group" : string.Empty) + (parentGNSSKernelResult != null ? ":static-as-kinematic" : string.Empty);
            this.targetSorting = new Alrinor.Sprout.Utility.FastLazy<IComparable>(this.CreateTargetSorting);
            this.SetGNSSKernelResult(gnssKernelResult);
            this.SetGNSSPosition(gnssPosition);
        }
    }
}
