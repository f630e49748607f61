/*
 * Template kinds where UserDefined is 0, so a default value reads as UserDefined, not None.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum TemplateType
    {
        UserDefined,
        None,
        Interpolate
    }
}
