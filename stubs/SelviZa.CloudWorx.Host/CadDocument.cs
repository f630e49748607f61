// Stands in for the CAD host's drawing document, which the host hands to the CloudWorx plug-in: it
// holds the drawing's point-cloud project and opens, imports, saves and closes it through the
// plug-in's session and project factory; what the plug-in refuses (no licence, no point-cloud
// server) it reports on the host's command line (standard output).
namespace SelviZa.CloudWorx.Host
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    using SelviZa.CloudWorx.CoClass;
    using SelviZa.CloudWorx.Interface;
    using SelviZa.CloudWorx.UIControls;
    using SelviZa.CloudWorx.UIFramework.Interface;

    public class CadDocument : ICuDocument
    {
        private const string ProjectFilter = "CloudWorx project (*.cwp)|*.cwp";
        private ICwProject _Project;
        private string _FileName;

        public ICwProject ProjectData { get { return _Project; } }

        public CwBox3D PointRange { get { return _Project != null ? _Project.PointRange : new CwBox3D(); } }

        public bool ProjectOpened { get { return _Project != null; } }

        public bool OpenProject()
        {
            return Run("Open project", () =>
            {
                ICwProjectFactory factory = ProjectFactory();
                string fileName = AskFileName(new OpenFileDialog { Filter = ProjectFilter });
                return fileName != null && VerifyClose() && Opened(factory.LoadFromBinary(File.ReadAllBytes(fileName)), fileName);
            });
        }

        public bool SaveProject()
        {
            if (_FileName == null)
                return SaveProjectAs();
            return Run("Save project", () =>
            {
                File.WriteAllBytes(_FileName, ProjectFactory().SaveAsBinary(_Project));
                _Project.ContentsChanged = false;
                return true;
            });
        }

        public bool SaveProjectAs()
        {
            if (!ProjectOpened)
                return false;
            string fileName = AskFileName(new SaveFileDialog { Filter = ProjectFilter });
            if (fileName == null)
                return false;
            _FileName = fileName;
            return SaveProject();
        }

        public bool ImportModelSpaceView()
        {
            return Run("Import model space view", () =>
            {
                ICwProjectFactory factory = ProjectFactory();
                using (var form = new OpenModelSpaceViewForm(factory, (ICwStorageBrowserFactory)Factory(CwStorageBrowserFactory.ClassName)))
                    return form.ShowDialog() == DialogResult.OK && VerifyClose()
                        && Opened(factory.ImportModelSpaceView(form.ConnectionString, form.Txf, form.LengthScale), null);
            });
        }

        public bool ImportMultiStation()
        {
            return Run("Import MS50 data", () =>
            {
                ICwProjectFactory factory = ProjectFactory();
                string fileName = AskFileName(new OpenFileDialog());
                int importResult;
                // The host's drawing units are metres: scale 1.
                return fileName != null && VerifyClose() && Opened(factory.ImportMultiStation(fileName, 1.0, out importResult), null);
            });
        }

        public bool VerifyClose()
        {
            if (_Project == null)
                return true;
            if (_Project.ContentsChanged)
            {
                DialogResult answer = MessageBox.Show("Save the point-cloud project of the drawing?", "CAD host", MessageBoxButtons.YesNoCancel);
                if (answer == DialogResult.Cancel || (answer == DialogResult.Yes && !SaveProject()))
                    return false;
            }
            _Project.Dispose();
            Opened(null, null);
            return true;
        }

        private bool Opened(ICwProject project, string fileName)
        {
            _Project = project;
            _FileName = fileName;
            return project != null;
        }

        // The host holds no licensee key; the plug-in's factories need a licence.
        private static ICwFactory Factory(string name)
        {
            return CCwSession.GlobalCwSession.GetFactoryCreator(null).GetFactory(name);
        }

        private static ICwProjectFactory ProjectFactory()
        {
            return (ICwProjectFactory)Factory(CwProjectFactory.ClassName);
        }

        private static string AskFileName(FileDialog dialog)
        {
            using (dialog)
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
        }

        private static bool Run(string action, Func<bool> step)
        {
            try
            {
                return step();
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0}: {1} ({2})", action, ex.Message, ex.GetType().Name);
                return false;
            }
        }
    }
}
