using SelviZa.CloudWorx.Cyclone.Com;

namespace SelviZa.CloudWorx.Cyclone
{
  /// <summary>
  /// A long operation done in steps: each step reports whether the run is complete, Percent tells
  /// how far it got (0 to 1) and AppState counts the steps that changed the application state.
  /// </summary>
  public abstract class CmLongRun : CmDisposable
  {
    public double Percent { get; protected set; }

    public int AppState { get; protected set; }

    public abstract bool DoStep();

    public abstract bool DoStepWith(object param);
  }
}
