/*
 * Value categories WriteValue switches on: text, one element per item, or property content.
 */
namespace Telerik.Reporting.Xml
{
	internal enum TypeMapping
	{
		Primitive = 0,
		Collection,
		Content
	}
}
