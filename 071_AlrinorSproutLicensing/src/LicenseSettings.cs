using Alrinor.Sprout.Utility.Configuration;

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.AccessControl;
using System.Security.Cryptography;

using Microsoft.Win32;

using NLog;

// ReSharper disable ValueParameterNotUsed
namespace Alrinor.Sprout.Licensing
{
	/// <summary>
	/// Global license settings for the Sprout client.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
		Justification = "We have a lot of settings and therefore are necessarily suffering from" +
			" the brokenness of the corresponding metric.")]
	[SuppressMessage(
		"Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
		Justification = "In this case, we want to catch anything silently.")]
	public class LicenseSettings
	{
		#region Static fields

		/// <summary>
		/// <code>"CustomActWizArguments"</code>: Arguments for the CustomActWiz call for creating the Sprout demo user installation.
		/// </summary>
		private static readonly string SettingCustomActWizArgs;

		/// <summary>
		/// <code>"FLEXnet License network path"</code>: Location of the floating license.
		/// </summary>
		private static readonly string SettingLicensePath;

		/// <summary>
		/// Name of the setting that indicates whether to use the floating license.
		/// </summary>
		private const string SettingUseProductiveClm = "UseProductivLicense";

		/// <summary>
		/// Singleton instance of the client configuration (settings).
		/// </summary>
		private static readonly Lazy<LicenseSettings> Singleton;

		/// <summary>
		/// The static logging instance.
		/// </summary>
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		#endregion

		#region Static constructor

		/// <summary>
		/// Initializes static fields for this instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static LicenseSettings()
		{
			// This runs before the singleton is built, so the registry root is set before any
			// instance exists.
			ClientConfiguration.Instance.SetApplicationRegistryRoot("Alrinor/Sprout");
			SettingCustomActWizArgs = "CustomActWizArguments";
			SettingLicensePath = "FLEXnet License network path";
			// Lazy<T> with its default mode is thread-safe, so concurrent first calls to Instance
			// still create a single object.
			Singleton = new Lazy<LicenseSettings>(() => new LicenseSettings());
		}

		#endregion

		#region Private constructor
		/// <summary>
		/// Prevents a default instance of the <see cref="LicenseSettings"/> class from being created.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private LicenseSettings() { }
		#endregion

		#region Public properties

		/// <summary>
		/// Gets the singleton instance of this configuration object.
		/// </summary>
		/// <value>The singleton instance of this configuration object.</value>
		public static LicenseSettings Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Singleton.Value; }
		}

		/// <summary>
		/// Gets or sets the arguments for the CustomActWiz call for creating the Sprout
		/// demo user installation.
		/// </summary>
		[Category("General")]
		[Description("Arguments for the CustomActWiz call for creating the Sprout demo" +
			" user installation.")]
		public string CustomActWizArguments
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.ReadConfiguration(SettingCustomActWizArgs); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.WriteConfiguration(SettingCustomActWizArgs, value); }
		}

		/// <summary>
		/// Gets or sets the path to the flexible FLEXnet license for the client.
		/// </summary>
		[Category("General")]
		[Description("Path to the flexible FLEXnet license.")]
		public string FloatingServer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Environment.ExpandEnvironmentVariables(this.ReadConfiguration(SettingLicensePath)); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.WriteConfiguration(SettingLicensePath, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use the floating license.
		/// The value is always <c>true</c>.
		/// </summary>
		/// <value><c>true</c> to use floating license, <c>false</c> to fall back to default license.</value>
		[Category("General")]
		[Description("Whether or not to use the floating license issued by the value in" +
			" the setting \"Company Number\".")]
		public bool UseProductiveClm
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return true; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.WriteConfiguration(SettingUseProductiveClm, true); }
		}

		#endregion

		#region Public methods
		/// <summary>
		/// Sets the values of the configuration to their default values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadDefaultSettings()
		{
			// Defaults only cover the productive license flag; the other settings are left
			// unchanged.
			this.NormalizeSettings();
		}

		/// <summary>
		/// Sets parameters of the configuration to the constant value expected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NormalizeSettings()
		{
			this.WriteConfiguration(SettingUseProductiveClm, true);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Reads a value from the application's registry key.
		/// </summary>
		/// <param name="key">The name of the value to read.</param>
		/// <param name="defaultValue">The value returned when the setting is missing.</param>
		/// <returns>The value as text, or an empty string if there is none.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ReadConfiguration(string key, object defaultValue = null)
		{
			object value = defaultValue;
			try
			{
				// Reads open the key read-only, so reading does not need the write rights that
				// WriteConfiguration does.
				using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(
					@"SOFTWARE\Alrinor\Sprout", RegistryKeyPermissionCheck.ReadSubTree))
				{
					// A missing key leaves the default in place instead of failing.
					if (registryKey != null)
					{
						value = registryKey.GetValue(key, defaultValue);
					}
				}
			}
			catch (SecurityException se)
			{
				Logger.Warn(se);
			}
			catch (IOException ie)
			{
				Logger.Warn(ie);
			}

			// Convert.ToString maps a null value to an empty string, so a missing key or missing
			// registry key reads as "" when no default is given.
			return Convert.ToString(value);
		}

		/// <summary>
		/// Sets a value in the application's registry key.
		/// </summary>
		/// <param name="key">The name of the value to modify.</param>
		/// <param name="value">The new value for the key.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteConfiguration(string key, object value)
		{
			try
			{
				// CreateSubKey opens the key if it exists or creates it, so the first write also
				// sets up the key under HKLM; writing to HKLM usually needs elevated rights.
				using (RegistryKey registryKey = Registry.LocalMachine.CreateSubKey(
					@"SOFTWARE\Alrinor\Sprout", RegistryKeyPermissionCheck.ReadWriteSubTree))
				{
					if (registryKey != null)
					{
						// SetValue does not accept null, so null is stored as an empty string,
						// which reads back the same as a missing value.
						registryKey.SetValue(key, value ?? string.Empty);
					}
				}
			}
			catch (SecurityException se)
			{
				Logger.Warn(se);
			}
			catch (UnauthorizedAccessException ue)
			{
				Logger.Warn(ue);
			}
			catch (IOException ie)
			{
				Logger.Warn(ie);
			}
		}

		#endregion
	}
}
