using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Adjustment;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Geometry;
using System.CodeDom.Compiler;

namespace Alrinor.Sprout.Dom.Windows.Adjustment
{
	/// <summary>
	/// Represents a view model for the <see cref="AdjustedPointResult"/> type.
	/// </summary>
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	[MetadataType(typeof(AdjustedPointResultMetadata))]
	public class AdjustedPointResultViewModel : SproutDomainViewModel, IAdjustedPointResult, IMetadataProvider, IEquatable<IAdjustedPointResult>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AdjustedPointResultViewModel" /> class with a contained boxed object.
		/// </summary>
		/// <param name="boxedObject">The boxed object.</param>
		/// <exception cref="System.ArgumentNullException">Specified boxedObject is null.</exception>
		public AdjustedPointResultViewModel(AdjustedPointResult boxedObject) : this()
		{
			if (boxedObject == null)
				throw new ArgumentNullException(nameof(boxedObject));
			
			BoxedObject = boxedObject;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AdjustedPointResultViewModel" /> class with a null contained boxed object.
		/// </summary>
		protected AdjustedPointResultViewModel()
		{
			absoluteErrorEllipseMajorRadius = double.NaN;
			absoluteErrorEllipseMinorRadius = double.NaN;
			absoluteErrorEllipseStandardDeviationHeight = double.NaN;
			absoluteErrorEllipsePhi = double.NaN;
		}

		private double absoluteErrorEllipseMajorRadius;
		public double AbsoluteErrorEllipseMajorRadius
		{
			get
			{
				return absoluteErrorEllipseMajorRadius;
			}
			set
			{
				if (!Object.Equals(value, absoluteErrorEllipseMajorRadius))
				{
					absoluteErrorEllipseMajorRadius = value;
					RaisePropertyChangedEvent(nameof(AbsoluteErrorEllipseMajorRadius));
				}
			}
		}

		private double absoluteErrorEllipseMinorRadius;
		public double AbsoluteErrorEllipseMinorRadius
		{
			get
			{
				return absoluteErrorEllipseMinorRadius;
			}
			set
			{
				if (!Object.Equals(value, absoluteErrorEllipseMinorRadius))
				{
					absoluteErrorEllipseMinorRadius = value;
					RaisePropertyChangedEvent(nameof(AbsoluteErrorEllipseMinorRadius));
				}
			}
		}

		private double absoluteErrorEllipseStandardDeviationHeight;
		public double AbsoluteErrorEllipseStandardDeviationHeight
		{
			get
			{
				return absoluteErrorEllipseStandardDeviationHeight;
			}
			set
			{
				if (!Object.Equals(value, absoluteErrorEllipseStandardDeviationHeight))
				{
					absoluteErrorEllipseStandardDeviationHeight = value;
					RaisePropertyChangedEvent(nameof(AbsoluteErrorEllipseStandardDeviationHeight));
				}
			}
		}

		private double absoluteErrorEllipsePhi;
		public double AbsoluteErrorEllipsePhi
		{
			get
			{
				return absoluteErrorEllipsePhi;
			}
			set
			{
				if (!Object.Equals(value, absoluteErrorEllipsePhi))
				{
					absoluteErrorEllipsePhi = value;
					RaisePropertyChangedEvent(nameof(AbsoluteErrorEllipsePhi));
				}
			}
		}

		private string result;
		public string Result
		{
			get
			{
				return result;
			}
			set
			{
				if (!Object.Equals(value, result))
				{
					result = value;
					RaisePropertyChangedEvent(nameof(Result));
				}
			}
		}

		private Dictionary<ObservationKind, IResidual> residuals;
		public Dictionary<ObservationKind, IResidual> Residuals
		{
			get
			{
				return residuals;
			}
			set
			{
				if (!Object.Equals(value, residuals))
				{
					residuals = value;
					RaisePropertyChangedEvent(nameof(Residuals));
				}
			}
		}

		private IExternalReliability externalReliability;
		public IExternalReliability ExternalReliability
		{
			get
			{
				return externalReliability;
			}
			set
			{
				if (!Object.ReferenceEquals(value, externalReliability))
				{
					externalReliability = value;
					RaisePropertyChangedEvent(nameof(ExternalReliability));
				}
			}
		}

		private ITTest tTest;
		public ITTest TTest
		{
			get
			{
				return tTest;
			}
			set
			{
				if (!Object.ReferenceEquals(value, tTest))
				{
					tTest = value;
					RaisePropertyChangedEvent(nameof(TTest));
				}
			}
		}

		private Dictionary<ObservationKind, IWTest> wTests;
		public Dictionary<ObservationKind, IWTest> WTests
		{
			get
			{
				return wTests;
			}
			set
			{
				if (!Object.Equals(value, wTests))
				{
					wTests = value;
					RaisePropertyChangedEvent(nameof(WTests));
				}
			}
		}

		/// <summary>
		/// Determines whether the specified result is equal to this instance.
		/// </summary>
		/// <param name="other">The result to compare with.</param>
		/// <returns><c>true</c> if both results are equal; otherwise <c>false</c>.</returns>
		public bool Equals(IAdjustedPointResult other)
		{
			return AdjustedPointResultMetadata.AreEqual(this, other);
		}
	}
}
