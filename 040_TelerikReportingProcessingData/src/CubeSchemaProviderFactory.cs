/*
 * Creates the cube schema provider for a connection string: the ADOMD provider type is loaded by
 * its assembly-qualified name and instantiated through reflection with the connection string as
 * the constructor argument.
 */
using System;

namespace Telerik.Reporting.Processing.Data
{
    internal static class CubeSchemaProviderFactory
    {
        public static ICubeSchemaProvider GetSchemaProvider(string connectionString)
        {
            const string assemblyPath = "Telerik.Reporting.Adomd.AdomdSchemaProvider, Telerik.Reporting.Adomd, Version=6.2.13.109, Culture=neutral, PublicKeyToken=870a7dac48f2661b";
            // Passing true makes a missing assembly or type throw instead of returning null.
            Type adomdSchemaProviderType = Type.GetType(assemblyPath, true);
            return (ICubeSchemaProvider)Activator.CreateInstance(adomdSchemaProviderType, connectionString);
        }
    }
}
