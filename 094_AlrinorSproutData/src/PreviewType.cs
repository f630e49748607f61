/*
 * The kinds of preview content; Text has the value 0 and Bitmap has the value 1.
 */
namespace Alrinor.Sprout.Data
{
	public enum PreviewType
	{
		Text,
		Bitmap
	}
}
