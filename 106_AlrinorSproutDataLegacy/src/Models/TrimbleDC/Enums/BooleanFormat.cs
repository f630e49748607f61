namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// A one-digit yes/no field.
    /// </summary>
    internal enum BooleanFormat
    {
        No,
        Yes
    }
}
