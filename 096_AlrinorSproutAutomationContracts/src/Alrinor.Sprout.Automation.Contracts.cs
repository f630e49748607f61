using System;

namespace Alrinor.Sprout.Automation.Contracts {
    /// <summary>
    /// Attribute definition for test classes.
    /// </summary>
	[Serializable]
    [AttributeUsage(AttributeTargets.Class)]
    public class AutomationTestClassAttribute : Attribute {
        public AutomationTestClassAttribute() : base() {
        }
    }

    /// <summary>
    /// Attribute definition for test methods.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AutomationTestMethodAttribute : Attribute {
        /// <summary>
        /// Arguments are stored in the opposite order from the parameter list; only TestcaseName
        /// can be reassigned later.
        /// </summary>
        public AutomationTestMethodAttribute(string testcaseName, string description) {
            this.Description = description;
            this.TestcaseName = testcaseName;
        }

        public string Description { get; }

        public string TestcaseName { get; set; }
    }

    /// <summary>
    /// No AttributeUsage is given, so the default applies: any target, one use per target,
    /// inherited.
    /// </summary>
    public class NotifyToAttribute : Attribute {
        public NotifyToAttribute(string email) {
            this.Email = email;
        }

        public string Email { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ParentTestAttribute : Attribute {
        public ParentTestAttribute(string parentTestClass, string parentTestMethod) {
            this.ParentTestClass = parentTestClass;
            this.ParentTestMethod = parentTestMethod;
        }
        /// <summary>
        /// Overload that also records whether the child test needs a newly started application; the
        /// two-argument form leaves it false.
        /// </summary>
        public ParentTestAttribute(string parentTestClass, string parentTestMethod, bool freshApplicationNeeded) {
            this.ParentTestClass = parentTestClass;
            this.ParentTestMethod = parentTestMethod;
            this.FreshApplicationNeeded = freshApplicationNeeded;
        }

        /// <summary>
        /// Set only through the constructor, so it is fixed per attribute use.
        /// </summary>
        public bool FreshApplicationNeeded { get; }

        public string ParentTestClass { get; }

        public string ParentTestMethod { get; }
    }

    /// <summary>
    /// Marked Serializable so project records can cross the process boundary to the host.
    /// </summary>
    [Serializable]
    public class InfinityProject {
        public string Id { get; set; }

        public string Location { get; set; }

        public string Name { get; set; }
    }

    // The communication interface between the host process (started by the
    // Ranorex integration "API") and the containing automation client
    // instance (located on the SprOUT server machine).
    /// <summary>
    /// defines the entry point of SprOUT Automation Runner and SprOUT Automation Host application
    /// </summary>
    public interface IAutomationClient {
        bool IsRunning { get; }
        void OnStartup(string argument);
        void Start();
        void Stop();
    }

    public static class ProcessResultCodes {
        /// <summary>
        /// Distinct exit codes for the host process; positive values report completion or a stop,
        /// negative values ask for a restart.
        /// </summary>
        public const int AllTestDone = 5;
        public const int StopPressed = 6;
        public const int TestDone = 4;
        /// <summary>
        /// Both restart codes are negative, so a caller that only tests the sign cannot tell a
        /// failed test from a plain restart request.
        /// </summary>
        public const int TestFailedNeedRestart = -2;
        public const int TestNeedRestart = -3;
    }

    /// <summary>
    /// specifies the arguments to be passed when running SprOUT Automation Runner
    /// </summary>
    public static class RunnerArguments {
        /// <summary>
        /// Passed as the runner argument to select every test instead of a single named one.
        /// </summary>
        public const string AllTests = "all";
    }

    /// <summary>
    /// specifies the names used during communication between ranorex and sprout
    /// </summary>
    public static class RemotingNames {
        /// <summary>
        /// The client and server channel names must match on both processes, or the remote object
        /// cannot be reached.
        /// </summary>
        public const string IpcClientChannelName = "Ranorex";
        public const string IpcServerChannelName = "Sprout.RanorexGateway";
        /// <summary>
        /// Remote object URI under which the host application is published on the server channel.
        /// </summary>
        public const string ObjectUri = "AutomationHostApplication";
    }

    // The communication interface between the containing automation client
    // instance and the host process.
    /// <summary>
    /// serves as a communication interface between the automation host application process started by ranorex by the Infinity View 
    /// and the process of App that contains the automation client instance
    /// </summary>
    public interface IAutomationHostApplication {
        bool IsBackstageOpen { get; }
        IProjectManager ProjectManager { get; }
        Alrinor.Sprout.Dom.Cache.IQueryCache QueryCache { get; }
        void BackupProject(string projectName, string nextTestName);
        void Clear();
        /// <summary>
        /// Window handles are passed as int so the call can be made across processes.
        /// </summary>
        void ClickCurrentRowButton(int windowHandle, string inspectorTabAutomationId, int index);
        void ClickImageStation(int windowHandle, string imageGroupViewerAutomationId, int stationViewerIndex, int x, int y);
        void Exit(int exitCode);
        System.Windows.Rect GetScreenRect(int windowHandle, string featureId);
        void GoToStartPoint();
        void OpenPane(string paneKey);
        void ScrollImageStation(int windowHandle, string imageGroupViewerAutomationId, int stationViewerIndex, double x, double y, double factor);
        void SelectRowByName(int windowHandle, string gridAutomationId, string nameToSelect, bool useContains);
        void SetCurrentCellComboBoxIndex(int windowHandle, string gridAutomationId, int indexToSet);
        void SetDepedencyProperty(int windowHandle, string automationId, string dependencyPropertyOwner, string dependencyPropertName, object value);
        void SetObjectInspectorToRoot();
        void WaitForIdle();
    }

    public interface IProjectManager {
        void DeleteProject(InfinityProject project);
        InfinityProject GetActiveProject();
        /// <summary>
        /// Returns an array so the result can be serialized to the caller.
        /// </summary>
        InfinityProject[] GetProjects();
    }
}
