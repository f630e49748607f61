/*
 * Shows the Win32 open and save file dialogs, owned by the application's main window, and reports
 * the user's choice. The open dialog returns the chosen path through an out parameter plus a bool;
 * the save dialog instead rewrites the caller's directory and file name in place, split into
 * folder and name.
 */
using System;
using System.Windows;
using System.IO;
using Microsoft.Win32;

using Alrinor.Sprout.ComponentModel.Contracts;

namespace Alrinor.Sprout.Windows.Components
{
    public class WpfFileWindowService : Alrinor.Sprout.ComponentModel.Contracts.IFileWindowService
    {
        #region IFileWindowService Members

        public bool OpenFileDialog( string initDirectory, string filter, out string fileName )
        {
            // Only filter is checked; a null or empty initDirectory leaves the dialog's default
            // start folder.
            if ( filter == null )
            {
                throw new ArgumentNullException( "Filter must not be null!" );
            }

            OpenFileDialog dialog = new OpenFileDialog();
            if ( !String.IsNullOrEmpty( initDirectory ) )
            {
                dialog.InitialDirectory = initDirectory;
            }

            dialog.Filter = filter;
            var result = dialog.ShowDialog( Application.Current.MainWindow );

            // ShowDialog returns a nullable bool; only an explicit true counts as confirmed, so
            // cancel or null yield false with a null fileName.
            if ( result == true )
            {
                fileName = dialog.FileName;
                return true;
            }

            fileName = null;
            return false;
        }

        public void OpenSaveAsDialog( ref string directory, ref string fileName, string fileFilter )
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = directory;
            dialog.FileName = fileName;
            dialog.Filter = fileFilter;
            bool? result = dialog.ShowDialog( Application.Current.MainWindow );

            // On cancel both ref arguments keep the values passed in. On confirm,
            // C:\Data\report.xml splits into C:\Data and report.xml.
            if ( result == true )
            {
                directory = Path.GetDirectoryName( dialog.FileName );
                fileName = Path.GetFileName( dialog.FileName );
            }
        }

        #endregion
    }
}
