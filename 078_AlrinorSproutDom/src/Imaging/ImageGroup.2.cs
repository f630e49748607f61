namespace Alrinor.Sprout.Dom.Imaging
{
}
