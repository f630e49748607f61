/*
 * Obtains a serialized delegate security token from a locally installed client library that is
 * loaded at run time by reflection, and returns an empty string on any failure. GetToken builds a
 * ConnectClientAPI wrapper, which finds the library folder through the registry and creates the
 * library's main object. It then runs four steps in order: look up the service URL, check the
 * login state, request the token, and parse the token to validate it. Each step logs its own
 * exception and returns early. The URL and token are kept in static fields, so every call
 * overwrites the values left by the previous one.
 */
namespace Alrinor.Sprout.Service.Clients.BentleyWSG
{
    using System;
    using System.IdentityModel.Tokens;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Xml;

    using Microsoft.Win32;

    using NLog;

    public sealed class ConnectionClientToken
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Subkey names under HKEY_LOCAL_MACHINE, tried in this order; the search stops at the
        /// first one that yields a core path.
        /// </summary>
        private static readonly string[] ProjectWisePaths = new[]
        {
            "ProjectWise Navigator CONNECT Edition 10.00.0356", "ProjectWise Navigator CONNECT Edition 10.0.0356"
        };

        /// <summary>
        /// Static and shared by all callers; GetToken rewrites this on every call instead of
        /// keeping it per instance.
        /// </summary>
        private static string btsUrl;
        private static ConnectClientAPI connectClient;

        private static string serializedToken;

        /// <summary>
        /// Has no effect, since every member that does work is static.
        /// </summary>
        public ConnectionClientToken()
        {
        }

