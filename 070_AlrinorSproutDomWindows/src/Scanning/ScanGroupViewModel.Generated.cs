using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Workspace.Cache;
using DomainModel = Alrinor.Sprout.Dom.Scanning.ScanGroupMetadata;
namespace Alrinor.Sprout.Dom.Windows.Scanning
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(ScanGroupMetadata))]
	public class ScanGroupViewModel : GroupableViewModel, IValidationRuleProvider, IScanGroup, IMetadataProvider, IEquatable<IScanGroup>
	{
		private Alrinor.Sprout.Media.Color byLayerStrokeColor;
		private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel colorMode;
		private object currentScan;
		private object displayLayer;
		private HashSet<string> existingScanGroupNames;
		private List<Alrinor.Sprout.Dom.Imaging.IImage> images;
		private Alrinor.Sprout.Media.ColorRamp selectedColorRamp;
		private Alrinor.Sprout.Media.Color selectedStrokeColor;
		private object strokeColorValueSource;
		private readonly BindableCollection<Alrinor.Sprout.Media.ColorRamp> colorRamps;
		public Alrinor.Sprout.Media.Color ByLayerStrokeColor
		{
			get
			{
				return byLayerStrokeColor;
			}

			set
			{
				if (!byLayerStrokeColor.Equals(value))
				{
					byLayerStrokeColor = value;
					RaisePropertyChangedEvent("ByLayerStrokeColor");
				}
			}
		}

		public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel ColorMode
		{
			get
			{
				return colorMode;
			}

			set
			{
				if (!Equals(colorMode, value))
				{
					colorMode = value;
					RaisePropertyChangedEvent("ColorMode");
				}
			}
		}

		public BindableCollection<Alrinor.Sprout.Media.ColorRamp> ColorRamps
		{
			get
			{
				return colorRamps;
			}
		}

		public object CurrentScan
		{
			get
			{
				if (currentScan == null)
				{
					currentScan = Scans.FirstOrDefault();
				}

				return currentScan;
			}

			set
			{
				currentScan = value;
				RaisePropertyChangedEvent("CurrentScan");
			}
		}

		public object DisplayLayer
		{
			get
			{
				return displayLayer;
			}

			set
			{
				if (!Equals(displayLayer, value))
				{
					displayLayer = value;
					RaisePropertyChangedEvent("DisplayLayer");
				}
			}
		}

		public bool HasImages
		{
			get
			{
				return images.Count > 0;
			}
		}

		public bool HasScans
		{
			get
			{
				return ScanCount > 0;
			}
		}

		public List<Alrinor.Sprout.Dom.Imaging.IImage> Images
		{
			get
			{
				return images;
			}

			set
			{
				if (Equals(value, images))
				{
					return;
				}

				images = value;
				RaisePropertyChangedEvent("Images");
				RaisePropertyChangedEvent("HasImages");
			}
		}

		public override bool IsValid
		{
			get
			{
				if (!base.IsValid)
				{
					return false;
				}

				if (string.IsNullOrEmpty(Name))
				{
					return false;
				}

				return IsNameUnique();
			}
		}

		public int ScanCount
		{
			get
			{
				return scans.Count;
			}
		}

		public Alrinor.Sprout.Media.ColorRamp SelectedColorRamp
		{
			get
			{
				return selectedColorRamp;
			}

			set
			{
				if (Equals(selectedColorRamp, value))
				{
					return;
				}

				selectedColorRamp = value;
				if (IsDeferred)
				{
					Execute.DeferOnUIThread(() => selectedColorRamp = value);
				}

				RaisePropertyChangedEvent("SelectedColorRamp");
			}
		}

		public Alrinor.Sprout.Media.Color SelectedStrokeColor
		{
			get
			{
				return selectedStrokeColor;
			}

			set
			{
				if (selectedStrokeColor.Equals(value))
				{
					return;
				}

				selectedStrokeColor = value;
				RaisePropertyChangedEvent("SelectedStrokeColor");
			}
		}

		public object StrokeColorValueSource
		{
			get
			{
				return strokeColorValueSource;
			}

			set
			{
				if (Equals(strokeColorValueSource, value))
				{
					return;
				}

				strokeColorValueSource = value;
				RaisePropertyChangedEvent("StrokeColorValueSource");
			}
		}

		public long TotalPoints
		{
			get
			{
				IEnumerable<PointCloud> pointClouds = scans.Select<Alrinor.Sprout.Dom.Features.IScan, IShape>(s => s.Shape).OfType<PointCloud>();
				return pointClouds.Sum(pointCloud => pointCloud.PointCount);
			}
		}

		IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
		{
			yield return ValidationRuleContainer.Simple<string>(this, () => Name, ValidateName);
		}

		private bool IsNameUnique()
		{
			if (existingScanGroupNames == null)
			{
				IEnumerable<Alrinor.Sprout.Dom.Scanning.ScanGroup> otherScanGroups = ((QueryCache)QueryCache.ActiveQueryCache).ScanGroups.Where(IsOtherScanGroup);
				existingScanGroupNames = otherScanGroups.Select(l => l.Name).ToHashSet(StringComparer.InvariantCultureIgnoreCase);
			}

			return !existingScanGroupNames.Contains(Name);
		}

		private string ValidateName()
		{
			if (string.IsNullOrEmpty(Name))
			{
				return Resources.FeatureEntityViewModel_Name_Must_Not_Be_Empty;
			}

			if (!IsNameUnique())
			{
				return Resources.FeatureEntityViewModel_Name_Already_Exists;
			}

			return string.Empty;
		}

		public ScanGroupViewModel(Alrinor.Sprout.Dom.Scanning.ScanGroup boxedObject)
			: this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException(nameof(boxedObject));
			}

			base.BoxedObject = boxedObject;
		}

		protected ScanGroupViewModel()
		{
			images = new List<Alrinor.Sprout.Dom.Imaging.IImage>();
			colorRamps = new BindableCollection<Alrinor.Sprout.Media.ColorRamp>(Alrinor.Sprout.Media.ColorRamps.BasicColorRamps);
			scans = new List<Alrinor.Sprout.Dom.Features.IScan>();
		}

		private string name;

		private string description;

		private DateTime dateTime;

		private List<Alrinor.Sprout.Dom.Features.IScan> scans;

		public string Name
		{
			get
			{
				return name;
			}

			set
			{
				if (value == name)
				{
					return;
				}

				name = value;
				RaisePropertyChangedEvent("Name");
			}
		}

		public string Description
		{
			get
			{
				return description;
			}

			set
			{
				if (Equals(value, description))
				{
					return;
				}

				description = value;
				RaisePropertyChangedEvent("Description");
			}
		}

		public DateTime DateTime
		{
			get
			{
				return dateTime;
			}

			set
			{
				if (!Equals(value, dateTime))
				{
					dateTime = value;
					RaisePropertyChangedEvent("DateTime");
				}
			}
		}

		public List<Alrinor.Sprout.Dom.Features.IScan> Scans
		{
			get
			{
				return scans;
			}

			private set
			{
				if (!Equals(value, scans))
				{
					scans = value;
					RaisePropertyChangedEvent("Scans");
				}
			}
		}

		public bool Equals(IScanGroup other)
		{
#pragma warning disable 612
			return DomainModel.AreEqual(this, other);
#pragma warning restore 612
		}

		private bool IsOtherScanGroup(Alrinor.Sprout.Dom.Scanning.ScanGroup l)
		{
			return !EntityIdComparer.Instance.Equals(this, l);
		}
	}
}
