/*
 * Declares one empty class with no members in the imaging namespace.
 */
namespace Alrinor.Sprout.Dom.Imaging
{
   /// <summary>
   /// With no access modifier, this class is internal to its assembly.
   /// </summary>
   class NamespaceDoc
   {
   }
}
