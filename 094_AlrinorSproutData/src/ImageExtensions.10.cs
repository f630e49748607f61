namespace Alrinor.Sprout.Data
{
    public static partial class ImageExtensions
    {
    }
}
