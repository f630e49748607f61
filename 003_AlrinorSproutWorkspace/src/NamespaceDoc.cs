namespace Alrinor.Sprout.Workspace
{
   /// <summary>
   /// This is a dummy class that is only used to set workspace namespace
   /// documentation.
   /// </summary>
   internal class NamespaceDoc { }
}
