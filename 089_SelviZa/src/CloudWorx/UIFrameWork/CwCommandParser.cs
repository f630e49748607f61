/*
 * Turns command lines into calls on the application: a line is trimmed, split on spaces and tabs,
 * its first word is looked up among registered entries, and the matching handler is called with
 * all the words. Lookup checks externally registered entries before the built-in ones, so an
 * external entry with the same name wins. Leading '-' and '_' prefixes set static flags for
 * scripting and for matching against the invariant name. Outcomes come back as a
 * CommandParseResult, with errors logged, shown in a message box and echoed to the console.
 * Several handlers also rearrange the viewport layout by splitting and removing nested split
 * containers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using SelviZa.CloudWorx.UIFramework.Interface;
using static SelviZa.CloudWorx.UIFramework.Interface.Delegates;
using SelviZa.CloudWorx.UIFramework.Tools;
using SelviZa.LinearAlgebra;
using Point = System.Drawing.Point;
using Cursor = System.Windows.Forms.Cursor;
using Control = System.Windows.Forms.Control;

namespace SelviZa.CloudWorx.UIFramework
{
    //-----------------------------------------------------------------------------
    public class CwCommandParser : ICuCommandParser
    {

        // ReSharper disable ConvertClosureToMethodGroup
        
private static readonly List<CommandEntry> _Commands = new List<CommandEntry>(16);
        /// <summary>
        /// External entries come from RegisterCommand, and built-ins go to _Commands. Both lists
        /// are static, so they are shared by every parser instance, and this one is searched first.
        /// </summary>
        private static readonly List<CommandEntry> _ExternalCommands = new List<CommandEntry>(64);
        
        /// <summary>
        /// Held as the concrete application type because MainFrame, which serves as both main form
        /// and console, is read from it.
        /// </summary>
        private readonly CwApplication _TheApplication;
        //-------------------------------------------------------------------------
        private static readonly CommandEntry _NullCommand = new CommandEntry(null, "", OnNotImplemented);
        /// <summary>
        /// Set by MapCommand on every lookup: true when the command word began with one or more '-'
        /// characters.
        /// </summary>
        private static bool _IsScripting;
        /// <summary>
        /// Set by MapCommand: true when '_' characters followed any '-' prefix, which makes the
        /// lookup compare against the invariant name instead of the display name.
        /// </summary>
        private static bool _IsInvariant;
        /// <summary>
        /// Created lazily by Logger on first access and reused for all later log calls.
        /// </summary>
        private static ILog _Log;
        //-------------------------------------------------------------------------
        private struct CommandEntry
        {
            // ReSharper disable FieldCanBeMadeReadOnly.Local
            // ReSharper disable MemberCanBePrivate.Local
            // ReSharper disable NotAccessedField.Local
            public readonly string icommand;
            public readonly string command;
            /// <summary>
            /// Handler called with the split command words; its return value becomes the command's
            /// result.
            /// </summary>
            public readonly CommandExecutor functor;
            /// <summary>
            /// With icmd null, icommand falls back to cmd, which every built-in entry relies on, so
            /// the same word matches whether or not the '_' prefix is typed.
            /// </summary>
            public CommandEntry(string icmd, string cmd, CommandExecutor func)
            {
                icommand = icmd ?? cmd;
                command = cmd;
                functor = func;
            }
        }
        //-------------------------------------------------------------------------
        public void RegisterCommand(string icommand, string command, CommandExecutor func)
        {
            // No duplicate check is made; MapCommand returns the first match, so an earlier entry
            // with the same name shadows later ones and any built-in.
            _ExternalCommands.Add(new CommandEntry(icommand, command, func));
        }
        
        /// <summary>
        /// Runs the command at once through SendCommand; nothing is queued, and the result is
        /// discarded.
        /// </summary>
        public void PostCommand (string command)
        {
            SendCommand(command);
        }

        public MainForm CwMainForm
        {
            get { return _TheApplication.MainFrame; }
        }

        public ICuApplication Application
        {
            get { return _TheApplication;}
        }

        public ICuDocument Document
        {
            get { return Application.Document;}
        }

        private ICuController Controller
        {
            get { return Application.Controller; }
        }

        public ICuRenderingModel ActiveModel
        {
            get { return Application.ActiveModel; }
        }

        public ICuRenderingViewport ActiveViewport
        {
            get { return ActiveModel.ActiveViewport; }
        }

        /// <summary>
        /// Casts the active viewport to CwRenderingViewport and takes its control with 'as', giving
        /// null if that control does not implement IRenderingControl.
        /// </summary>
        public IRenderingControl ActiveRenderingControl
        {
            get { return ((CwRenderingViewport)ActiveViewport).RenderingControl as IRenderingControl; }
        }
        
        //-------------------------------------------------------------------------
        public CwCommandParser(ICuApplication theApp)
        {
            // Must be set before the registrations below, because RegisterCmd reaches the main
            // form through _TheApplication.MainFrame.
            _TheApplication = (CwApplication)theApp;
// ReSharper disable RedundantDelegateCreation
            RegisterCmd(new CommandEntry(null, "cwimport", new CommandExecutor(OnImportModelSpaceView)));
            RegisterCmd(new CommandEntry(null, "cwimportms50", new CommandExecutor(OnImportMultiStation)));
            RegisterCmd(new CommandEntry(null, "cwopen", new CommandExecutor(OnOpenProject)));
 	RegisterCmd(new CommandEntry(null, "cwclose", new CommandExecutor(OnCloseModelSpaceView)));
            RegisterCmd(new CommandEntry(null, "cwsave", new CommandExecutor(OnSaveProject)));
            RegisterCmd(new CommandEntry(null, "cwsaveas", new CommandExecutor(OnSaveAsProject)));
            RegisterCmd(new CommandEntry(null, "cwexit", new CommandExecutor(OnExitApplication)));			
            RegisterCmd(new CommandEntry(null, "cwviewmode", new CommandExecutor(OnViewMode)));
            RegisterCmd(new CommandEntry(null, "cwviewtarget", new CommandExecutor(OnViewRetarget)));
            RegisterCmd(new CommandEntry(null, "cwviewpick", new CommandExecutor(OnViewPick)));
            RegisterCmd(new CommandEntry(null, "cwproject", new CommandExecutor(OnViewProject)));
            RegisterCmd(new CommandEntry(null, "cwwindow", new CommandExecutor(OnDynamicWindow)));
            RegisterCmd(new CommandEntry(null, "cwabout", new CommandExecutor(OnAbout)));
            RegisterCmd(new CommandEntry(null, "cwhelp", new CommandExecutor(OnHelp)));
            RegisterCmd(new CommandEntry(null, "cwtest", new CommandExecutor(OnCwTest)));
        }

        /// <summary>
        /// Adds a built-in entry and offers its name to the main form's auto-completion, leaving
        /// the test command out of that list.
        /// </summary>
        void RegisterCmd(CommandEntry entry)
        {
            _Commands.Add(entry);
            if(entry.command != "cwtest")
                CwMainForm.AddAutoCompleteCmd(entry.command);
        }

        //-------------------------------------------------------------------------
        public bool IsScripting
        {
            // Describes only the most recent command, since MapCommand resets the flag at the
            // start of each lookup.
            get { return _IsScripting; }
        }

        //-------------------------------------------------------------------------
        static bool MapCommand(string cmdString, out CommandEntry rCommandEntry)
        {
            // Both flags are static and reset on every call, so they hold only for the command
            // being mapped.
            _IsScripting = false;
            string cmdInner = cmdString;
 	// All leading '-' characters are stripped before any '_' ones, so '-_cwsave' sets both flags
 	// and matches, while '_-cwsave' leaves '-cwsave', which matches nothing.
 	while (cmdInner.Length > 0 && cmdInner[0] == '-') 
            {
                cmdInner = cmdInner.Remove(0, 1);
                _IsScripting = true;
            }

            _IsInvariant = false;
            while (cmdInner.Length > 0 && cmdInner[0] == '_') 
            {
                cmdInner = cmdInner.Remove(0, 1);
                _IsInvariant = true;
            }
            
            // Matching is case-insensitive; with the '_' flag it compares against icommand,
            // otherwise against the display name.
            foreach (CommandEntry entry in _ExternalCommands)
            {
                if (_IsInvariant && (string.Compare(cmdInner, entry.icommand, true) == 0))
                {
                    rCommandEntry = entry;
                    return true;
                }
                else if (!_IsInvariant && (string.Compare(cmdInner, entry.command, true) == 0))
                {
                    rCommandEntry = entry;
                    return true;
                }
            }
            
            // Built-ins are searched only when no external entry matched.
            foreach (CommandEntry entry in _Commands)
            {
                if (_IsInvariant && (string.Compare(cmdInner, entry.icommand, true) == 0))
                {
                    rCommandEntry = entry;
                    return true;
                }
                else if (!_IsInvariant && (string.Compare(cmdInner, entry.command, true) == 0))
                {
                    rCommandEntry = entry;
                    return true;
                }
            }
            // On failure the out entry is the not-implemented placeholder, but ParseCommandInner
            // returns InvalidCommand without calling it.
            rCommandEntry = _NullCommand;
            return false;
        }

        /// <summary>
        /// Returns the handler's result on success, otherwise the boxed CommandParseResult, so
        /// callers get either a non-success enum value or whatever the handler returned, null
        /// included.
        /// </summary>
        public object SendCommand(string commandString)
        {
            string outMessage;
            object outResult;
            CommandParseResult result = ParseCommand(commandString, out outMessage, out outResult);
            return result == CommandParseResult.Success ? outResult : (object) result;
        }
        
        //-------------------------------------------------------------------------
        public CommandParseResult ParseCommand(string commandString, out string outMessage, out object outResult)
        {
            // Console echo happens here: the message only when non-empty and the result only when
            // non-null, so a successful handler returning null prints nothing.
            CommandParseResult result = ParseCommandInner(commandString, out outMessage, out outResult);
            if (!string.IsNullOrEmpty (outMessage))
                CuConsole.Print(outMessage, true);

            if (outResult != null)
                CuConsole.Print("Command returned: " + outResult, true);
            return result;
        }
        
        /// <summary>
        /// Only spaces and tabs separate words, and only leading ones are trimmed. For example,
        /// 'cwwindow v ' splits into 'cwwindow', 'v' and an empty word, and 'cwwindow  v' gives an
        /// empty second word, so nothing happens.
        /// </summary>
        private CommandParseResult ParseCommandInner(string commandString, out string outMesage, out object outResult)
        {
            char[] sep = {' ', '\t'};
            outResult = null;
            outMesage = "";
            // While the console waits for input the command is refused with Busy, and nothing is
            // printed, logged or shown.
            if (CuConsole.IsWaitingForInput)
            {
                return CommandParseResult.Busy;
            }

            string trimmedCmd = commandString.TrimStart(sep);
            // parse command string to command + args
            if (trimmedCmd.Length == 0)
            {
                // A blank or whitespace-only line ends here; LogError also shows a message box,
                // and ParseCommand then prints the same text to the console.
                outMesage = "Null Command.";
                LogError(outMesage);
                return CommandParseResult.NullCommand;
            }
            string[] cmdArgs = trimmedCmd.Split(sep);
// ReSharper disable RedundantCast
            string cmdString = (string) cmdArgs[0];
            CommandEntry entry;
            // The '-' and '_' prefixes are stripped inside MapCommand, not here, so cmdString
            // keeps them for the error text.
            if (!MapCommand(cmdString, out entry))
            {
                outMesage = $"Invalid command [{cmdString}]";
                LogError(outMesage);
                return CommandParseResult.InvalidCommand;
            }
            try
            {
                LogMessage("+Command: [{0}]", trimmedCmd);
                // force the command to be invariant string (English)
                cmdArgs[0] = entry.icommand;
                // Handlers therefore get args[0] without any prefix, whatever was typed; the
                // remaining words are passed unchanged.
                outResult = entry.functor(cmdArgs);
                LogMessage("-Command: [{0}]", trimmedCmd);
            }
            catch (Exception e)
            {
                // Any exception from a handler becomes an Exception result carrying its message,
                // and the closing '-Command' log line is skipped in that case.
                outMesage = $"Exception during command [{trimmedCmd}], content:\n{e.Message}";
                LogError(outMesage);
                return CommandParseResult.Exception;
            }

            return CommandParseResult.Success;
        }
        
        //-------------------------------------------------------------------------
        public static ILog Logger
        {
            get
            {
                if (_Log == null)
                    _Log = new CategoryLogger("CmdParser");
                return _Log;
            }
        }

        public ICuConsole CuConsole
        {
            // The main form itself serves as the console, so IsWaitingForInput and Print both go
            // to it.
            get { return _TheApplication.MainFrame; }
        }

        public static void LogMessage(string message, params object[] args)
        {
            Logger.InfoFormat(message, args);
        }

    /// <summary>
    /// Besides logging, this blocks on a modal message box, so every null, unknown or failing
    /// command interrupts the user, scripted ones included.
    /// </summary>
    public static void LogError(string message)
        {
            Logger.ErrorFormat("[{0}]", message);
            MessageBox.Show(message);
        }
        //-------------------------------------------------------------------------
        private static object OnNotImplemented(params string[] args)
        {
            // args[0] is the command name, because ParseCommandInner puts the invariant name there
            // before calling any handler.
            LogMessage("Not implemented: [{0}]", args[0]);
            return null;
        }
        private object OnOpenProject(params string[] args)
        {
            ActiveModel.OpenProject();
            return null;
        }

        private object OnSaveProject(params string[] args)
        {
            // Unlike most handlers this returns the document's result, which ParseCommand prints
            // when it is not null.
            return Document.SaveProject();;
        }

        private object OnSaveAsProject(params string[] args)
        {
            return Document.SaveProjectAs();
        }
 
        private object OnImportModelSpaceView(params string[] args)
        {
            ActiveModel.ImportModelSpaceView();
            return null;
        }
        
        private object OnImportMultiStation(params string[] args)
        {
            ActiveModel.ImportMultiStation();
            return null;
        }

        private object OnCloseModelSpaceView(params string[] args)
        {
            ActiveModel.CloseModelSpaceView();
            return null;
        }
        
        /// <summary>
        /// Removes the active control's pane. The sibling left in the same split container moves up
        /// into the parent's panel where that split container sat, the viewport is dropped from the
        /// model, and the first remaining leaf becomes active.
        /// </summary>
        private void RemoveCurrentViewport()
        {
            IRenderingControlContainer container = ActiveRenderingControl.RenderingControlContainer;
            
            // Does nothing when the active control has no container or sits in the root container,
            // which has no parent, so a control in the root is never removed.
            if(container == null || container.ParentContainer == null) return;
            
            //remove current control from parent container
            int index = container.RemoveControls((UserControl)ActiveRenderingControl);
            //remove container
            int index2 = container.ParentContainer.RemoveControls(container.InnerSplitterControl);
            
            // Process an orphan control
            Control control = container.GetControl(index==1?2:1);
            // The sibling is in the other panel (1 gives 2, 2 gives 1). If it is a split
            // container, its wrapping container object is re-added, so AddControl also points that
            // object's ParentContainer at the parent.
            if (control is SplitContainer)
                container.ParentContainer.AddControl(container.GetChildContainer (index== 1 ? 2:1), index2);
            else
            {
                // A plain rendering control is moved as is, and its container reference must be
                // changed to the parent because the emptied container drops out of the tree.
                container.ParentContainer.AddControl (control , index2);
                ((IRenderingControl)control).RenderingControlContainer = container.ParentContainer;
            }
            ((CwRenderingModel)ActiveModel).RemoveViewport ((CwRenderingViewport)ActiveRenderingControl.Viewport);
            // Runs after the model has dropped the viewport; when ViewAction is null, no close
            // notification is sent.
            if (((CwRenderingViewport)ActiveRenderingControl.Viewport).ViewAction != null)
                ((CwRenderingViewport)ActiveRenderingControl.Viewport).ViewAction.OnViewClose();
            
            ActiveRenderingControl.RenderingControlContainer = null;
            // The next active viewport is the first leaf under the parent: direct leaves in panel
            // 1, then panel 2, before any nested containers.
            IRenderingControl firstControl= (IRenderingControl)container.ParentContainer.GetFirstLeafControl();
            ((CwRenderingModel)ActiveModel).ActiveViewport = firstControl.Viewport;
        }

        private void ResetViewports()
        {
            // just remove viewports till only 1
            IRenderingControl renderingControl = ActiveRenderingControl;
            IRenderingControl renderingControlOld = null;
            // Stops when a removal leaves the same control active, which happens when
            // RemoveCurrentViewport returns early for a control in the root container.
            while(!ReferenceEquals(renderingControl,renderingControlOld))
            {   
                renderingControlOld = renderingControl;
                RemoveCurrentViewport();  
                renderingControl = ActiveRenderingControl;
            }
        }
       
        /// <summary>
        /// Places the active control and a clone of it in a new split container that takes the
        /// active control's place in its current container, then starts graphics for the clone and
        /// refreshes all views.
        /// </summary>
        private void SplitActiveViewport(Orientation orientation)
        {
            // clone a rendering control
            IRenderingControl renderingControl = ActiveRenderingControl;
            // Cast with 'as', so a clone that is not a UserControl reaches the container
            // constructor as null and makes it throw.
            UserControl clonedControl = CwMainForm.CloneActiveControl() as UserControl;
            
            // create a SplitContainer
            IRenderingControlContainer container;
            container = new RenderingControlContainer("splitContainer_" + CwMainForm.RenderingControlNumber,
                                                      renderingControl as UserControl, clonedControl,
                                                      renderingControl.RenderingControlContainer, orientation);

            // The original control now lives in panel 1 of the new container, so its reference
            // must point there for later removals and splits.
            renderingControl.RenderingControlContainer = container;
            ActiveRenderingControl.RenderingControlContainer = container;
            
            // initialize ogl
            IRenderingControl renderingControl2 = clonedControl as IRenderingControl;
            // A clone that is not an IRenderingControl or fails InitializeGraphics aborts with an
            // exception, which ParseCommandInner turns into an Exception result; the new split
            // container is already in place by then.
            if (renderingControl2 == null || !renderingControl2.InitializeGraphics())
                throw new Exception("Failure in rendering control: InitializeGraphics");
            renderingControl2.Viewport.FitInView(); // Will activate ogl
            
            // time to init the view/viewport/model
            if(((CwRenderingViewport)renderingControl2.Viewport).ViewAction != null && _TheApplication.Document.ProjectOpened)
               ((CwRenderingViewport)renderingControl2.Viewport).ViewAction.OnViewInitialUpdate();
            
            // get'r done.
            CwMainForm.UpdateAllRenderingViews();
        }
        
        /// <summary>
        /// Builds four panes with three splits, reading ActiveViewport after each split, then makes
        /// every camera orthographic and gives each a standard view: top, isometric, right and
        /// front in array order.
        /// </summary>
        private void StandardViewportLayout()
        {
            // clear all splitters and controls
            ResetViewports(); 
            ICuRenderingViewport[] viewports = new ICuRenderingViewport[4];
            //  top,iso
            viewports[0] = ActiveViewport;
            SplitActiveViewport(Orientation.Vertical);
            viewports[1] = ActiveViewport;
            // right /#3
            SplitActiveViewport(Orientation.Horizontal);
            viewports[2] = ActiveViewport;
            // new control / iso
            ((CwRenderingModel)ActiveModel).ActiveViewport = viewports [0];
            SplitActiveViewport(Orientation.Horizontal);
            viewports[3] = ActiveViewport;
            
            foreach(ICuRenderingViewport viewport in viewports)
               viewport.ViewCamera.IsOrtho = true;
               
            viewports[0].ViewCamera.SetStandardRotation(StandardViews.Top);
            viewports[1].ViewCamera.SetStandardRotation(StandardViews.Isometric);
            viewports[2].ViewCamera.SetStandardRotation(StandardViews.Right);
            viewports[3].ViewCamera.SetStandardRotation(StandardViews.Front);
        }
        
        /// <summary>
        /// The second word picks the action, case-insensitively: 'v' or 'h' split, '4' builds the
        /// standard layout, and 'remove' and 'reset' delete panes; a missing or unknown word does
        /// nothing.
        /// </summary>
        private object OnDynamicWindow(params string[] args)
        {
            if (args.Length < 2)
                return null;
            // vertical split
            if (string.Compare(args[1], "v", true ) == 0)
                SplitActiveViewport(Orientation.Vertical);
            // horizontal split
            else if (string.Compare(args[1], "h", true ) == 0)
                SplitActiveViewport(Orientation.Horizontal);
            // standard four view
            else if (string.Compare(args[1], "4", true ) == 0)
                StandardViewportLayout ();
            // delete
            else if (string.Compare(args[1], "remove", true ) == 0)
                RemoveCurrentViewport();
            // remove all
            else if (string.Compare(args[1], "reset", true ) == 0)
                ResetViewports();

            return null;
        }

        /// <summary>
        /// No second word, or 'cyclone', activates the default navigation tool; 'fit' fits the
        /// active viewport instead of switching tools, and any other word does nothing.
        /// </summary>
        private object OnViewMode(params string[] args)
        {
// ReSharper disable MergeConditionalExpression
            if (args.Length < 2 || string.Compare(args[1], "cyclone", true ) == 0)
                Controller.Activate(new ViewToolCyclone(null), true );
            else if (string.Compare(args[1], "rotate", true ) == 0)
                Controller.Activate(new ViewRotateTool(null), true );
            else if (string.Compare(args[1], "zoom", true ) == 0)
                Controller.Activate(new ViewZoomTool(null), true );
            else if (string.Compare(args[1], "pan", true ) == 0)
                Controller.Activate(new ViewPanTool(null), true );
            else if (string.Compare(args[1], "fit", true ) == 0)
                ActiveViewport.FitInView ();
            
            return null;
        }
        private object OnViewPick(params string[] args)
        {
            Controller.Activate(new ViewToolPick(null), true);
            return null;
        }

        private object OnViewRetarget(params string[] args)
        {
            // Unlike the other tool commands, this passes false as the second argument to
            // Activate.
            Controller.Activate(new ViewRetargetTool(null), false);
            return null;
        }

        /// <summary>
        /// Any second word other than 'parallel' (case-insensitive) switches to perspective, so
        /// 'cwproject x' turns parallel off; with no second word nothing changes.
        /// </summary>
        private object OnViewProject(params string[] args)
        {
            if (args.Length < 2)
                return null;
            //parallel projection
            if (string.Compare(args[1], "parallel", true ) == 0)
                ActiveRenderingControl.Viewport.ViewCamera.IsOrtho = true;
            else
                ActiveRenderingControl.Viewport.ViewCamera.IsOrtho = false;
            
            ActiveRenderingControl.InvalidateView ();
            return null;
        }

        private object OnExitApplication(params string[] args)
        {
            CwMainForm.Close();
            return null;
        }
        
        /// <summary>
        /// With no second word, or 'item', it only reports that help is not implemented. 'contents'
        /// and 'sdk' open help files from a doc folder beside the path in the first command-line
        /// argument, and other words do nothing.
        /// </summary>
        private object OnHelp(params string[] args)
        {
 // ReSharper disable ConstantNullCoalescingCondition
            if (args.Length < 2 || string.Compare(args[1], "item", true ) == 0)
                MessageBox.Show(string.Format("Not implemented: [{0} {1}]", args[0], args.Length < 2 ? "" : args[1]));
 	else if (string.Compare (args[1], "contents", true ) == 0)
            {
                // The folder and file name are joined with a literal backslash, so the path uses
                // the Windows separator.
                string helpPath = System.IO.Path.GetDirectoryName(
                    Environment.GetCommandLineArgs()[0]) + "\\doc\\SelviZa.CloudWorx.SampleApp.chm";
                Help.ShowHelp(CwMainForm, helpPath);
            }
            else if (String.Compare (args[1], "sdk", true) == 0)
            {
                string helpPath = System.IO.Path.GetDirectoryName(
                    Environment.GetCommandLineArgs()[0]) + "\\doc\\SelviZa.CloudWorx.API.chm";
                Help.ShowHelp(CwMainForm, helpPath);
            }
            return null;
        }
        
        private object OnAbout(params string[] args)
        {
            Assembly exeAssembly = Assembly.GetEntryAssembly();
            string exeName = exeAssembly.GetName().Name;
            string exeFileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(exeAssembly.Location).FileVersion;

            Assembly sdkAssembly = Assembly.GetAssembly(typeof(SelviZa.CloudWorx.Interface.ICwProject));
            Version sdkVersion = sdkAssembly.GetName().Version;
            string legalCopyright = System.Diagnostics.FileVersionInfo.GetVersionInfo(sdkAssembly.Location).LegalCopyright;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(1024);
                
            sb.AppendLine(exeName);
            sb.AppendLine("");
            sb.AppendLine("Version " + exeFileVersion);
            sb.AppendLine("EpcA SDK Version " + sdkVersion);
            sb.AppendLine("");
            sb.AppendLine(legalCopyright);
            
            MessageBox.Show(CwMainForm, sb.ToString(), "About EpcA C# Sample", MessageBoxButtons.OK);
            return null;
        }

        /// <summary>
        /// Test hooks: 'camera1' and 'camera2' set fixed camera poses and redraw, and
        /// 'calc_worldpos X Y' converts a screen point to world coordinates and writes it to the
        /// trace output. Unlike the other handlers, words are matched case-sensitively here.
        /// </summary>
        private object OnCwTest(params string[] args)
        {
            if (args.Length < 2)
                return null;

            if (args[1] == "camera1")
            {
                Point3D position = new Point3D(6.944202913287785, -19.494184951571622, 47.21431597764406);
                Point3D target = new Point3D(4.8096953958745186, 25.51462635726889, 9.794160024288871);
                Vector3D viewUp = new Vector3D(-0.03026437952812426, 0.6381630125206766, 0.7693062048250449);
                ActiveViewport.ViewCamera.SetViewpoint(position, target, viewUp, 40);
                ActiveViewport.Invalidate();
            }
            else if (args[1] == "camera2")
            {
                Point3D position = new Point3D(-84.87000252558288, 9.699455037827187, 115.94237693808253);
                Point3D target = new Point3D(-93.7447835641241, 14.681358427640806, 23.241024460951735);
                Vector3D viewUp = new Vector3D(-0.8667935693492334, 0.4865789705296658, 0.10913209231526125);
                ActiveViewport.ViewCamera.SetViewpoint(position, target, viewUp, 40);
                ActiveViewport.Invalidate();
            }
            else if (args[1] == "calc_worldpos" && args.Length == 4)
            {
                // Reached only with exactly four words, otherwise the branch is skipped silently;
                // a non-integer coordinate throws a FormatException, which is reported as an
                // Exception result.
                int screenPointX = int.Parse(args[2], System.Globalization.CultureInfo.InvariantCulture);
                int screenPointY = int.Parse(args[3], System.Globalization.CultureInfo.InvariantCulture);
                Point3D worldPos = ActiveViewport.ViewCamera.ScreenToWorld(screenPointX, screenPointY);
                System.Diagnostics.Trace.WriteLine(string.Format("worldPos is:{0},{1},{2}",
                                                                 worldPos.X, worldPos.Y, worldPos.Z));
            }

            return null;
            
        }

        // ReSharper restore ConvertClosureToMethodGroup
    } 
}
