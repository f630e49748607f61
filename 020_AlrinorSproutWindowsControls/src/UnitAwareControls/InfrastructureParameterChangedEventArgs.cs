/*
 * Event data holding the infrastructure parameter before and after a change, both fixed at
 * construction; the internal constructor limits creation to this assembly and does not check for
 * null.
 */
namespace Alrinor.Sprout.Windows.Controls.UnitAwareControls
{
  public sealed class InfrastructureParameterChangedEventArgs : UnitConverterParameterEventArgs
  {
    private readonly InfrastructureParameter newValue;
    private readonly InfrastructureParameter oldValue;

    internal InfrastructureParameterChangedEventArgs(
      InfrastructureParameter oldValue,
      InfrastructureParameter newValue)
    {
      this.oldValue = oldValue;
      this.newValue = newValue;
    }

    public InfrastructureParameter NewValue
    {
      get
      {
        return this.newValue;
      }
    }

    public InfrastructureParameter OldValue
    {
      get
      {
        return this.oldValue;
      }
    }
  }
}
