/*
 * Field kinds numbered 1 to 3; zero, the default, names none.
 */
namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    public enum FieldType
    {
        Static = 1,
        QuasiStatic = 2,
        Dynamic = 3
    }
}
