using System.CodeDom.Compiler;
using System.Globalization;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using System;

namespace Alrinor.Sprout.Dom.Project
{
  [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
  [Serializable()]
  [MetadataType(typeof(InventoryDefinitionMetadata))]
  public sealed partial class InventoryDefinition : Entity, IInventoryDefinition, IMetadataProvider, IEquatable<IInventoryDefinition>, IEquatable<InventoryDefinition>
  {
    /// <summary>
    /// Builds a new project namespace.
    /// </summary>
    /// <param name="userName">Username</param>
    /// <returns>Namespace string</returns>
    public static string CreateNewProjectNamespace(string userName)
    {
      return InventoryDefinition.GetNamespace(userName) + RootProjectNamespace + Guid.NewGuid().ToString();
    }

    /// <summary>
    /// Builds a new inventory description.
    /// </summary>
    /// <param name="userName">Username</param>
    /// <param name="hostName">Host name</param>
    /// <param name="profileName">Profile name</param>
    /// <returns>Namespace string</returns>
    public static string FormatInventoryName(string userName, string hostName, string profileName)
    {
      if (string.IsNullOrEmpty(profileName))
        throw new ArgumentNullException("profileName");

      return string.Format(CultureInfo.CurrentCulture, "{0}.{1}.{2}",
        (string.IsNullOrEmpty(userName)) ? NamespaceUserPublic : (userName.ToLower()),
        string.IsNullOrEmpty(hostName) ? NamespaceUserPublic : (hostName.ToLower()),
        (profileName.ToLower()));
    }

    /// <summary>
    /// Returns the namespace for a user.
    /// </summary>
    /// <param name="userName">User name</param>
    /// <returns>Namespace</returns>
    public static string GetFullInventoryNamespace(string userName)
    {
      return RootNamespace + GetNamespace(userName);
    }

    /// <summary>
    /// Returns the namespace for a user.
    /// </summary>
    /// <param name="userName">User name</param>
    /// <returns>Namespace</returns>
    public static string GetFullProjectNamespace(string userName)
    {
      return RootProjectNamespace + GetNamespace(userName);
    }

    /// <summary>
    /// Returns the namespace for a user.
    /// </summary>
    /// <param name="userName">User name</param>
    /// <returns>Namespace</returns>
    public static string GetNamespace(string userName)
    {
      return (string.IsNullOrEmpty(userName)) ? NamespaceUserPublic : (NamespaceUsers + userName.ToLower());
    }

    /// <summary>
    /// Gets display string.
    /// </summary>
    /// <returns>Display string</returns>
    public override string ToString()
    {
      return string.Format(CultureInfo.InvariantCulture, "{{ Name: {0}, Storage: {1} }}", Name, storage.ConnectionString);
    }
  }
}
