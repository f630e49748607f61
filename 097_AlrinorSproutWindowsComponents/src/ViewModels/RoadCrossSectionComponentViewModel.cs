/*
 * Holds the display data for one road cross-section component: a name, a point count and the road
 * element, each stored and returned unchanged with no checks.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
   using Alrinor.Sprout.Dom.Infrastructure.Road;

   /// <summary>
   /// Represents a single component of a road cross section.
   /// </summary>
   public sealed class RoadCrossSectionComponentViewModel
   {
      private string name;
      private int noPoints;
      private IRoadElement roadElement;

      public string Name
      {
         get { return name; }
         set { name = value; }
      }

      /// <summary>
      /// Set independently of RoadElement; nothing here derives or checks it.
      /// </summary>
      public int NumberOfPoints
      {
         get { return noPoints; }
         set { noPoints = value; }
      }

      public IRoadElement RoadElement
      {
         get { return roadElement; }
         set { roadElement = value; }
      }
   }
}
