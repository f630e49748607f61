namespace Alrinor.Sprout.Dom
{
    using Alrinor.Sprout.Dom.Properties;

    /// <summary>
    /// Exception texts by message number.
    /// </summary>
    internal static class ExceptionMessages
    {
        public static string SSM1240 => Resources.ExceptionMessages_SSM1240;
    }
}
