/*
 * Points the log file path in a JSON settings file at a "logs" folder under a given directory. The
 * file is loaded, the string token nlog.targets.logfile.fileName is located, and the file is
 * written back. Each failed check, such as a missing file, missing token or non-string token, logs
 * an error and returns without changing the file. Load and write exceptions are caught and logged
 * as well.
 */
using System;
using System.IO;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Alrinor.Setup.Infinity.Postprocess.Logging;


namespace Alrinor.Setup.Infinity.Postprocess.Stages
{
	internal class UpdateAppsettingsJson
	{
		public static void UpdateInfinityLocalAppdata(string appSettingsJsonPath, string infinityLocalAppData)
		{
			Log.Info("Updating Infinity Local Application Data in appsettings json file '" + appSettingsJsonPath + "'");

			if (!File.Exists(appSettingsJsonPath))
			{ 	Log.Error("Trying to write settings to file '" + appSettingsJsonPath + "' but file doesn't exist.");
				return;
			}

			if (string.IsNullOrEmpty(infinityLocalAppData))
			{
				Log.Error("CustomActionData doesn't have key for 'Infinity.LocalApplicationData'");
				return;
			}

			// Example: "C:\Data\" becomes "C:\Data", so Path.Combine produces "C:\Data\logs".
			infinityLocalAppData = infinityLocalAppData.TrimEnd('\\', '/');
      
			// open json file as jobject
			var jObject = LoadJObject(appSettingsJsonPath);
			// LoadJObject has already logged why loading failed.
			if (jObject == null) {
				return;
			}
      
			// nlog should be the root of appsetting.json, if not, we probably didn't load the file correctly.
			if (jObject["nlog"] == null)
			{
				Log.Error("Could not find appSettings section in '" + appSettingsJsonPath + "' file");
				return;
			}
			
			var fileNamePath = "nlog.targets.logfile.fileName";
			var fileNameToken = jObject.SelectToken(fileNamePath);

			if (fileNameToken == null) {
				Log.Error("Couldn't update path to logfile. Token " + fileNamePath + " not found in " + appSettingsJsonPath);
				return;
			}
			
			// Only a string value is replaced, so an object or array at this path is left
			// untouched.
			if (fileNameToken.Type != JTokenType.String)
			{
				Log.Error($"Couldn't update path to logfile. Token {fileNamePath} is not string, but {fileNameToken.Type}");
				return;
			}
      
			try
			{
				// Example: for "C:\Data", this yields
				// "C:\Data\logs\infinity-${cached:...}-${processid}.log", with the ${...} parts
				// stored as literal text.
				var logDirectoryPath = Path.Combine(infinityLocalAppData, "logs") + "\\infinity-${cached:cached=true:inner=${date:format=yyyyMMddHHmmss}}-${processid}.log";
				Log.Info($"Writing logpath '{logDirectoryPath}' to appsettings json file '{appSettingsJsonPath}'");
				fileNameToken.Replace(logDirectoryPath);

				// The whole file is rewritten with indentation, and comments that were ignored on
				// load are not written back.
				File.WriteAllText(appSettingsJsonPath, jObject.ToString(Formatting.Indented));
			}
			catch (Exception e)
			{
				Log.Error($"Couldn't update logging path because of exception: {e}");
			}
		}

		private static JObject LoadJObject(string path)
		{
			try
			{
				string json = null;
				if (!File.Exists(path)) {
					Log.Error("Cannot load json file. '" + path + "' doesn't exist");
					return null;
				}
				
				using (StreamReader streamReader = new StreamReader(path))
				{
					json = streamReader.ReadToEnd();
				}
				
				
				// JSON comments are accepted on read instead of causing a parse error.
				return JObject.Load(new JsonTextReader(new StringReader(json)) , new JsonLoadSettings() { CommentHandling = CommentHandling.Ignore});
			}
			catch (Exception e)
			{
				Log.Error($"Couldn't load json file '{path}. Exception: {e}");
				return null;
			}
		}
	}
}
