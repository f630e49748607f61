using System;
using System.Collections.Generic;
using System.Reflection;

namespace SelviZa.CloudWorx.Utils
{
    /// <summary>
    /// CyUtils::CwLicenseMgr
    /// </summary>
    [global::System.Reflection.ObfuscationAttribute(Exclude = true, ApplyToMembers = false)]
    public static class CwLicenseMgr
    {
        /// <summary>
        /// Per-name record of whether the license was already held before this class first saw that
        /// name; an entry marks the name as seen, so the reset below runs once per name per
        /// process.
        /// </summary>
        private static readonly Dictionary<string, bool> _CycloneLicenseUsage = new Dictionary<string, bool>();
        private static bool iLoadLicense(string name, string version)
		{
			object nameObj = name;
			object versionObj = version;
			// The load is tried a second time if the first attempt fails, and the result of that
			// second attempt is what counts.
			bool bret = Cyclone.Com.CmCycloneCom.LicenseMgr.LoadLicense(ref nameObj, ref versionObj, true);
            if (!bret)
			{
				bret = Cyclone.Com.CmCycloneCom.LicenseMgr.LoadLicense(ref nameObj, ref versionObj, true);
			}
			return bret;
		}

		/// <summary>
		/// Loads a license.  If the license has already been loaded (e.g. by SelviZa.CloudWorx.App during start-up, this
		/// increments the usage count.
		/// </summary>
		/// <param name="name">
		/// literal license name
		/// </param>
		/// <param name="version">
		/// version
		/// </param>
		/// <returns>
		/// false if there was a problem with the license
		/// </returns>
		[global::System.Reflection.ObfuscationAttribute(Exclude = true)]
		public static bool LoadLicense(string name, string version)
		{
			object nameObj = name;
			// On the first call for a name, every load already held is released to learn how many
			// there were, then that many are loaded again; the count stays the same and all of
			// them now go through this class.
			if (!_CycloneLicenseUsage.ContainsKey(name))
			{
				// first time here.  Unload the license
				// to get back down to a count of 0.
				int unloadCount = 0;
				// Loops until IsLicensed is false, so it relies on each UnloadLicense call
				// lowering the count.
				while (Cyclone.Com.CmCycloneCom.LicenseMgr.IsLicensed(ref nameObj))
				{
					unloadCount++;
					Cyclone.Com.CmCycloneCom.LicenseMgr.UnloadLicense(ref nameObj);
				}
				// The entry is written before the reloads, so if one of them fails, a later call
				// skips the reset and the count stays lower than before.
				_CycloneLicenseUsage[name] = unloadCount > 0;
				// Now load the license to match the unload count
				while (unloadCount > 0)
				{
					if (!iLoadLicense(name, version))
						return false;
					--unloadCount;
				}
			}
			// The extra load for this caller, which UnloadLicense releases again.
			return iLoadLicense(name, version);
		}

		/// <summary>
		/// Unloads a license.  This decrements the usage count.
		/// </summary>
		/// <param name="name">
		/// literal license name
		/// </param>
		[global::System.Reflection.ObfuscationAttribute(Exclude = true)]
		public static void UnloadLicense(string name)
		{
			object nameObj = name;
			Cyclone.Com.CmCycloneCom.LicenseMgr.UnloadLicense(ref nameObj);
		}

		/// <summary>
		/// Determines whether the selected license is loaded
		/// </summary>
		/// <param name="name">
		/// literal license name
		/// </param>
		/// <returns>
		/// true for a license which is present and for which a satisfactory
		/// number of permits can be acquired.
		/// </returns>
		[global::System.Reflection.ObfuscationAttribute(Exclude = true)]
		public static bool IsLicensed(string name)
		{
			object nameObj = name;
			return Cyclone.Com.CmCycloneCom.LicenseMgr.IsLicensed(ref nameObj);
		}