        /// <summary>
        /// Requests a delegate security token from the installed ProjectWise CONNECT client.
        /// </summary>
        /// <param name="usePwRelyingParty">Request PW security token. Else request RealityConnectServer token</param>
        /// <returns>serialized BCS security token or empty string on failure</returns>
        public static string GetToken(bool usePwRelyingParty)
        {
            // Cleared first so that a token from an earlier call cannot be validated and returned
            // if this call fails.
            serializedToken = null;

            try
            {
                // The constructor loads the library from disk, so a missing DLL, including one
                // missing from the fallback folder, fails here.
                connectClient = new ConnectClientAPI();
            }
            catch (Exception e)
            {
                Logger.Error(e);

                return string.Empty;
            }

            try
            {
                // The wrapper turns any reflection error into an empty string, so this check is
                // the only point where the lookup is seen to fail.
                btsUrl = connectClient.GetBuddiUrl("industry.bentley.com/wsg");

                if (string.IsNullOrEmpty(btsUrl))
                {
                    throw new Exception("unable to retrieve BTS URL");
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);

                return string.Empty;
            }

            try
            {
                // When the client is not logged in, serializedToken stays null;
                // Convert.FromBase64String then throws on null below, and the call returns an
                // empty string.
                if (connectClient.IsLoggedIn())
                {
                    // With true, the service URL just looked up serves as the relying party;
                    // otherwise a fixed relying party name is used.
                    serializedToken = usePwRelyingParty
                                          ? connectClient.GetSerializedDelegateSecurityToken(btsUrl)
                                          : connectClient.GetSerializedDelegateSecurityToken(
                                                "RealityConnectServer");

                    if (string.IsNullOrEmpty(serializedToken))
                    {
                        throw new Exception("unable to retrieve security token");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error(e);

                return string.Empty;
            }

            try
            {
                SecurityToken token = null;

                var handlers = SecurityTokenHandlerCollection.CreateDefaultSecurityTokenHandlerCollection();

                // The token is expected to be Base64 text that decodes as UTF-8 to an XML security
                // token.
                using (var reader = XmlReader.Create(
                           new StringReader(Encoding.UTF8.GetString(Convert.FromBase64String(serializedToken)))))
                {
                    if (handlers.CanReadToken(reader))
                    {
                        token = handlers.ReadToken(reader);
                    }
                }

                if (token == null)
                {
                    throw new Exception("unable to read security token");
                }

                // The parsed token only proves that the string is readable; the caller gets the
                // original serialized string back.
                return serializedToken;
            }
            catch (Exception e)
            {
                Logger.Error(e);

                return string.Empty;
            }
        }

        private class ConnectClientAPI
        {
            private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

            /// <summary>
            /// This is null when CreateInstance cannot find the type, so each wrapper method checks
            /// it and returns an empty or false result.
            /// </summary>
            private object instance;

            public ConnectClientAPI()
            {
                var core = GetProjectWisePath();

                instance = Assembly.LoadFrom(Path.Combine(core, "Bentley.BuddiConnectAPI.V2.dll"))
                    .CreateInstance("Bentley.BuddiConnectAPI.V2.BuddiConnectAPI_V2");
            }

            public string GetBuddiUrl(string urlCode)
            {
                if (instance == null)
                {
                    return string.Empty;
                }

                try
                {
                    object[] args = new object[] { urlCode };
                    // If the method is absent, GetMethod returns null, and the
                    // NullReferenceException this causes is caught and turned into an empty
                    // string.
                    return (string)instance.GetType().GetMethod("GetBuddiUrl", new[] { typeof(string) }).Invoke(instance, args);
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }

                return string.Empty;
            }

            public string GetSerializedDelegateSecurityToken(string relyingParty)
            {
                if (instance == null)
                {
                    return string.Empty;
                }

                try
                {
                    object[] args = { relyingParty };
                    // The lookup is by name only, so overloads would raise
                    // AmbiguousMatchException; that exception is caught like any other.
                    return (string)instance.GetType()
                               .GetMethod("GetSerializedDelegateSecurityToken")
                               .Invoke(instance, args);
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }

                return string.Empty;
            }

            public bool IsLoggedIn()
            {
                if (instance == null)
                {
                    return false;
                }

                try
                {
                    // The arguments are null because the invoked method takes no parameters.
                    return (bool)instance.GetType().GetMethod("IsLoggedIn").Invoke(instance, null);
                }
                catch (Exception e)
                {
                    Logger.Error(e);
                }

                return false;
            }

            private static string GetProjectWisePath()
            {
                string path = null;

                try
                {
                    // Version parses "10.00.0364" as 10.0.364, so a registry Version of
                    // "10.00.0356" (10.0.356) compares lower and is skipped.
                    Version minVersion = (!Environment.Is64BitOperatingSystem)
                                            ? new Version("10.00.0364")
                                            : new Version("10.00.0364");

                    foreach (string projectWisePath in ProjectWisePaths)
                    {
                        using (var registryKey = Registry.LocalMachine.OpenSubKey(projectWisePath))
                        {
                            if (registryKey == null)
                            {
                                continue;
                            }

                            // Every subkey is scanned and each qualifying one overwrites path, so
                            // the last qualifying subkey in enumeration order wins.
                            foreach (string sub in registryKey.GetSubKeyNames())
                            {
                                var registryKey2 = registryKey.OpenSubKey(sub);

                                try
                                {
                                    if (registryKey2 != null)
                                    {
                                        var version = (string)registryKey2.GetValue("Version");

                                        // A Version string that cannot be parsed throws
                                        // FormatException, which ends the whole search in the
                                        // outer catch and selects the fallback folder.
                                        if (version == null || new Version(version) < minVersion)
                                        {
                                            continue;
                                        }

                                        path = (string)registryKey2.GetValue("CorePath");
                                    }
                                }
                                finally
                                {
                                    // The finally block disposes the subkey even when the loop
                                    // continues past a version that is too low.
                                    registryKey2?.Dispose();
                                }
                            }

                            if (path != null)
                            {
                                break;
                            }
                        }
                    }

                    if (path == null)
                    {
                        throw new ApplicationException(
                            "ProjectWise CONNECT Edition " + minVersion + " or newer is not installed");
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e);

                    // The fallback folder sits under Program Files and is not checked for
                    // existence; the constructor's LoadFrom fails if the DLL is not there.
                    path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)
                           + "\\Bentley Shared\\ProjectWise\\NET SDK";
                }

                return path;
            }
        }
    }
}
