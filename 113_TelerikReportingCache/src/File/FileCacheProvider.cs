/*
 * Creates a file cache in a per-session subdirectory of a base path. A missing base path becomes
 * the system temp folder, and a relative one is resolved against the web application when an HTTP
 * context exists, or against the entry assembly's folder otherwise. A missing session key becomes
 * a new GUID.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Web;

using Telerik.Reporting.Cache.Interfaces;

namespace Telerik.Reporting.Cache.File
{
	class FileCacheProvider : ICacheProvider
	{
		public ICache CreateCache(IDictionary parameters)
		{
			string basePath = string.Empty;
            if (parameters.Contains("basePath")) 
            {
                basePath = (string)parameters["basePath"];
            }
			if (string.IsNullOrEmpty(basePath))
			{
				basePath = Path.GetTempPath();
			}
			if (!Path.IsPathRooted(basePath))
			{
				HttpContext current = HttpContext.Current;
				if (current != null)
				{
					// MapPath resolves against the current request's application, so this branch
					// applies only during a web request.
					basePath = current.Server.MapPath(basePath);
				}
				else
				{
                    Assembly entryAssembly = Assembly.GetEntryAssembly();
                    string codeBase = entryAssembly.CodeBase;
					string applicationDirectory = Path.GetDirectoryName(new Uri(codeBase).LocalPath);
					basePath = Path.Combine(applicationDirectory, basePath);
				}
			}

			string sessionKey = string.Empty;
            if (parameters.Contains("sessionKey")) 
            {
                sessionKey = (string)parameters["sessionKey"];
            }
			if (string.IsNullOrEmpty(sessionKey))
			{
				sessionKey = Guid.NewGuid().ToString("N");
			}

            // For example, base "C:\temp\" and key "abc" give the directory "C:\temp\abc".
            string directory = Path.Combine(basePath, sessionKey);
			return new FileCache(directory);
		}
	}
}
