namespace Alrinor.Sprout.Remoting.Assets
{
    /// <summary>
    /// Registration for the asset types: the remoting and job registration covers them, including
    /// the encoders of the saved asset container.
    /// </summary>
    internal static class Serialization
    {
        public static void RegisterEncoders()
        {
            Jobs.Serialization.RegisterEncoders();
        }
    }
}
