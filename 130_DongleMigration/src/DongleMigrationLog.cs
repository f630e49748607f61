/*
 * Appends timestamped lines to a log file kept in a "CLM" folder under the common application-data
 * folder and a company folder. One static writer is shared by all calls and opened on first use by
 * EnsureWriter.
 */
using System;
using System.IO;
using System.Globalization;
internal class DongleMigrationLog
{
	public static void WriteLogLine(string message)
	{
		DongleMigrationLog.EnsureWriter();
		char[] array = new char[1]
		{
			'\r'
		};
		message = message.TrimEnd(array);
		array = new char[1]
		{
			'\n'
		};
		message = message.TrimEnd(array);
		// Each entry is "timestamp, message" and is flushed at once.
		DongleMigrationLog.writer.WriteLine(DongleMigrationLog.GetTimestamp() + ", " + message);
		DongleMigrationLog.writer.Flush();
	}

	private DongleMigrationLog()
	{
	}

	private static void EnsureWriter()
	{
		string text = null;
		if (DongleMigrationLog.writer == null)
		{
			using (CLM.CustomizationManager.ClmCustomerDetect clmCustomerDetect = new CLM.CustomizationManager.ClmCustomerDetect())
			{
				text = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + clmCustomerDetect.GetCompanyFolder() + "\\CLM";
				if (!Directory.Exists(text))
				{
					Directory.CreateDirectory(text);
				}
				// The true argument appends, so earlier entries survive restarts.
				DongleMigrationLog.writer = new StreamWriter(text + "\\DongleMigration_Log.txt", true);
			}
		}
	}

	private static string GetTimestamp()
	{
		// Uses local time as day.month.year hours:minutes:seconds.milliseconds, formatted with the
		// invariant culture.
		string s = string.Format(CultureInfo.InvariantCulture, "{0:dd}.{0:MM}.{0:yyyy} {0:HH}:{0:mm}:{0:ss}.{0:fff}", new object[]
		{
			DateTime.Now
		});
		return s;
	}

	private static StreamWriter writer = null;
}
