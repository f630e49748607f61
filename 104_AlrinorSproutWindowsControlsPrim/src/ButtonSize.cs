/*
 * Lists button size choices; Default is zero, so unset values get it.
 */
namespace Alrinor.Sprout.Windows.Controls.Primitives
{
    public enum ButtonSize
    {
        Default,
        VerySmall,
        Small,
        Medium,
        Large,
    }

}
