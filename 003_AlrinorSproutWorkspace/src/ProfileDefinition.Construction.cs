namespace Alrinor.Sprout.Workspace
{
   public sealed partial class ProfileDefinition
   {
      /// <summary>
      /// Creates the definition of the profile with the given name. The name is not checked here:
      /// the default profile uses the reserved name, user profile names are checked with
      /// <see cref="IsValidProfileName"/> before.
      /// </summary>
      public ProfileDefinition(string name)
      {
         Name = name;
      }
   }
}
