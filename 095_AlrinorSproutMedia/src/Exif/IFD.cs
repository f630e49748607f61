/*
 * Names the Exif image file directories a tag can belong to.
 */
namespace Alrinor.Sprout.Media.Exif
{
  public enum IFD
  {
    IFD0,
    EXIF,
    GPS,
    MakerNotes,
  }
}
