using System;
using System.Configuration;
using System.Reflection;
using SelviZa.Exceptions;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// A utility class used to create worker objects whose types are named in the application configuration.
	/// </summary>
	public static class WorkerFinder
	{
		/// <summary>
		/// Creates and returns a new Object from the type found in the configSection with the specified key, or defaultType if it doesn't exist.
		/// </summary>
		/// <param name="workerProperty">
		/// The PropertyInfo specifying which Property will be used to find the type name, and should be typed using String.  If
		/// the specified property does not exist, the defaultType is used.
		/// </param>
		/// <param name="configSection">
		/// The subsection name within the configuration file where the type can be found.
		/// </param>
		/// <param name="defaultType">The Type to use if the type name cannot be located.</param>
		/// <returns>Returns a new instance of the object found in the configuration file, or defaultType if it doesn't exist.</returns>
		public static object GetWorker(PropertyInfo workerProperty, string configSection, Type defaultType)
		{
			Type type = defaultType;
			string typeName = ExtractTypeNameFromConfiguration(workerProperty, configSection);
			// A null or empty type name keeps defaultType. A non-empty name that cannot be
			// resolved throws, because GetType is told to throw rather than return null.
			if (typeName != null)
				if (typeName.Length > 0)
					type = Type.GetType(typeName, true);

			// Only a public parameterless constructor is accepted. The error message uses
			// typeName, which is null or empty when defaultType was used.
			ConstructorInfo constructorInfo = type.GetConstructor(new Type[0]);
			if (constructorInfo == null)
				throw SyroNo<NullReferenceException>.ConstructFromResource(StringTable.NoNoArgCtor, typeName);
			return constructorInfo.Invoke(new Object[0]);
		}


		private static string ExtractTypeNameFromConfiguration(PropertyInfo prop, string configSection)
		{
			string typeName = null;

			// The executable's configuration file is opened again on every call, so each worker
			// lookup reads it anew.
			Configuration conf = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			ConfigurationSection section = conf.GetSection(configSection);
			// The property is read only when the section is an instance of the property's
			// declaring type. A section of any other type yields null, so the default type is
			// used.
			if (section != null && prop.DeclaringType.IsInstanceOfType(section))
			{
				typeName = (String) prop.GetValue(section, null);
			}
			return typeName;
		}

	}
}
