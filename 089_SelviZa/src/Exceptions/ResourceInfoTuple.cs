/*
 * Bundles the assembly, resource file name and resource key that SyroNo uses to find a localized
 * message. It is an immutable value type whose equality and hash cover all three fields.
 */
using System;
using System.Reflection;

namespace SelviZa.Exceptions
{
  /// <summary>
  /// This is a small structure that enables passing all necessary 
  /// arguments to the resource loading routines as a single low-overhead 
  ///container.
  /// </summary>
  public struct ResourceInfoTuple
  {
    /// <summary>
    /// No argument checks; null fields are accepted here and fail later in GetResourceStrings,
    /// Equals or GetHashCode.
    /// </summary>
    public ResourceInfoTuple(Assembly assembly, string resourceFile, string resourceId)
    {
      _Assembly = assembly;
      _ResourceFile = resourceFile;
      _ResourceId = resourceId;
    }

    private Assembly _Assembly;

    public Assembly Assembly
    {
      get { return _Assembly; }
    }

    private string _ResourceId;

    public string ResourceId
    {
      get { return _ResourceId; }
    }

    private string _ResourceFile;

    public string ResourceFile
    {
      get { return _ResourceFile; }
    }

    /// <seealso cref="System.Object.Equals(object)"/>
    public override bool Equals(object obj)
    {
      if ( !(obj is ResourceInfoTuple ) )
        return false;

      ResourceInfoTuple other = (ResourceInfoTuple)obj;
      // Compares each field with its own Equals. If the argument's fields are null, as in
      // default(ResourceInfoTuple), this throws NullReferenceException.
      return other._Assembly.Equals( _Assembly ) && other._ResourceFile.Equals( _ResourceFile ) &&
             other._ResourceId.Equals( _ResourceId );
    }

    public static bool operator ==(ResourceInfoTuple info1, ResourceInfoTuple info2)
    {
      return info1.Equals(info2);
    }

    public static bool operator !=(ResourceInfoTuple info1, ResourceInfoTuple info2)
    {
      return !(info1 == info2);
    }

    public override int GetHashCode()
    {
      // Sums the three hashes, so equal tuples hash alike; a null field throws here as well.
      return _Assembly.GetHashCode() + _ResourceFile.GetHashCode() +
        _ResourceId.GetHashCode();
    }
  }
}
