/*
 * Turns CLR types into assembly-qualified names without version, culture or public key token, and
 * turns such names back into types. Both directions are cached, so each type or id is worked out
 * once.
 */
namespace Alrinor.Sprout.Data.Template.Json
{
  using System;
  using System.Collections.Concurrent;
  using System.Reflection;
  using System.Text.RegularExpressions;
  using System.Web.Script.Serialization;

  internal sealed class JsonTypeResolver
    : JavaScriptTypeResolver
  {
    private static readonly Regex Culture = new Regex(", Culture=\\w+", RegexOptions.Compiled);

    private static readonly Regex PublicKeyToken = new Regex(", PublicKeyToken=\\w+", RegexOptions.Compiled);

    private static readonly Regex Version = new Regex(", Version=\\d+.\\d+.\\d+.\\d+", RegexOptions.Compiled);

    private readonly ConcurrentDictionary<string, Assembly> assemblies = new ConcurrentDictionary<string, Assembly>();

    private readonly ConcurrentDictionary<Type, string> typeIds = new ConcurrentDictionary<Type, string>();

    private readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type>();

    public override Type ResolveType(string id)
    {
      // Type.GetType throws on an unknown id, so GetOrAdd stores nothing and a later call tries
      // again.
      return this.types.GetOrAdd(id, (string typeId) => Type.GetType(typeId, true, false));
    }

    public override string ResolveTypeId(Type type)
    {
      return this.typeIds.GetOrAdd(
        type, (Type typeId) =>
      {
        string assemblyName = typeId.Assembly.FullName;
        // FullName is null for generic type parameters, so Name is used then.
        string typeName = typeId.FullName ?? typeId.Name;

        assemblyName = Version.Replace(assemblyName, string.Empty);
        // The type name is stripped too, because a generic type's FullName embeds its arguments'
        // assembly-qualified names.
        typeName = Version.Replace(typeName, string.Empty);

        assemblyName = Culture.Replace(assemblyName, string.Empty);
        typeName = Culture.Replace(typeName, string.Empty);

        assemblyName = PublicKeyToken.Replace(assemblyName, string.Empty);
        typeName = PublicKeyToken.Replace(typeName, string.Empty);

        // For string this gives "System.String, mscorlib".
        return typeName + ", " + assemblyName;
      });
    }
  }
}
