/*
 * Turns an adjustment result into display values for the object inspector. Update first calls
 * Reset to restore defaults, then copies parameter settings, statistics, the stored flag and the
 * creation time from the result. Any part the result lacks keeps its default. Translated labels
 * are held as lazy values, and the Dimension, Type and confidence display-name getters resolve
 * them only when read.
 */
using System;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
	internal sealed partial class NetworkAdjustmentResultViewModel : DomainItemViewModel
	{
		public AdjustmentResult AdjustmentResult
		{
			get
			{
				return adjustmentResult;
			}
			private set
			{
				adjustmentResult = value;
			}
		}

		public DateTime Created
		{
			get
			{
				return created;
			}
			private set
			{
				created = value;
			}
		}

		/// <summary>
		/// Read-only override of the base member; Update and Reset write the backing field
		/// directly, and Update sets it to the same value as Created.
		/// </summary>
		public override DateTime DateTime
		{
			get
			{
				return dateTime;
			}
		}

		public long DegreeOfFreedom
		{
			get
			{
				return degreeOfFreedom;
			}
			private set
			{
				degreeOfFreedom = value;
			}
		}

		/// <summary>
		/// Reading Value resolves the lazy translation, so the lookup happens on first display
		/// rather than during Update.
		/// </summary>
		public string Dimension
		{
			get
			{
				return dimension.Value;
			}
		}

		public double FTest
		{
			get
			{
				return fTest;
			}
			private set
			{
				fTest = value;
			}
		}

		public double FTestLimit
		{
			get
			{
				return fTestLimit;
			}
			private set
			{
				fTestLimit = value;
			}
		}

		public bool IsStored
		{
			get
			{
				return isStored;
			}
			private set
			{
				isStored = value;
			}
		}

		public LevelOfConfidence1D LevelOfConfidence1D
		{
			get
			{
				return levelOfConfidence1D;
			}
			private set
			{
				levelOfConfidence1D = value;
			}
		}

		public string LevelOfConfidence1DDisplayName
		{
			get
			{
				return levelOfConfidence1DDisplayName.Value;
			}
		}

		public LevelOfConfidence2D LevelOfConfidence2D
		{
			get
			{
				return levelOfConfidence2D;
			}
			private set
			{
				levelOfConfidence2D = value;
			}
		}

		public string LevelOfConfidence2DDisplayName
		{
			get
			{
				return levelOfConfidence2DDisplayName.Value;
			}
		}

		public string StoredStatus
		{
			get
			{
				return storedStatus;
			}
			private set
			{
				storedStatus = value;
			}
		}

		public string Type
		{
			get
			{
				return type.Value;
			}
		}

		private void Reset()
		{
			this.IsStored = false;
			this.StoredStatus = Properties.Resources.Not_Stored;
			this.Created = DateTime.MinValue;
			// Empty lazy values stand for "no label" until a result with parameters supplies
			// translations.
			this.type = FastLazy.Empty;
			this.dateTime = DateTime.MinValue;
			this.dimension = FastLazy.Empty;
			this.LevelOfConfidence1D = LevelOfConfidence1D.Undefined;
			this.levelOfConfidence1DDisplayName = FastLazy.Empty;
			this.LevelOfConfidence2D = LevelOfConfidence2D.Undefined;
			this.levelOfConfidence2DDisplayName = FastLazy.Empty;
			this.DegreeOfFreedom = 0L;
			// NaN marks missing statistics so they are not confused with a real test value of
			// zero.
			this.FTest = Double.NaN;
			this.FTestLimit = Double.NaN;
		}

		private void Update(AdjustmentResult result)
		{
			// Resetting first stops values from an earlier result surviving when the new one has
			// no Parameter or Statistics.
			this.Reset();
            if (result == null)
			{
				// Reset does not touch AdjustmentResult, so after a null input it still refers to
				// the earlier result while every other value shows its default.
				return;
			}

            this.AdjustmentResult = result;
			if (AdjustmentResult.Parameter != null)
			{
                dimension = EnumTranslationProvider.GetLazyTranslation(this.AdjustmentResult.Parameter.DimensionKind);
				type = EnumTranslationProvider.GetLazyTranslation(AdjustmentResult.Parameter.KnownStationStochasticsKind);
				LevelOfConfidence1D = AdjustmentResult.Parameter.LevelOfConfidence1D;
				levelOfConfidence1DDisplayName = EnumTranslationProvider.GetLazyTranslation(AdjustmentResult.Parameter.LevelOfConfidence1D);
				LevelOfConfidence2D = AdjustmentResult.Parameter.LevelOfConfidence2D;
				levelOfConfidence2DDisplayName = EnumTranslationProvider.GetLazyTranslation(AdjustmentResult.Parameter.LevelOfConfidence2D);
			}

            if (AdjustmentResult.Statistics != null)
			{
				this.DegreeOfFreedom = AdjustmentResult.Statistics.DegreeOfFreedom;
                this.FTest = AdjustmentResult.Statistics.FTestValue;
				this.FTestLimit = AdjustmentResult.Statistics.FTestLimit;
			}

			// Masks the Stored bit, so a result whose flags hold Stored plus other bits still
			// counts as stored.
			this.IsStored = (result.Flags & AdjustmentResultFlags.Stored) > 0;
			// Derived from IsStored, so it must be set after the line above.
			this.StoredStatus = IsStored ? Resources.Stored : Resources.Not_Stored;
			this.Created = AdjustmentResult.Created;
            this.dateTime = AdjustmentResult.Created;
		}

		private DateTime created;
		private FastLazy<String> dimension;
		private FastLazy<String> type;
		private FastLazy<String> levelOfConfidence1DDisplayName;
		private FastLazy<String> levelOfConfidence2DDisplayName;
		private AdjustmentResult adjustmentResult;
		private DateTime dateTime;
		private long degreeOfFreedom;
		private double fTest;
		private double fTestLimit;
		private bool isStored;
		private LevelOfConfidence1D levelOfConfidence1D;
		private LevelOfConfidence2D levelOfConfidence2D;
		private string storedStatus;
	}
}
