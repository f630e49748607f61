namespace Alrinor.Sprout.Dom.Gnss.Xml
{
}