		/// <summary>
		/// Does the named license allow the application to continue running
		/// after a temporary failure to authenticate the license.
		/// </summary>
		/// <param name="name">
		/// literal license name
		/// </param>
		/// <returns>
		/// true if the license may be optional
		/// </returns>
		[global::System.Reflection.ObfuscationAttribute(Exclude = true)]
		public static bool IsOptional(string name)
		{
			object nameObj = name;
			return Cyclone.Com.CmCycloneCom.LicenseMgr.IsOptional(ref nameObj);
		}

		/// <summary>
		/// Determines whether the named license allows the use of floating licenses.
		/// </summary>
		/// <param name="name">
		/// literal license name
		/// </param>
		/// <returns>
		/// true if the license allows floating licenses
		/// </returns>
		[global::System.Reflection.ObfuscationAttribute(Exclude = true)]
		public static bool IsFloating(string name)
		{
			object nameObj = name;
			return Cyclone.Com.CmCycloneCom.LicenseMgr.IsFloating(ref nameObj);
		}

		/// <summary>
		/// Determines the number of days remaining until the named license expires.
		/// </summary>
		/// <param name="name">
		/// literal license name
		/// </param>
		/// <returns>
		/// days remaining
		/// </returns>
		[global::System.Reflection.ObfuscationAttribute(Exclude = true)]
		public static int DaysLeft(string name)
		{
			object nameObj = name;
			return Cyclone.Com.CmCycloneCom.LicenseMgr.GetDaysLeft(ref nameObj);
		}

		/// <summary>
		/// Determines the users and computers of a license, and provides the result
		/// in the provided containers.
		/// </summary>
		/// <param name="name">
		/// literal license name
		/// </param>
		/// <param name="users">
		/// container that will receive the list of license users
		/// </param>
		/// <param name="computers">
		/// container that will receive the list of license computers
		/// </param>
		/// <remarks>
		/// This method expects exactly one user for each computer; if the
		/// numbers differ, nothing is added and zero is returned.
		/// </remarks>
		/// <returns>
		/// the number of users/computers added to the containers
		/// </returns>
		[global::System.Reflection.ObfuscationAttribute(Exclude = true)]
		public static int GetUsers(string name, IList<string> users, IList<string> computers)
		{
			object nameObj = name;
			object us, cs;
			// us and cs come back as arrays of objects holding strings.
			int usercount = Cyclone.Com.CmCycloneCom.LicenseMgr.GetUsers(ref nameObj, out us, out cs);
			// With no users, the lists are left untouched instead of being cleared.
			if (0 == usercount)
				return 0;
			
			object[] uss = (object[])us;
			object[] css = (object[])cs;
			// Counts that do not match leave the lists untouched, so a caller cannot read stale
			// entries as a fresh result.
			if (usercount != uss.Length || usercount != css.Length)
				return 0;
			
			// The lists are cleared only once the data is known to match, so index i in users
			// pairs with index i in computers.
			users.Clear();
			computers.Clear();
			for (int i = 0; i < usercount; ++i)
			{
				users.Add((string)uss[i]);
				computers.Add((string)css[i]);
			}

			return usercount;
		}

		/// <summary>
		/// Current number of license requests in License Manager
		/// </summary>
		[global::System.Reflection.ObfuscationAttribute(Exclude = true)]
		public static int CurrentRequestCount
		{
			get { return Cyclone.Com.CmCycloneCom.LicenseMgr.CurrentRequestCount; }
		}

		/// <summary>
		/// Current number of successfully acquired licenses in License Manager
		/// </summary>
		[global::System.Reflection.ObfuscationAttribute(Exclude = true)]
		public static int CurrentSuccessCount
		{
			get { return Cyclone.Com.CmCycloneCom.LicenseMgr.CurrentSuccessCount; }
		}

		/// <summary>
		/// returns a COM session.
		/// </summary>
		[global::System.Reflection.ObfuscationAttribute(Exclude = true)]
		public static Object Session
		{
			get
			{
				return Cyclone.Com.CmCycloneCom.Session;
			}
		}
	}
}
