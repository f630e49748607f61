namespace Alrinor.Sprout.Dom.Data
{
}
