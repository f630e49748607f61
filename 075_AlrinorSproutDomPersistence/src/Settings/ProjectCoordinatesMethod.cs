/*
 * Five int-backed members with explicit values 0 to 4.
 */
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;


namespace Alrinor.Sprout.Dom.Persistence.Settings {
  public enum ProjectCoordinatesMethod : int {
    /// <summary>
    /// As value 0, UserEntered is what default(ProjectCoordinatesMethod) and unset fields hold.
    /// </summary>
    UserEntered = 0,

    
    BasePoint = 1,

    
    Selection = 2,

    // Names that 048 (Alrinor.Sprout.Windows.Components.Backstage) uses.
    Shift = 3,

    FalseEastingNorthing = 4
  }
}
