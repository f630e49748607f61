/*
 * Creates, checks and removes Windows shell shortcut files through ShellLink, including their
 * AppUserModelID and toast activator CLSID. InstallShortcut writes a link with the given
 * properties. CheckShortcut reopens an existing file and compares its properties with the same set
 * of expected values. DeleteShortcut removes the file only when that check passes. Writing and
 * comparing both use ConvertToWindowStyle, so a window state maps to the same SW value on both
 * sides, and mismatches are logged at debug level rather than thrown.
 */
using System;
using System.IO;
using NLog;

namespace Alrinor.Sprout.Windows.Notifications
{
    internal sealed class Shortcut
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns false at the first property that differs, logging the stored and expected
        /// values. Non-strict mode checks only target, arguments, app id and activator; strict mode
        /// also checks description, working folder, window style and icon path. A null or empty
        /// expected value matches only a null or empty stored value, so passing null does not skip
        /// a check: appId null against a stored "X" fails.
        /// </summary>
        public bool CheckShortcut(bool strict, string shortcutPath, string targetPath, string arguments, string comment, string workingFolder, ShortcutWindowState windowState, string iconPath, string appId, Guid activatorId)
        {
            if (!File.Exists(shortcutPath))
            {
                Logger.Debug("Shortcut file '{0}' does not exist. Shortcut is not valid", shortcutPath);
                return false;
            }

            // The using block disposes the link on every early return as well as on success.
            using (var shellLink = new ShellLink(shortcutPath))
            {
                // Paths compare case-insensitively, while arguments, app id and description must
                // match exactly.
                if (!StringExtension.IsNullOrEmptyOrEquals(shellLink.TargetPath, targetPath, StringComparison.OrdinalIgnoreCase))
                {
                    Logger.Debug("Target path of shortcutfile is '{0}' - expected '{1}'", shellLink.TargetPath, targetPath);
                    return false;
                }

                if (!StringExtension.IsNullOrEmptyOrEquals(shellLink.Arguments, arguments, StringComparison.Ordinal))
                {
                    Logger.Debug("Arguments of shortcutfile is '{0}' - expected '{1}'", shellLink.Arguments, arguments);
                    return false;

                }
                if (!StringExtension.IsNullOrEmptyOrEquals(shellLink.AppUserModelID, appId, StringComparison.Ordinal))
                {
                    Logger.Debug("ApplicationId of shortcutfile is '{0}' - expected '{1}'", shellLink.AppUserModelID, appId);

                    return false;

                }
                // Guid.Empty means no activator is expected, so the stored CLSID is not checked at
                // all in that case.
                if (activatorId != Guid.Empty && shellLink.AppUserModelToastActivatorCLSID != activatorId)
                {
                    Logger.Debug("ActivatorId of shortcutfile is '{0}' - expected '{1}'", shellLink.AppUserModelToastActivatorCLSID, activatorId);
                    return false;
                }

                if (strict)
                {
                    if (!StringExtension.IsNullOrEmptyOrEquals(shellLink.Description, comment, StringComparison.Ordinal))
                    {
                        Logger.Debug("Comment of shortcutfile is '{0}' - expected '{1}'", shellLink.Description, comment);
                        return false;

                    }
                    if (!StringExtension.IsNullOrEmptyOrEquals(shellLink.WorkingDirectory, workingFolder, StringComparison.OrdinalIgnoreCase))
                    {
                        Logger.Debug("Workingfolder of shortcutfile is '{0}' - expected '{1}'", shellLink.WorkingDirectory, workingFolder);
                        return false;
                    }
                    // Compared against the converted SW value, so a stored style other than the
                    // one ConvertToWindowStyle returns fails even if it shows the window the same
                    // way.
                    if (shellLink.WindowStyle != ConvertToWindowStyle(windowState))
                    {
                        Logger.Debug("WindowState shortcutfile is '{0}' - expected '{1}'", shellLink.WindowStyle, ConvertToWindowStyle(windowState));
                        return false;
                    }
                    if (!StringExtension.IsNullOrEmptyOrEquals(shellLink.IconPath, iconPath, StringComparison.OrdinalIgnoreCase))
                    {
                        Logger.Debug("Iconpath of shortcutfile is '{0}' - expected '{1}'", shellLink.IconPath, iconPath);
                        return false;
                    }

                }
                return true;
            }
        }

        /// <summary>
        /// Only a file that passes CheckShortcut with the same values is deleted; a missing or
        /// mismatching file is left in place without an error.
        /// </summary>
        public void DeleteShortcut(bool strict, string shortcutPath, string targetPath, string arguments, string comment, string workingFolder, ShortcutWindowState windowState, string iconPath, string appId, Guid activatorId)
        {
            if (CheckShortcut(strict, shortcutPath, targetPath, arguments, comment, workingFolder, windowState, iconPath, appId, activatorId))
            {
                File.Delete(shortcutPath);
                Logger.Debug("Shortcut '{0}' deleted", shortcutPath);
            }
        }

        /// <summary>
        /// Only shortcutPath is validated, and an empty or whitespace path also raises
        /// ArgumentNullException; all other values are written as given.
        /// </summary>
        public void InstallShortcut(string shortcutPath, string targetPath, string arguments, string comment, string workingFolder, ShortcutWindowState windowState, string iconPath, string appId, Guid activatorId)
        {
            // Test string paramters
            if (String.IsNullOrWhiteSpace(shortcutPath))
            {
                throw new ArgumentNullException("shortcutPath");
            }

            ShellLink link = null;
            try
            {
                // IconIndex 0 selects the first icon in IconPath.
                link = new ShellLink
                {
                    TargetPath = targetPath,
                    Arguments = arguments,
                    Description = comment,
                    WorkingDirectory = workingFolder,
                    WindowStyle = ConvertToWindowStyle(windowState),
                    IconPath = iconPath,
                    IconIndex = 0,
                    AppUserModelID = appId
                };

                // The CLSID is set only for a non-empty activatorId, which matches CheckShortcut
                // skipping that comparison for Guid.Empty.
                if (activatorId != Guid.Empty)
                {
                    link.AppUserModelToastActivatorCLSID = activatorId;
                }

                link.Save(shortcutPath);
                // Index 0 is appId and index 1 is activatorId; this is logged after a successful
                // save, also when activatorId is empty.
                Logger.Info(String.Format("Register ActivatorId '{1}' for application {0}", appId, activatorId));
            }
            finally
            {
                // The null check covers an exception thrown by the constructor or initializer,
                // when link was never assigned; otherwise the link is disposed even if Save
                // throws.
                if (link != null)
                {
                    link.Dispose();
                }
            }
        }

        /// <summary>
        /// Maximized maps to SW_SHOWMAXIMIZED, Minimized to SW_SHOWMINNOACTIVE (minimized without
        /// taking focus), and any other value to SW_SHOWNORMAL.
        /// </summary>
        private static ShellLink.SW ConvertToWindowStyle(ShortcutWindowState windowState)
        {
            if (windowState == ShortcutWindowState.Maximized)
            {
                return ShellLink.SW.SW_SHOWMAXIMIZED;
            }

            if (windowState == ShortcutWindowState.Minimized)
            {
                return ShellLink.SW.SW_SHOWMINNOACTIVE;
            }

            return ShellLink.SW.SW_SHOWNORMAL;
        }
    }
}
