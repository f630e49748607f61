namespace Alrinor.Sprout.Windows.Components.Imaging
{
    public abstract partial class Assembly
    {
    }
}
