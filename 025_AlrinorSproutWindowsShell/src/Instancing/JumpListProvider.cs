/*
 * Rebuilds the WPF application's Windows jump list from the active session. It adds three fixed
 * tasks, each carrying a --context: token, followed by up to eight registered projects, which
 * launch with the lastProject context plus their id. UpdateJumpList reuses the jump list attached
 * to the current application or creates one, replaces all its items and assigns it back.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Shell;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Shell.Properties;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;

namespace Alrinor.Sprout.Windows.Shell.Instancing
{
	internal class JumpListProvider
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		public const string LastProjectToken = "lastProject";

		public const string NewProjectToken = "newProject";

		public const string ProjectManagmentToken = "projectManagment";

		private static readonly Lazy<JumpListProvider> instance = new Lazy<JumpListProvider>(() => new JumpListProvider());

		public static JumpListProvider Instance => instance.Value;

		public void UpdateJumpList()
		{
			try
			{
				// Windows versions below NT 6.1 have no jump lists, so on older systems the method
				// returns without touching anything.
				if (Environment.OSVersion.Version < new Version(6, 1))
				{
					return;
				}
				Session activeSession = SessionManager.Instance.ActiveSession;
				if (activeSession == null)
				{
					return;
				}
				JumpList jumpList = JumpList.GetJumpList(System.Windows.Application.Current) ?? new JumpList();
				// Clearing first makes each call replace the whole list instead of appending
				// duplicate tasks.
				jumpList.JumpItems.Clear();
				jumpList.JumpItems.Add(new JumpTask
				{
					Title = Resources.JumpListProvider_New_Project,
					Arguments = GetContextArguments(NewProjectToken)
				});
				jumpList.JumpItems.Add(new JumpTask
				{
					Title = Resources.JumpListProvide_Project_Managment,
					Arguments = GetContextArguments(ProjectManagmentToken)
				});
				jumpList.JumpItems.Add(new JumpTask
				{
					Title = Resources.JumpListProvider_Last_Project,
					Arguments = GetContextArguments(LastProjectToken)
				});
				// Projects are sorted newest first by last-modified time and capped at eight; any
				// project whose date can't be read counts as DateTime.MinValue and sorts last.
				foreach (ProjectInventoryReference item in activeSession.ProjectManager.GetProjects().OrderByDescending(GetLastModified).Take(8))
				{
					string text = item.Project.ProjectMetadata.Name;
					string text2 = GetProjectArguments(item.Project.Id());
					jumpList.JumpItems.Add(new JumpTask
					{
						CustomCategory = Resources.JumpListProvider_Registered_Projects,
						Title = text,
						Arguments = text2
					});
				}
				JumpList.SetJumpList(System.Windows.Application.Current, jumpList);
			}
			catch (Exception exception)
			{
				// Any failure is logged and swallowed, so the caller never sees an exception.
				Logger.Error(exception, "Could not change jump list");
			}
		}

		private static string GetContextArguments(string token)
		{
			return "--context:" + token;
		}

		private static string GetProjectArguments(object projectId)
		{
			// For id 42 this yields --context:lastProject --id:{42, with the id formatted using
			// the invariant culture.
			return string.Format(CultureInfo.InvariantCulture, "--context:{0} {1}{2}{3}", "lastProject", "--id:", "{", projectId);
		}

		private DateTime GetLastModified(ProjectInventoryReference reference)
		{
			try
			{
				return reference.Project.ProjectMetadata.LastModified;
			}
			catch
			{
			}
			return DateTime.MinValue;
		}
	}
}
