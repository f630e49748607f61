/*
 * A category view model that can hold four display names for ellipse and height results, next to
 * the name, tooltip and image key kept by the base. The names are set only through the longest
 * constructor and are read through get-only properties.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
   using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

   internal sealed class AdjustmentResultCategoryViewModel : CategoryViewModel
   {
      private readonly string standardDeviationHeightEllipseDisplayName;

      private readonly string semiMajorAxisEllipseDisplayName;

      private readonly string semiMinorAxisEllipseDisplayName;

      private readonly string orientationEllipseDisplayName;

      /// <summary>
      /// This constructor and the next one leave all four display names null.
      /// </summary>
      public AdjustmentResultCategoryViewModel(string name)
         : base(name)
      {
      }

      public AdjustmentResultCategoryViewModel(string name, string toolTip, string imageKey)
         : base(name, toolTip, imageKey)
      {
      }

      /// <summary>
      /// The parameters run semi-major, semi-minor, orientation, then height deviation. This order
      /// differs from the order in which the fields are declared and assigned, so callers must
      /// match arguments by position with care.
      /// </summary>
      public AdjustmentResultCategoryViewModel(string name, string toolTip, string imageKey, string semiMajorAxisEllipseDisplayName, string semiMinorAxisEllipseDisplayName, string orientationEllipseDisplayName, string standardDeviationHeightEllipseDisplayName)
         : base(name, toolTip, imageKey)
      {
         this.orientationEllipseDisplayName = orientationEllipseDisplayName;
         this.semiMinorAxisEllipseDisplayName = semiMinorAxisEllipseDisplayName;
         this.semiMajorAxisEllipseDisplayName = semiMajorAxisEllipseDisplayName;
         this.standardDeviationHeightEllipseDisplayName = standardDeviationHeightEllipseDisplayName;
      }

      /// <summary>
      /// These properties are fixed at construction, so they never raise a change notification.
      /// </summary>
      public string OrientationAbsoluteErrorEllipseDisplayName
      {
         get { return this.orientationEllipseDisplayName; }
      }

      public string SemiMajorAxisAbsoluteErrorEllipseDisplayName
      {
         get { return this.semiMajorAxisEllipseDisplayName; }
      }

      public string SemiMinorAxisAbsoluteErrorEllipseDisplayName
      {
         get { return this.semiMinorAxisEllipseDisplayName; }
      }

      public string StandardDeviationHeightEllipseDisplayName
      {
         get { return this.standardDeviationHeightEllipseDisplayName; }
      }
   }
}
