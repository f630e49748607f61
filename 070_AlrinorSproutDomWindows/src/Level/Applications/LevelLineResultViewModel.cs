using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Caliburn.Micro;

namespace Alrinor.Sprout.Dom.Windows.Level.Applications
{
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(LevelLineResultMetadata))]
	public class LevelLineResultViewModel : SproutDomainViewModel, ILevelLineResult, IMetadataProvider, IEquatable<ILevelLineResult>
	{
		private Lazy<EnumViewModel> usedBalanceMethodViewModel;

		private LevelLineBalanceMethod usedBalanceMethod;

		private double levelLineError;

		private double heightError;

		private double distanceBalance;

		private double doubleObservationDifference;

		private double stationDifference;

		private double sightDistance;

		private double minGroundClearance;

		private double maxStakeoutDifference;

		private double maxHeightSpread;

		private double maxFixedHeightDifference;

		public EnumViewModel UsedBalanceMethodViewModel
		{
			get
			{
				return usedBalanceMethodViewModel.Value;
			}
		}

		public LevelLineBalanceMethod UsedBalanceMethod
		{
			get
			{
				return usedBalanceMethod;
			}
			set
			{
				usedBalanceMethod = value;
				RaisePropertyChangedEvent("UsedBalanceMethodViewModel");
				if (usedBalanceMethodViewModel.IsValueCreated)
				{
					usedBalanceMethodViewModel.Value.Value = usedBalanceMethod;
				}
			}
		}

		public double LevelLineError
		{
			get
			{
				return levelLineError;
			}
			set
			{
				if (!object.Equals(value, levelLineError))
				{
					levelLineError = value;
					RaisePropertyChangedEvent("LevelLineError");
				}
			}
		}

		public double HeightError
		{
			get
			{
				return heightError;
			}
			set
			{
				if (!object.Equals(value, heightError))
				{
					heightError = value;
					RaisePropertyChangedEvent("HeightError");
				}
			}
		}

		public double DistanceBalance
		{
			get
			{
				return distanceBalance;
			}
			set
			{
				if (!object.Equals(value, distanceBalance))
				{
					distanceBalance = value;
					RaisePropertyChangedEvent("DistanceBalance");
				}
			}
		}

		public double DoubleObservationDifference
		{
			get
			{
				return doubleObservationDifference;
			}
			set
			{
				if (!object.Equals(value, doubleObservationDifference))
				{
					doubleObservationDifference = value;
					RaisePropertyChangedEvent("DoubleObservationDifference");
				}
			}
		}

		public double StationDifference
		{
			get
			{
				return stationDifference;
			}
			set
			{
				if (!object.Equals(value, stationDifference))
				{
					stationDifference = value;
					RaisePropertyChangedEvent("StationDifference");
				}
			}
		}

		public double SightDistance
		{
			get
			{
				return sightDistance;
			}
			set
			{
				if (!object.Equals(value, sightDistance))
				{
					sightDistance = value;
					RaisePropertyChangedEvent("SightDistance");
				}
			}
		}

		public double MinGroundClearance
		{
			get
			{
				return minGroundClearance;
			}
			set
			{
				if (!object.Equals(value, minGroundClearance))
				{
					minGroundClearance = value;
					RaisePropertyChangedEvent("MinGroundClearance");
				}
			}
		}

		public double MaxStakeoutDifference
		{
			get
			{
				return maxStakeoutDifference;
			}
			set
			{
				if (!object.Equals(value, maxStakeoutDifference))
				{
					maxStakeoutDifference = value;
					RaisePropertyChangedEvent("MaxStakeoutDifference");
				}
			}
		}

		public double MaxHeightSpread
		{
			get
			{
				return maxHeightSpread;
			}
			set
			{
				if (!object.Equals(value, maxHeightSpread))
				{
					maxHeightSpread = value;
					RaisePropertyChangedEvent("MaxHeightSpread");
				}
			}
		}

		public double MaxFixedHeightDifference
		{
			get
			{
				return maxFixedHeightDifference;
			}
			set
			{
				if (!object.Equals(value, maxFixedHeightDifference))
				{
					maxFixedHeightDifference = value;
					RaisePropertyChangedEvent("MaxFixedHeightDifference");
				}
			}
		}

		public LevelLineResultViewModel(LevelLineResult boxedObject)
			: this()
		{
			if (boxedObject == null)
			{
				throw new ArgumentNullException("boxedObject");
			}
			base.BoxedObject = boxedObject;
		}

		protected LevelLineResultViewModel()
		{
			levelLineError = double.NaN;
			heightError = double.NaN;
			distanceBalance = double.NaN;
			doubleObservationDifference = double.NaN;
			stationDifference = double.NaN;
			sightDistance = double.NaN;
			minGroundClearance = double.NaN;
			maxStakeoutDifference = double.NaN;
			maxHeightSpread = double.NaN;
			maxFixedHeightDifference = double.NaN;
			usedBalanceMethodViewModel = new Lazy<EnumViewModel>(CreateUsedBalanceMethodViewModel);
		}

		private void UpdateUsedBalanceMethod(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			usedBalanceMethod = (LevelLineBalanceMethod)usedBalanceMethodViewModel.Value.Value;
			RaisePropertyChangedEvent("UsedBalanceMethodViewModel");
		}

		private EnumViewModel CreateUsedBalanceMethodViewModel()
		{
			EnumViewModel enumViewModel = new EnumViewModel(typeof(LevelLineBalanceMethod), usedBalanceMethod);
			enumViewModel.PropertyChanged += UpdateUsedBalanceMethod;
			return enumViewModel;
		}

		public bool Equals(ILevelLineResult other)
		{
			return LevelLineResultMetadata.AreEqual(this, other);
		}
	}
}
