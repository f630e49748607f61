/*
 * A Newtonsoft contract resolver that builds object contracts carrying a GuidJsonConverter for
 * Guid and nullable Guid, and leaves every other type to the default resolver.
 */
using System;
using Newtonsoft.Json.Serialization;

// ReSharper disable once CheckNamespace
namespace Alrinor.Sprout.Service.Clients.Telematics
{
  internal sealed class TelematicsJsonResolver : DefaultContractResolver
  {
    protected override JsonContract CreateContract(Type objectType)
    {
      if (objectType == typeof(Guid))
      {
        var guidContract = base.CreateObjectContract(objectType);
        guidContract.Converter = new GuidJsonConverter();

        return guidContract;
      }

      // Guid? is a distinct Type from Guid, so it needs its own check.
      if (objectType == typeof(Guid?))
      {
        var guidContract = base.CreateObjectContract(objectType);
        guidContract.Converter = new GuidJsonConverter();

        return guidContract;
      }

      return base.CreateContract(objectType);
    }
  }
}
