namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels
{
	using System;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Geometry.Contracts;
	using Alrinor.Sprout.Model;
	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Windows.Components.ViewModels;

	internal partial class CustomTPSMeasurementItem
	{
	  private readonly ITechnicalPoint sourceTechnicalPoint;
	  private readonly ITechnicalPoint targetTechnicalPoint;
	  private readonly DimensionKind dimensionKind;
	  private readonly double wTestLimit;
	  private DateTime dateTime;
	  private FastLazy<string> fromPointImageKey;
	  private FastLazy<string> fromPointTooltip;
	  private FastLazy<string> toPointImageKey;
	  private FastLazy<string> toPointTooltip;

	  /// <summary>
	  /// A row of the least-squares result: the measurement between the given end points (null: the measurement's own), checked
	  /// against the w-test limit in the adjustment's dimension.
	  /// </summary>
	  public CustomTPSMeasurementItem(DomainItemViewModelContext context, IMeasurement measurement, ITechnicalPoint sourceTechnicalPoint, ITechnicalPoint targetTechnicalPoint, DimensionKind dimensionKind, double wTestLimit)
	    : base(context, measurement as IDomainObject)
	  {
	    this.sourceTechnicalPoint = sourceTechnicalPoint;
	    this.targetTechnicalPoint = targetTechnicalPoint;
	    this.dimensionKind = dimensionKind;
	    this.wTestLimit = wTestLimit;
	    this.SetTpsMeasurement(measurement);
	  }
	}
}
