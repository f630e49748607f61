namespace Alrinor.Sprout.Windows.Components
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Alrinor.Sprout.Model;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows;

    /// <summary>Provides helper methods to simplify the handling of clipboard objects.</summary>
    public abstract class ClipboardDomObjectHelper
    {
        private static readonly string TypeCode = typeof(IMetadataProvider).FullName;

        /// <summary>Copies the given object to the clipboard.</summary>
        /// <param name="objects">The objects to be copied.</param>
        public static void CopyToClipboard(IEnumerable<IMetadataProvider> objects)
        {
            var value = objects.ToList();

            var b = new BinaryFormatter();

            using (var ms = new MemoryStream())
            {
                b.Serialize(ms, value);
                var bytes = ms.ToArray();
                Clipboard.SetData(TypeCode, bytes);
            }
        }

        /// <summary>
        /// Tries to the get metadata providers from the clipboard.
        /// </summary>
        /// <param name="objects">The metadata providers from the clipboard.</param>
        /// <returns>True, if successful.</returns>
        public static bool TryGetData(out IList<IMetadataProvider> objects)
        {
            objects = null;

            var dataObject = Clipboard.GetDataObject();
            if (dataObject == null)
            {
                return false;
            }

            if (!dataObject.GetDataPresent(typeof(IMetadataProvider).FullName))
            {
                return false;
            }

            var bytes = Clipboard.GetData(TypeCode) as byte[];
            if (bytes == null)
            {
                return false;
            }

            var b = new BinaryFormatter { Binder = new DomObjectBinder() };
            using (var ms = new MemoryStream(bytes))
            {
                objects = (IList<IMetadataProvider>)b.Deserialize(ms);
            }
            return true;
        }

        /// <summary>
        /// Binds only the types that <see cref="CopyToClipboard"/> puts on the clipboard: the program's own domain
        /// types and the lists, dictionaries and plain values they hold. Any other type in the data is refused.
        /// </summary>
        private sealed class DomObjectBinder : SerializationBinder
        {
            private static readonly HashSet<string> SystemTypes = new HashSet<string>
            {
                "System.Object", "System.String", "System.Decimal", "System.DateTime", "System.TimeSpan", "System.Guid",
                "System.Collections.Generic.List`1", "System.Collections.Generic.Dictionary`2",
                "System.Collections.Generic.KeyValuePair`2", "System.Collections.Generic.GenericEqualityComparer`1",
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                var name = new System.Reflection.AssemblyName(assemblyName).Name;
                var type = name == "mscorlib" || name.StartsWith("Alrinor.Sprout.", StringComparison.Ordinal) ? Type.GetType(typeName + ", " + assemblyName) : null;
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException(string.Format("The clipboard data holds the type {0}, which is not pasted.", typeName));
                }

                return type;
            }

            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }

                if (type.IsConstructedGenericType)
                {
                    return IsAllowed(type.GetGenericTypeDefinition()) && type.GetGenericArguments().All(IsAllowed);
                }

                return type.IsPrimitive || SystemTypes.Contains(type.FullName) || type.Assembly.GetName().Name.StartsWith("Alrinor.Sprout.", StringComparison.Ordinal);
            }
        }
    }
}
