/*
 * Mutable settings for a raycast, defaulting to OnlyUnlocked and OnlyVisible true,
 * IncludeScanPoints false and Tolerance 0.
 */
using System.Runtime.CompilerServices;

namespace Alrinor.Sprout.Interactivity
{
  public sealed class RaycastOptions
  {
    private bool onlyUnlocked;
    private bool onlyVisible;
    private bool includeScanPoints;
    private double tolerance;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RaycastOptions() {
      this.OnlyUnlocked = true;
      this.OnlyVisible = true;
      this.IncludeScanPoints = false;
      this.Tolerance = 0;
    }

    public bool OnlyUnlocked {
      get { 
        return this.onlyUnlocked; 
      } set { 
        this.onlyUnlocked = value;
      }
    }

    public bool OnlyVisible {
      get { 
        return this.onlyVisible; 
      } set { 
        this.onlyVisible = value;
      }
    }

    public bool IncludeScanPoints {
      get { 
        return this.includeScanPoints; 
      } set { 
        this.includeScanPoints = value;
      }
    }

    public double Tolerance {
      get { 
        return this.tolerance; 
      } set { 
        // No range check is made, so a negative or NaN tolerance is stored as given.
        this.tolerance = value;
      }
    }
  }
}
