/*
 * This form is the main window of a point-cloud viewer. Most toolbar buttons and menu items turn a
 * click into a text command and send it through the application's command parser. It also acts as
 * the console for that command layer, forwarding prompts and output to the side panel, and as a
 * progress sink that drives a status-strip progress bar. At construction it stores the application
 * in both an instance field and a static field, builds the designer layout, and then replaces the
 * placeholder viewport with a new OpenGL rendering control. Paint events on each rendering control
 * draw the scene and publish frame statistics to the status strip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.UIFramework.Interface;
using SelviZa.CloudWorx.UIFramework.Tools;
using SelviZa.Exceptions;

namespace SelviZa.CloudWorx.UIFramework
{
	/// <summary>
	/// CloudWorx SDK Demo Application.
	/// </summary>
	public class MainForm : Form, ICuConsole, ISidePanelOutput, ICwProgressUpdaterSink
	{
		#region Internal Properties

		/// <summary>
		/// These static accessors read _TheOnlyApplication, which only the constructor sets. Before
		/// the first MainForm is built, iApplication returns null and the other two throw a
		/// NullReferenceException. The `as` casts yield null when the parser or controller is not
		/// of the concrete Cw type.
		/// </summary>
		internal static CwApplication	iApplication { get => _TheOnlyApplication; }
		internal static CwCommandParser iCommandParser { get => _TheOnlyApplication.CommandParser as CwCommandParser; }
		internal static CwController	iController { get => _TheOnlyApplication.Controller as CwController; }

		/// <summary>
		/// The instance accessors read _TheApplication instead of the static field. CommandParser
		/// and Controller use `as` and so can return null. Model uses a direct cast, which throws
		/// InvalidCastException when ActiveModel is not a CwRenderingModel.
		/// </summary>
		internal CwCommandParser			CommandParser { get => _TheApplication.CommandParser as CwCommandParser; }
		internal CwController				Controller { get => _TheApplication.Controller as CwController; }
		internal CwRenderingModel			Model { get => (CwRenderingModel)_TheApplication.ActiveModel; }

		#endregion

		#region Other Methods

		/// <summary>
		/// Fills the three groups that the Enable*Mode helpers treat as mutually exclusive. A
		/// button not listed here, such as viewTargetButton, is never unchecked by those helpers
		/// and manages its own Checked state.
		/// </summary>
		private void InitializeButtonGroups()
		{
			// view toolstrip toggles
			_ViewToolModeGroup.Add(viewPickButton);
			_ViewToolModeGroup.Add(viewButton);
			_ViewToolModeGroup.Add(viewZoomButton);
			_ViewToolModeGroup.Add(viewPanButton);
			_ViewToolModeGroup.Add(viewRotateButton);

			_ProjectionModeGroup.Add(perspectiveButton);
			_ProjectionModeGroup.Add(parallelButton);

			_ShadeModeGroup.Add(cwRenderLines);
			_ShadeModeGroup.Add(cwRenderAutoShade);
			_ShadeModeGroup.Add(cwRenderBoth);
		}

		/// <summary>
		/// Unchecks every button in the view tool group and then checks the given one. The given
		/// button ends up checked even if it is not a member of the group.
		/// </summary>
		private void EnableViewToolMode(ToolStripButton toolButton)
		{
			foreach (ToolStripButton b in _ViewToolModeGroup)
				b.Checked = false;
			toolButton.Checked = true;
		}

		/// <summary>
		/// Works the same way over the projection group, which holds perspectiveButton and
		/// parallelButton.
		/// </summary>
		private void EnableProjectionMode(ToolStripButton toolButton)
		{
			foreach (ToolStripButton b in _ProjectionModeGroup)
				b.Checked = false;
			toolButton.Checked = true;
		}

		/// <summary>
		/// Works the same way over the shade group, which holds the lines, auto-shade and combined
		/// render buttons.
		/// </summary>
		private void EnableShadeMode(ToolStripButton toolButton)
		{
			foreach (ToolStripButton b in _ShadeModeGroup)
				b.Checked = false;
			toolButton.Checked = true;
		}

		/// <summary>
		/// Resolves the rendering control through the model's active viewport. It throws
		/// NullReferenceException when there is no active viewport, and InvalidCastException when
		/// that viewport is not a CwRenderingViewport.
		/// </summary>
		private IRenderingControl ActiveRenderingControl => ((CwRenderingViewport)Model.ActiveViewport).ViewControl;

		/// <summary>
		/// Set from the -opengl and -direct3d command-line switches in the constructor. Because it
		/// is readonly, nothing after construction can change it.
		/// </summary>
		private readonly bool _UseOpenGL = true;
		/// <summary>
		/// Each list is filled once by InitializeButtonGroups and is then only iterated.
		/// </summary>
		private readonly List<ToolStripButton> _ViewToolModeGroup = new List<ToolStripButton>();
		private readonly List<ToolStripButton> _ProjectionModeGroup = new List<ToolStripButton>();
		private readonly List<ToolStripButton> _ShadeModeGroup = new List<ToolStripButton>();

		#endregion

		#region Main Type Definitions
		///<summary></summary>
		public enum ToolstripViewButton { PickButton, Button, ZoomButton, PanButton, RotateButton, };

		#endregion

		#region Construction
		///<summary></summary>
		public MainForm(CwApplication theApp, string[] args)
		{
			// The instance field and the static field both point at the same application. The
			// static field backs the static accessors, so constructing a second form would
			// redirect them to that form's application.
			_TheApplication = theApp;
			_TheOnlyApplication = theApp;
			// The default is OpenGL unless a switch overrides it.
			_UseOpenGL = true;

			// A null args array is simply skipped, leaving the default.
			if (args != null)
			{
				// Switches are applied in order, so the last one wins. For example, "-direct3d
				// -opengl" leaves the flag true. Any other argument is ignored.
				for (int a = 0; a < args.Length; a++)
				{
					// Matching is exact and case-sensitive, so "-OpenGL" would not match.
					switch (args[a])
					{
						case "-opengl":
							_UseOpenGL = true;
							break;
						case "-direct3d":
							_UseOpenGL = false;
							break;
					}
				}
			}

			// setup the application
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

			// required for Windows Form Designer support
			InitializeComponent();

			// initialize the viewMode and projectionMode toolbars
			InitializeViewport();
			// Registers the toolbar groups that the later click handlers use to switch modes.
			InitializeButtonGroups();

			// Add callback for sidepanel command input
			usercontrol_SidePanel.IOPanelControl.CmdStringCallback += CallbackCmdInput;
		}

		/// <summary>
		/// Swaps the designer placeholder for a real rendering control. The new control copies the
		/// placeholder's size and colours, gets a container, and has its graphics initialized. The
		/// toolbar is then set from the camera and the navigation tool is activated. Layout stays
		/// suspended across the swap so the panel is laid out once, with the new control in place.
		/// </summary>
		private void InitializeViewport()
		{
			// The clone that follows must be made while tempRenderingViewport is still in the
			// panel. CloneActiveControl falls back to the placeholder as its template when no
			// viewport is active.
			this.SuspendLayout();

			// create temp rendering window clone to hold the width and height of the active rendering windows
			IRenderingControl renderingWnd_clone = CloneActiveControl();

			// Routes application log output to this form through its ISidePanelOutput members.
			CwAppLog.SidePanelLog = this;

			// set new size for active rendering window
			this.splitContainer3_Rendering_Panels.Panel1.SuspendLayout();

			// The placeholder can be removed safely here because its anchor, colours, location and
			// size were already copied into the clone.
			this.splitContainer3_Rendering_Panels.Panel1.Controls.Remove(tempRenderingViewport);

			this.splitContainer3_Rendering_Panels.Panel1.Controls.Add(renderingWnd_clone as System.Windows.Forms.UserControl);

			// The ViewCursors instance is not stored; whatever it sets up is attached to the
			// control it receives.
			new ViewCursors(renderingWnd_clone as System.Windows.Forms.UserControl);

			// create a new rendering control container from a clone of the active control
			IRenderingControlContainer new_RenderingControlContainer = new RenderingControlContainer(
				"splitContainer_" + RenderingControlNumber, splitContainer3_Rendering_Panels);

			// initialize graphics
			if (!renderingWnd_clone.InitializeGraphics())
				throw SyroNo<LGException>.ConstructFromResource(StringTable.FailInitGraphics);

			 // The container is attached through ActiveRenderingControl, which goes through
			 // Model.ActiveViewport rather than through renderingWnd_clone directly. This throws
			 // if the model has no active viewport after InitializeGraphics.
			 ActiveRenderingControl.RenderingControlContainer = new_RenderingControlContainer;

			// Layout is resumed inner panel first, then the form. The PerformLayout calls apply
			// the pending sizes at once.
			splitContainer3_Rendering_Panels.Panel1.ResumeLayout(false);
			splitContainer3_Rendering_Panels.Panel1.PerformLayout();

			this.ResumeLayout(false);
			this.PerformLayout();

			// Sets the projection buttons from the camera: an orthographic camera checks
			// parallelButton, anything else checks perspectiveButton.
			if (renderingWnd_clone.Viewport.ViewCamera.IsOrtho)
				EnableProjectionMode(parallelButton);
			else
				EnableProjectionMode(perspectiveButton);

			// Startup defaults are auto-shade rendering and the navigate tool.
			EnableShadeMode(cwRenderAutoShade);
			EnableViewToolMode(viewButton);

			// Activates ViewToolCyclone bound to viewButton. This matches the "cwviewmode cyclone"
			// command that viewButton_Click sends later.
			Controller.Activate(new ViewToolCyclone(viewButton), true);
		}

		/// <summary>
		/// Splits the active view in the given orientation. It clones the active control and builds
		/// a RenderingControlContainer from the old control, the new control and the old control's
		/// previous container. Both controls then point at the new container. Afterwards it
		/// initializes graphics, fits the view and repaints all views.
		/// </summary>
		private void AddNewRenderingControl(Orientation orientation)
		{
			// The old control is captured before cloning, because the clone's container needs the
			// old control and its current container.
			IRenderingControl old_RenderingControl = ActiveRenderingControl;

			UserControl new_RenderingControl = CloneActiveControl() as UserControl;

			IRenderingControlContainer new_RenderingControlContainer = new RenderingControlContainer(
				"splitContainer_" + RenderingControlNumber, old_RenderingControl as UserControl, new_RenderingControl,
				old_RenderingControl.RenderingControlContainer, orientation);

			old_RenderingControl.RenderingControlContainer = new_RenderingControlContainer;

			ActiveRenderingControl.RenderingControlContainer = new_RenderingControlContainer;

			IRenderingControl renderingControl = new_RenderingControl as IRenderingControl;
			// The null test catches a clone that is not an IRenderingControl. Either failure
			// throws the same resource-based exception that startup uses.
			if (renderingControl == null || !renderingControl.InitializeGraphics())
				throw SyroNo<LGException>.ConstructFromResource(StringTable.FailInitGraphics);

			// A new view starts fitted to the whole model, not at the old view's camera.
			renderingControl.Viewport.FitInView();

			// Color map not propogating correctly after new render view created
			if (((CwRenderingViewport)renderingControl.Viewport).ViewAction != null && _TheApplication.Document.ProjectOpened)
				((CwRenderingViewport)renderingControl.Viewport).ViewAction.OnViewInitialUpdate();

			// Invalidates every view of the model so all of them repaint with the new split
			// layout.
			UpdateAllRenderingViews();

		}

		/// <summary>
		/// Builds a new OpenGLControl that copies anchor, colours, location, size and tab index
		/// from a template. The template is the active rendering control when it is a UserControl,
		/// and tempRenderingViewport otherwise. The new control is always docked Fill and named
		/// from the shared counter.
		/// </summary>
		public IRenderingControl CloneActiveControl()
		{
			System.Windows.Forms.UserControl activeUserControl;

			// Model.ActiveViewport is tested first. Because `||` short-circuits,
			// ActiveRenderingControl, which dereferences the viewport, is not evaluated when the
			// viewport is null.
			if (Model.ActiveViewport == null || !(ActiveRenderingControl is UserControl))
				activeUserControl = tempRenderingViewport;
			else
				activeUserControl = ActiveRenderingControl as UserControl;

			// Create new rendering control
			OpenGLControl newRenderingControl = new OpenGLControl(Model);

			// Trace.Assert reports a failure if OpenGLControl does not implement
			// IRenderingControl. Without the interface, the final `as` cast would return null.
			Trace.Assert(newRenderingControl is IRenderingControl);

			newRenderingControl.Anchor = activeUserControl.Anchor;
			newRenderingControl.BackColor = activeUserControl.BackColor;
			// Fill docking overrides the template's docking, so the clone always fills its panel.
			newRenderingControl.Dock = DockStyle.Fill;
			newRenderingControl.ForeColor = activeUserControl.ForeColor;
			newRenderingControl.Location = activeUserControl.Location;
			newRenderingControl.Name = "RenderingControl_" + RenderingControlNumber;
			newRenderingControl.Size = activeUserControl.Size;
			newRenderingControl.TabIndex = activeUserControl.TabIndex;
			// Every clone sends its Paint events to renderingViewport1_Paint, which draws the
			// scene and updates the frame statistics.
			newRenderingControl.Paint += renderingViewport1_Paint;
			// The counter is incremented after naming, so the first control is
			// "RenderingControl_0". In InitializeViewport the container is named after the clone,
			// so it gets "splitContainer_1".
			++RenderingControlNumber;

			return newRenderingControl as IRenderingControl;
		}

		/// <summary>
		/// A single model call invalidates all views, so every rendering control receives a Paint
		/// event.
		/// </summary>
		public void UpdateAllRenderingViews() => Model.InvalidateViews();

		/// <summary>
		/// Draws the scene for the control that raised the event and then reports timing. Senders
		/// that are not an IRenderingControl are ignored.
		/// </summary>
		private void renderingViewport1_Paint(object sender, PaintEventArgs e)
		{
			IRenderingControl renderingControl = sender as IRenderingControl;

			if (renderingControl == null)
				return;

			renderingControl.DrawScene();

			// get LastFrameTime
			double fLastFrameTime = ((CwRenderingViewport)renderingControl.Viewport).LastFrameTime;

			// Frames per second is 1/t rounded to the nearest integer. For example, t = 0.015 s
			// gives 66.67 + 0.5 = 67.17, which truncates to 67. A zero frame time reports 30
			// instead of dividing by zero.
			int iFramesPerSecond = (fLastFrameTime == 0.0) ? 30 : (int)(1.0 / fLastFrameTime + 0.5);

			// get LastFrameRenderPoints
			int iLastFrameRenderPoints = ((CwRenderingViewport)renderingControl.Viewport).LastRenderPoints;

			// Points per second is points divided by frame time, truncated. For example, 500000
			// points at 0.05 s gives 10000000. The result is 0 when either value is zero.
			int iPointsPerSecond = (iLastFrameRenderPoints == 0 ||
									fLastFrameTime == 0.0)
									? 0 : (int)(iLastFrameRenderPoints / fLastFrameTime);


			// Panels 3, 2 and 1 receive frame time, frames per second and point count. The main
			// label gets the combined summary through StatusText, which also refreshes the strip.
			statusPanel3.Text = StringTable.StatusFrameTimeFormat(fLastFrameTime);
			statusPanel2.Text = StringTable.StatusFramePerSecondFormat(iFramesPerSecond);
			statusPanel1.Text = StringTable.StatusNumberRenderPointsFormat(iLastFrameRenderPoints);
			StatusText(StringTable.StatusRenderStatsFormat(iLastFrameRenderPoints, fLastFrameTime, iPointsPerSecond));

		}
		#endregion

		#region Main Toolstrip Callbacks
		/// <summary>
		/// Each view tool handler updates the toolbar check state first and then sends its command.
		/// The checked button therefore changes even if the command later fails.
		/// </summary>
		private void viewPickButton_Click(object sender, EventArgs e)
		{
			EnableViewToolMode(viewPickButton);
			CommandParser.SendCommand("cwviewpick s");
		}

		/// <summary>
		/// Sends "cyclone", the same tool that InitializeViewport activates for viewButton.
		/// </summary>
		private void viewButton_Click(object sender, EventArgs e)
		{
			EnableViewToolMode(viewButton);
			CommandParser.SendCommand("cwviewmode cyclone");
		}

		/// <summary>
		/// Works as a toggle. When the retarget tool is already active, the controller's default
		/// tool is reactivated and the button is unchecked. Otherwise "cwviewtarget" is sent. This
		/// handler only ever clears the check.
		/// </summary>
		private void viewTargetButton_Click(object sender, EventArgs e)
		{
			if (Controller.CurrentTool != null && Controller.CurrentTool is ViewRetargetTool)
			{
				Controller.Activate(Controller.DefaultTool, true);
				viewTargetButton.Checked = false;
				return;
			}

			CommandParser.SendCommand("cwviewtarget");
		}

		private void viewZoomButton_Click(object sender, EventArgs e)
		{
			EnableViewToolMode(viewZoomButton);
			CommandParser.SendCommand("cwviewmode zoom");
		}

		private void viewPanButton_Click(object sender, EventArgs e)
		{
			EnableViewToolMode(viewPanButton);
			CommandParser.SendCommand("cwviewmode pan");
		}

		private void viewRotateButton_Click(object sender, EventArgs e)
		{
			EnableViewToolMode(viewRotateButton);
			CommandParser.SendCommand("cwviewmode rotate");
		}

		/// <summary>
		/// Fit-in-view is a one-shot command. It is not in the tool group, so the checked tool
		/// button stays as it was.
		/// </summary>
		private void viewAllButton_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwviewmode fit");

		/// <summary>
		/// The projection handlers keep exactly one of parallel and perspective checked before
		/// sending the command.
		/// </summary>
		private void parallelButton_Click(object sender, EventArgs e)
		{
			EnableProjectionMode(parallelButton);
			CommandParser.SendCommand("cwproject parallel");
		}

		private void perspectiveButton_Click(object sender, EventArgs e)
		{
			EnableProjectionMode(perspectiveButton);
			CommandParser.SendCommand("cwproject perspective");
		}
        #endregion

        #region Main Status Strip
        /// <summary>
        /// Refresh repaints the strip synchronously, so the message appears even while the UI
        /// thread is busy with long work.
        /// </summary>
        public void StatusText(string message)
        {
            mainStatusLabel.Text = message;
            statusStrip1.Refresh();
        }

        /// <summary>
        /// Only indices 1 to 3 are mapped; any other index is ignored without error. On the strip
        /// the panels appear left to right as 3, 2, 1.
        /// </summary>
        public void StatusPanelText(int panelIndex, string message)
        {
            switch (panelIndex)
            {
                case 1:
                    statusPanel1.Text = message;
                    break;
                case 2:
                    statusPanel2.Text = message;
                    break;
                case 3:
                    statusPanel3.Text = message;
                    break;
            }
        }
		#endregion

		#region ICuConsole Member Functions

		///<summary></summary>
		public bool GetString(string promptString, out string outString) => usercontrol_SidePanel.IOPanelControl.ReadLine(promptString, out outString);

		///<summary></summary>
		public void Print(string content, bool breakLine)
		{
			// Forwards output to the side panel's input/output control. breakLine is passed
			// through unchanged.
			usercontrol_SidePanel.IOPanelControl.Output(content, breakLine);
		}

		///<summary></summary>
		public void AppendInformation(string content, params object[] args)
		{
			// content is a format string for string.Format. Literal braces must be doubled, and a
			// placeholder with no matching argument throws FormatException.
			usercontrol_SidePanel.AppendLine(string.Format(content, args));
		}

		///<summary></summary>
		public void ShowInformation(string content, params object[] args)
		{
			// Uses the same formatting rules as AppendInformation, but the text goes to ShowString
			// rather than being appended.
			usercontrol_SidePanel.ShowString(string.Format(content, args));
		}

		///<summary></summary>
		public void AddAutoCompleteCmd(string cmd) => usercontrol_SidePanel.IOPanelControl.AddAutoCompleteItem(cmd);

		///<summary></summary>
		public bool GetEnum(string promptString, Type enumType, out int outEnum) => usercontrol_SidePanel.IOPanelControl.ReadEnum(promptString, enumType, out outEnum);

		///<summary></summary>
		public bool IsWaitingForInput => usercontrol_SidePanel.IOPanelControl.WaitForInput;

		///<summary></summary>
		public int RenderingControlNumber { get => _RenderingControlNumber; set => _RenderingControlNumber = value; }
		#endregion // ICuConsole Member Functions

		#region ISidePanelOutput Members
		/// <summary>
		/// Unlike the ICuConsole methods, these forward the text unformatted, so braces in content
		/// are shown literally.
		/// </summary>
		public void Append(string content) => usercontrol_SidePanel.Append(content);
		public void AppendLine(string content) => usercontrol_SidePanel.AppendLine(content);
		public void ShowString(string content) => usercontrol_SidePanel.ShowString(content);
		#endregion

		#region Control Event Handler

		#region WindowsControl

		/// <summary>
		/// The window layout handlers only send "cwwindow" commands with v, h, 4 or remove; the
		/// split itself is done elsewhere.
		/// </summary>
		private void windowSplitVertical_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwwindow v");

		private void windowSplitHorizontal_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwwindow h");

		private void windowStandard4View_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwwindow 4");

		private void windowRemoveView_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwwindow remove");
		#endregion

		/// <summary>
		/// Text typed into the side panel is passed to the parser verbatim. The constructor
		/// subscribes this method to CmdStringCallback.
		/// </summary>
		private void CallbackCmdInput(string cmdString) => CommandParser.SendCommand(cmdString);


		private void cwClearSelection_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwclearpick");

		private void cwregen_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwregen");

		/// <summary>
		/// cwColorModes is a bit field: 1 is RGB, 2 is intensity and 4 is grayscale. The expression
		/// (x &amp; bit) ^ bit keeps only that bit, flips it and clears the others. For example, x
		/// = 2 followed by an RGB click gives 1, so only RGB is checked. A second RGB click gives
		/// 0, so nothing is checked. The command is sent either way.
		/// </summary>
		private void cwColorRgb_Click(object sender, EventArgs e)
		{
			cwColorModes = (cwColorModes & 1) ^ 1;
			cwColorRgb.Checked = (cwColorModes & 1) != 0;
			cwColorInt.Checked = (cwColorModes & 2) != 0;
			cwColorGray.Checked = (cwColorModes & 4) != 0;
			CommandParser.SendCommand("cwcolormode rgb");
		}
		/// <summary>
		/// Same scheme with bit 2. From x = 1, a click gives (1 &amp; 2) ^ 2 = 2, so intensity
		/// replaces RGB.
		/// </summary>
		private void cwColorInt_Click(object sender, EventArgs e)
		{
			cwColorModes = (cwColorModes & 2) ^ 2;
			cwColorRgb.Checked = (cwColorModes & 1) != 0;
			cwColorInt.Checked = (cwColorModes & 2) != 0;
			cwColorGray.Checked = (cwColorModes & 4) != 0;
			CommandParser.SendCommand("cwcolormode intensity");
		}
		/// <summary>
		/// Same scheme with bit 4 for grayscale.
		/// </summary>
		private void cwColorGray_Click(object sender, EventArgs e)
		{
			cwColorModes = (cwColorModes & 4) ^ 4;
			cwColorRgb.Checked = (cwColorModes & 1) != 0;
			cwColorInt.Checked = (cwColorModes & 2) != 0;
			cwColorGray.Checked = (cwColorModes & 4) != 0;
			CommandParser.SendCommand("cwcolormode grayscale");
		}


		/// <summary>
		/// File-level handlers. Each one maps a single button or menu item to a single parser
		/// command with no local state.
		/// </summary>
		private void cwOpenProject_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwopen");
		private void cwCloseProject_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwclose");
		private void cwImportMSView_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwimport");
		private void cwImportMS50_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwimportms50");
		private void cwScanworlds_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwscanworlds");
		private void cwConfigDb_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwdbcfg");
		private void cwSnapVisible_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwvisible");
		private void cwPreferences_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwpreferences");

		private void cwColormap_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwcolormap");
		private void cwLoadMax_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwloadmax");

		/// <summary>
		/// Point density levels 0 to 4 are passed to "cwpointspacing" as numbers. The menu labels
		/// level 0 "Point Density Off".
		/// </summary>
		private void cwPointDensity0_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwpointspacing 0");
		private void cwPointDensity1_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwpointspacing 1");
		private void cwPointDensity2_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwpointspacing 2");
		private void cwPointDensity3_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwpointspacing 3");
		private void cwPointDensity4_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwpointspacing 4");

		private void cwPointInfo_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwinfo");

		private void cwClipManager_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwclipmanager");
		private void cwLimitBox_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwlimitbox");

		/// <summary>
		/// Section commands take an axis (x, y or z) and a side (p or n). Each menu item fixes both
		/// values.
		/// </summary>
		private void cwSectionViewXP_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwsection x p");
		private void cwSectionViewXN_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwsection x n");
		private void cwSectionViewYP_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwsection y p");
		private void cwSectionViewYN_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwsection y n");
		private void cwSectionViewZP_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwsection z p");
		private void cwSectionViewZN_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwsection z n");
		private void cwSliceX_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwslice x");
		private void cwSliceY_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwslice y");
		private void cwSliceZ_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwslice z");

		/// <summary>
		/// Fence shapes are passed as words. The bare "cwfence" from the toolbar button at
		/// cwFence_Click sends no shape.
		/// </summary>
		private void cwFenceRect_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwfence rectangle");
		private void cwFencePolygon_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwfence polygon");
		private void cwFenceCircle_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwfence circle");

		private void cwSectionView_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwsection");
		private void cwSlice_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwslice");
		private void cwFence_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwfence");

		private void cwSliceForward_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwslice f");
		private void cwSliceBackward_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwslice b");

		private void cwSaveProject_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwsave");
		private void cwSaveProjectAs_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwsaveas");

		private void cwAboutCloudWorx_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwabout");

		/// <summary>
		/// The "fit" commands work on fenced points, while the "find" commands below are the
		/// grow-from-pick versions.
		/// </summary>
		private void cwFenceToCylinder_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwfitpipe");
		private void cwFenceToPatch_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwfitpatch");

		private void cwGrowCylinder_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwfindpipe");
		private void cwGrowPatch_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwfindpatch");
		private void cwGrowSectionLines_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwfindsection");
		private void cwGrowFlange_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwfindflange");
		private void cwGrowSteel_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwfindsteel");
		private void cwConnectPipe_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwconnectpipe");

		private void cwImportCOE_Click(object sender, EventArgs e) => CommandParser.SendCommand("coein");
		private void cwExportCOE_Click(object sender, EventArgs e) => CommandParser.SendCommand("coeout");

		private void cwDefineUCS_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwucs");

		private void cwCreateLine_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwmake line");
		private void cwCreatePolyline_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwmake pline");
		private void cwCreateArc3P_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwmake arc3p");


		private void cwCreateCylinder_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwmake cylinder");
		private void cwCreateElbow_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwmake elbow");
		private void cwCreateReducer_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwmake reducer");

		private void cwCreateBox_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwmake box");
		private void cwCreatePatch_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwmake patch");
		private void cwCreateExtrusion_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwmake extrusion");

		/// <summary>
		/// Close raises FormClosing, so exiting still goes through OnClosingApp.
		/// </summary>
		private void cwExitApplication_Click(object sender, EventArgs e) => Close();

		private void cwClashManager_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwclashmanager");

		private void cwCellDecompose_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwcells");

		/// <summary>
		/// Every close path, including the title-bar button and the Exit menu, is cancelled when
		/// the model's VerifyClose returns false.
		/// </summary>
		private void OnClosingApp(object sender, FormClosingEventArgs e)
		{
			if (!Model.VerifyClose())
				e.Cancel = true;
		}

		private void cwHelpContents_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwhelp contents");
		private void cwCloudWorxSDKRef_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwhelp sdk");

		private void cwQueryPickRay_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwquery pick");
		private void cwQueryFence_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwquery fence");
		private void cwQueryUseGeometry_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwquery obj");
		private void cwClearQueryPoints_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwquery clear");

		/// <summary>
		/// Wired to the form's HelpRequested event, so F1 on the form sends "cwhelp item".
		/// </summary>
		private void OnHelpButton(object sender, HelpEventArgs hlpevent) => CommandParser.SendCommand("cwhelp item");

		private void cwViewVisible_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwtoggle visible");
		private void cwViewSelectable_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwtoggle selectable");

		/// <summary>
		/// The Delete key is the shortcut for the delete-selection menu item.
		/// </summary>
		private void cwDeleteSelection_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwdelete selection");
		private void cwDeleteAll_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwdelete all");

		private void cwDefectReport_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwdefect");
		#endregion // Control Event Handler

		#region ICwProgressUpdaterSink Members
		///<summary></summary>
		public void OnRunning(double fractionDone)
		{
			// The bar is shown on the first progress call. Later calls skip the layout work
			// because EnableProgressBar only acts on a visibility change.
			EnableProgressBar(true);
			// The fraction is scaled to a percentage, truncated and clamped to 0 to 100. For
			// example, 0.999 gives 99, 1.2 gives 100 and -0.1 gives 0. The clamp keeps Value
			// inside the Minimum and Maximum set when the bar is shown.
			int percentDone = (int)(fractionDone * 100.0);
			percentDone = Math.Max(0, percentDone);
			percentDone = Math.Min(100, percentDone);
			loadingProgressBar.Value = percentDone;
		}

		///<summary></summary>
		public void OnDone() => EnableProgressBar(false);

		///<summary></summary>
		public void OnCancel() => EnableProgressBar(false);

		///<summary></summary>
		public void OnFail() => EnableProgressBar(false);

		///<summary></summary>
		public bool IsCanceling => false;

		///<summary></summary>
		public void OnSetTitle(string title) { }

		///<summary></summary>
		public void OnSetMessage(string message)
		{
			// A progress message goes to both the side panel, on its own line, and the main status
			// label.
			Print(message, true);
			StatusText(message);
			statusStrip1.Refresh();
		}

		/// <summary>
		/// Acts only when the requested state differs from the current visibility. Showing widens
		/// the bar to 200 px and sets its 0 to 100 range. Hiding shrinks it back to the 5 px width
		/// set in the designer.
		/// </summary>
		private void EnableProgressBar(bool enabled)
		{
			if (enabled && !loadingProgressBar.Visible)
			{
				//Suspend the layout.
				statusStrip1.SuspendLayout();

				loadingProgressBar.Size = new Size(200, loadingProgressBar.Size.Height);
				loadingProgressBar.Visible = true;

				//Resume the layout.
				statusStrip1.ResumeLayout(false);
				// Lays out the whole form so the resized bar takes effect immediately.
				this.PerformLayout();
				loadingProgressBar.Minimum = 0;
				loadingProgressBar.Maximum = 100;
			}
			if (!enabled && loadingProgressBar.Visible)
			{
				//Suspend the layout.
				statusStrip1.SuspendLayout();

				loadingProgressBar.Size = new Size(5, loadingProgressBar.Size.Height);
				loadingProgressBar.Visible = false;

				//Resume the layout.
				statusStrip1.ResumeLayout(false);
				this.PerformLayout();
			} 
		}
		#endregion

		#region TruSpace Events

		/// <summary>
		/// TruSpace and key-plan handlers send the "truspace" and "keyplan" command families with
		/// an open, close, visible or sync argument.
		/// </summary>
		private void cwTruSpaceOpen_Click(object sender, EventArgs e) => CommandParser.SendCommand("truspace open");
		private void cwTruSpaceClose_Click(object sender, EventArgs e) => CommandParser.SendCommand("truspace close");
		private void cwTruSpaceShow_Click(object sender, EventArgs e) => CommandParser.SendCommand("truspace visible");

		private void cwKeyPlanOpen_Click(object sender, EventArgs e) => CommandParser.SendCommand("keyplan open");
		private void cwKeyPlanClose_Click(object sender, EventArgs e) => CommandParser.SendCommand("keyplan close");

		private void cwTruSpaceToggle_Click(object sender, EventArgs e) => CommandParser.SendCommand("truspace sync");

		#endregion

		#region Render buttons events
		/// <summary>
		/// The shade handlers keep one render button checked. Lines, auto-shade and both map to the
		/// "render" arguments lines, default and all.
		/// </summary>
		private void cwRenderLines_Click(object sender, EventArgs e)
		{
			EnableShadeMode(cwRenderLines);
			CommandParser.SendCommand("render lines");
		}

		private void cwRenderAutoShade_Click(object sender, EventArgs e)
		{
			EnableShadeMode(cwRenderAutoShade);
			CommandParser.SendCommand("render default");
		}

		private void cwRenderBoth_Click(object sender, EventArgs e)
		{
			EnableShadeMode(cwRenderBoth);
			CommandParser.SendCommand("render all");
		}

		/// <summary>
		/// Clipping and smart-query commands. "pog" is the command behind the Smart Points On Grid
		/// menu item.
		/// </summary>
		private void cwClipFromSelection_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwclip");
		private void cwClippingVolume_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwviewclip");
		private void cwSmartQuery_Click(object sender, EventArgs e) => CommandParser.SendCommand("smartquery");
		private void cwSmartPog_Click(object sender, EventArgs e) => CommandParser.SendCommand("pog");
		private void cwQueryUseSummary_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwquery summary");
		#endregion

		#region Test / Debug events
		/// <summary>
		/// Debug rendering styles for point display, passed to "cwrenderpoints".
		/// </summary>
		private void cwRenderAsBitmap_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwrenderpoints bitmap");
		private void cwRenderAsPointList_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwrenderpoints pointlist");
		private void cwRenderAsPoints_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwrenderpoints points");
		private void cwRenderAsBlocks_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwrenderpoints blocks");
		private void cwSaveBitmap_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwsavebitmap");

		/// <summary>
		/// Numbered test hooks; the number is passed to "test" unchanged.
		/// </summary>
		private void cwTest1_Click(object sender, EventArgs e) => CommandParser.SendCommand("test 1");
		private void cwTest2_Click(object sender, EventArgs e) => CommandParser.SendCommand("test 2");
		private void cwTest3_Click(object sender, EventArgs e) => CommandParser.SendCommand("test 3");
		private void cwTest4_Click(object sender, EventArgs e) => CommandParser.SendCommand("test 4");
		#endregion

		/// <summary>
		/// Point size is stepped with + and -, never set to an absolute value.
		/// </summary>
		private void cwPointThick_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwpointsize +");
		private void cwPointThin_Click(object sender, EventArgs e) => CommandParser.SendCommand("cwpointsize -");

		#region Private Member Variables

		/// <summary>
		/// Readonly, so only the constructor assigns it. All instance accessors go through this
		/// field.
		/// </summary>
		private readonly CwApplication _TheApplication = null;		// CloudWorx Application (there can be only one)
		/// <summary>
		/// Shared by the static accessors. Each constructed MainForm overwrites it.
		/// </summary>
		private static CwApplication _TheOnlyApplication = null;	// CloudWorx Application (there can be only one)
		/// <summary>
		/// Feeds the names of rendering controls and containers. Only CloneActiveControl increments
		/// it.
		/// </summary>
		private int _RenderingControlNumber = 0;
		/// <summary>
		/// Starts at 0, so no colour button is checked until one is clicked.
		/// </summary>
		private int cwColorModes;
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only when it is non-null. The InitializeComponent shown here
			// never assigns it, so the child controls are released by base.Dispose.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region InitializeComponent()

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.splitContainer1_tool_Panels = new System.Windows.Forms.SplitContainer();
			this.mainTool = new System.Windows.Forms.ToolStrip();
			this.cwImportMSView = new System.Windows.Forms.ToolStripButton();
			this.cwImportMS50 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
			this.cwOpenProject = new System.Windows.Forms.ToolStripButton();
			this.cwSaveProject = new System.Windows.Forms.ToolStripButton();
			this.cwCloseProject = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.viewPickButton = new System.Windows.Forms.ToolStripButton();
			this.viewButton = new System.Windows.Forms.ToolStripButton();
			this.viewTargetButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			this.viewZoomButton = new System.Windows.Forms.ToolStripButton();
			this.viewPanButton = new System.Windows.Forms.ToolStripButton();
			this.viewRotateButton = new System.Windows.Forms.ToolStripButton();
			this.zoomAllButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.perspectiveButton = new System.Windows.Forms.ToolStripButton();
			this.parallelButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
			this.cwRenderLines = new System.Windows.Forms.ToolStripButton();
			this.cwRenderAutoShade = new System.Windows.Forms.ToolStripButton();
			this.cwRenderBoth = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.cmViewVisible = new System.Windows.Forms.ToolStripButton();
			this.cmViewSelectable = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.cwregen = new System.Windows.Forms.ToolStripButton();
			this.cwColorRgb = new System.Windows.Forms.ToolStripButton();
			this.cwColorInt = new System.Windows.Forms.ToolStripButton();
			this.cwColorGray = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.cwClipManager = new System.Windows.Forms.ToolStripButton();
			this.cwLimitBox = new System.Windows.Forms.ToolStripButton();
			this.cwSectionView = new System.Windows.Forms.ToolStripButton();
			this.cwSlice = new System.Windows.Forms.ToolStripButton();
			this.cwSliceForward = new System.Windows.Forms.ToolStripButton();
			this.cwSliceBackward = new System.Windows.Forms.ToolStripButton();
			this.cwFence = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
			this.cwFindPipe = new System.Windows.Forms.ToolStripButton();
			this.cwFindPatch = new System.Windows.Forms.ToolStripButton();
			this.cwConnectPipe = new System.Windows.Forms.ToolStripButton();
			this.cwFindFlange = new System.Windows.Forms.ToolStripButton();
			this.cwFitSection = new System.Windows.Forms.ToolStripButton();
			this.cwFindSteel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
			this.cwClashManager = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
			this.cwTruSpaceOpen = new System.Windows.Forms.ToolStripButton();
			this.cwKeyPlanOpen = new System.Windows.Forms.ToolStripButton();
			this.splitContainer2_Main_Status = new System.Windows.Forms.SplitContainer();
			this.splitContainer3_Rendering_Panels = new System.Windows.Forms.SplitContainer();
			this.tempRenderingViewport = new System.Windows.Forms.UserControl();
			this.usercontrol_SidePanel = new SidePanelControl();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.mainStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.springToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.loadingProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.statusPanel3 = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusPanel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusPanel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.cmPulldownFile = new System.Windows.Forms.ToolStripMenuItem();
			this.cmImportMSView = new System.Windows.Forms.ToolStripMenuItem();
			this.cmImportMS50 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.cmOpenProject = new System.Windows.Forms.ToolStripMenuItem();
			this.cmCloseProject = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSaveProject = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSaveProjectAs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.cmSwExplorer = new System.Windows.Forms.ToolStripMenuItem();
			this.cmConfigDb = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.cmSnapVisible = new System.Windows.Forms.ToolStripMenuItem();
			this.cmPreferences = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.cmExit = new System.Windows.Forms.ToolStripMenuItem();
			this.cmPulldownView = new System.Windows.Forms.ToolStripMenuItem();
			this.cmLoadLimits = new System.Windows.Forms.ToolStripMenuItem();
			this.cmRegen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.cmColorMapping = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.cmPointDensityOff = new System.Windows.Forms.ToolStripMenuItem();
			this.cmPointDensity1 = new System.Windows.Forms.ToolStripMenuItem();
			this.cmPointDensity2 = new System.Windows.Forms.ToolStripMenuItem();
			this.cmPointDensity3 = new System.Windows.Forms.ToolStripMenuItem();
			this.cmPointDensity4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.cmDisplayThickerPoints = new System.Windows.Forms.ToolStripMenuItem();
			this.cmDisplayThinnerPoints = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.cmClearSelection = new System.Windows.Forms.ToolStripMenuItem();
			this.cmDeleteSelection = new System.Windows.Forms.ToolStripMenuItem();
			this.cmDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.cmPointInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
			this.cmClippingVolume = new System.Windows.Forms.ToolStripMenuItem();
			this.cmPulldownClipping = new System.Windows.Forms.ToolStripMenuItem();
			this.cmClipManager = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.cmLimitBox = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSectionView = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSectionViewXP = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSectionViewXN = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSectionViewYP = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSectionViewYN = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSectionViewZP = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSectionViewZN = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSlice = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSliceX = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSliceY = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSliceZ = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSliceForward = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSliceBackward = new System.Windows.Forms.ToolStripMenuItem();
			this.cmFence = new System.Windows.Forms.ToolStripMenuItem();
			this.cmFenceRect = new System.Windows.Forms.ToolStripMenuItem();
			this.cmFencePolygon = new System.Windows.Forms.ToolStripMenuItem();
			this.cmFenceCircle = new System.Windows.Forms.ToolStripMenuItem();
			this.cmClipFromSelection = new System.Windows.Forms.ToolStripMenuItem();
			this.cmPulldownQuery = new System.Windows.Forms.ToolStripMenuItem();
			this.cmQueryPickRay = new System.Windows.Forms.ToolStripMenuItem();
			this.cmQueryFence = new System.Windows.Forms.ToolStripMenuItem();
			this.cmQueryUseSummary = new System.Windows.Forms.ToolStripMenuItem();
			this.cmQueryUseGeometry = new System.Windows.Forms.ToolStripMenuItem();
			this.cmClearQueryPoints = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
			this.cmSmartQuery = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSmartPog = new System.Windows.Forms.ToolStripMenuItem();
			this.cmPulldownFitting = new System.Windows.Forms.ToolStripMenuItem();
			this.cmFitFencedPoints = new System.Windows.Forms.ToolStripMenuItem();
			this.cmFenceToCylinder = new System.Windows.Forms.ToolStripMenuItem();
			this.cmFenceToPatch = new System.Windows.Forms.ToolStripMenuItem();
			this.cmGrowPoints = new System.Windows.Forms.ToolStripMenuItem();
			this.cmGrowCylinder = new System.Windows.Forms.ToolStripMenuItem();
			this.cmGrowPatch = new System.Windows.Forms.ToolStripMenuItem();
			this.cmGrowSectionLines = new System.Windows.Forms.ToolStripMenuItem();
			this.cmGrowSteel = new System.Windows.Forms.ToolStripMenuItem();
			this.cmGrowFlange = new System.Windows.Forms.ToolStripMenuItem();
			this.cmConnectPipe = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.cmPulldownGeometry = new System.Windows.Forms.ToolStripMenuItem();
			this.cmImportCOE = new System.Windows.Forms.ToolStripMenuItem();
			this.cmExportCOE = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.cmDefineUCS = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
			this.cmCreateLine = new System.Windows.Forms.ToolStripMenuItem();
			this.cmCreatePolyline = new System.Windows.Forms.ToolStripMenuItem();
			this.cmCreateArc3P = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
			this.cmCreateCylinder = new System.Windows.Forms.ToolStripMenuItem();
			this.cmCreateElbow = new System.Windows.Forms.ToolStripMenuItem();
			this.cmCreateReducer = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
			this.cmCreateBox = new System.Windows.Forms.ToolStripMenuItem();
			this.cmCreatePatch = new System.Windows.Forms.ToolStripMenuItem();
			this.cmCreateExtrusion = new System.Windows.Forms.ToolStripMenuItem();
			this.cmPulldownClashing = new System.Windows.Forms.ToolStripMenuItem();
			this.cmClashManager = new System.Windows.Forms.ToolStripMenuItem();
			this.cmCellDecompose = new System.Windows.Forms.ToolStripMenuItem();
			this.cmPulldownTruSpace = new System.Windows.Forms.ToolStripMenuItem();
			this.cmTruSpaceOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.cmTruSpaceClose = new System.Windows.Forms.ToolStripMenuItem();
			this.cmTruSpaceShow = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
			this.cmKeyPlanOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.cmKeyPlanClose = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
			this.cmTruSpaceToggle = new System.Windows.Forms.ToolStripMenuItem();
			this.testDebugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cmRenderAsBitmap = new System.Windows.Forms.ToolStripMenuItem();
			this.cmRenderAsPoints = new System.Windows.Forms.ToolStripMenuItem();
			this.cmRenderAsPoints1 = new System.Windows.Forms.ToolStripMenuItem();
			this.cmRenderAsBlocks = new System.Windows.Forms.ToolStripMenuItem();
			this.cmSaveBitmap = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.cmTest1 = new System.Windows.Forms.ToolStripMenuItem();
			this.cmTest2 = new System.Windows.Forms.ToolStripMenuItem();
			this.cmTest3 = new System.Windows.Forms.ToolStripMenuItem();
			this.cmTest4 = new System.Windows.Forms.ToolStripMenuItem();
			this.cmPulldownWindows = new System.Windows.Forms.ToolStripMenuItem();
			this.cmWindowSplitVertical = new System.Windows.Forms.ToolStripMenuItem();
			this.cmWindowSplitHorizontal = new System.Windows.Forms.ToolStripMenuItem();
			this.cmWindowStandard4View = new System.Windows.Forms.ToolStripMenuItem();
			this.cmWindowRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.cmPulldownHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.cmHelpContents = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
			this.cmAbout = new System.Windows.Forms.ToolStripMenuItem();
			this.cmCloudWorxSDKRef = new System.Windows.Forms.ToolStripMenuItem();
			this.cmDefectReport = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1_tool_Panels.Panel1.SuspendLayout();
			this.splitContainer1_tool_Panels.Panel2.SuspendLayout();
			this.splitContainer1_tool_Panels.SuspendLayout();
			this.mainTool.SuspendLayout();
			this.splitContainer2_Main_Status.Panel1.SuspendLayout();
			this.splitContainer2_Main_Status.Panel2.SuspendLayout();
			this.splitContainer2_Main_Status.SuspendLayout();
			this.splitContainer3_Rendering_Panels.Panel1.SuspendLayout();
			this.splitContainer3_Rendering_Panels.Panel2.SuspendLayout();
			this.splitContainer3_Rendering_Panels.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1_tool_Panels
			// 
			this.splitContainer1_tool_Panels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1_tool_Panels.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1_tool_Panels.IsSplitterFixed = true;
			this.splitContainer1_tool_Panels.Location = new System.Drawing.Point(0, 24);
			this.splitContainer1_tool_Panels.Name = "splitContainer1_tool_Panels";
			this.splitContainer1_tool_Panels.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1_tool_Panels.Panel1
			// 
			this.splitContainer1_tool_Panels.Panel1.Controls.Add(this.mainTool);
			// 
			// splitContainer1_tool_Panels.Panel2
			// 
			this.splitContainer1_tool_Panels.Panel2.Controls.Add(this.splitContainer2_Main_Status);
			this.splitContainer1_tool_Panels.Size = new System.Drawing.Size(1110, 716);
			this.splitContainer1_tool_Panels.SplitterDistance = 25;
			this.splitContainer1_tool_Panels.TabIndex = 1;
			// 
			// mainTool
			// 
			this.mainTool.AutoSize = false;
			this.mainTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cwImportMSView,
            this.cwImportMS50,
            this.toolStripSeparator29,
            this.cwOpenProject,
            this.cwSaveProject,
            this.cwCloseProject,
            this.toolStripSeparator1,
            this.viewPickButton,
            this.viewButton,
            this.viewTargetButton,
            this.toolStripSeparator16,
            this.viewZoomButton,
            this.viewPanButton,
            this.viewRotateButton,
            this.zoomAllButton,
            this.toolStripSeparator3,
            this.perspectiveButton,
            this.parallelButton,
            this.toolStripSeparator27,
            this.cwRenderLines,
            this.cwRenderAutoShade,
            this.cwRenderBoth,
            this.toolStripSeparator4,
            this.cmViewVisible,
            this.cmViewSelectable,
            this.toolStripSeparator2,
            this.cwregen,
            this.cwColorRgb,
            this.cwColorInt,
            this.cwColorGray,
            this.toolStripSeparator5,
            this.cwClipManager,
            this.cwLimitBox,
            this.cwSectionView,
            this.cwSlice,
            this.cwSliceForward,
            this.cwSliceBackward,
            this.cwFence,
            this.toolStripSeparator22,
            this.cwFindPipe,
            this.cwFindPatch,
            this.cwConnectPipe,
            this.cwFindFlange,
            this.cwFitSection,
            this.cwFindSteel,
            this.toolStripSeparator26,
            this.cwClashManager,
            this.toolStripSeparator23,
            this.cwTruSpaceOpen,
            this.cwKeyPlanOpen});
			this.mainTool.Location = new System.Drawing.Point(0, 0);
			this.mainTool.Name = "mainTool";
			this.mainTool.Size = new System.Drawing.Size(1110, 25);
			this.mainTool.Stretch = true;
			this.mainTool.TabIndex = 271;
			this.mainTool.Text = "Main";
			// 
			// cwImportMSView
			// 
			this.cwImportMSView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwImportMSView.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msviewref16;
			this.cwImportMSView.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwImportMSView.Name = "cwImportMSView";
			this.cwImportMSView.Size = new System.Drawing.Size(23, 22);
			this.cwImportMSView.Text = "Import ModelSpace View";
			this.cwImportMSView.Click += new System.EventHandler(this.cwImportMSView_Click);
			// 
			// cwImportMS50
			// 
			this.cwImportMS50.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwImportMS50.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msopenhexml;
			this.cwImportMS50.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwImportMS50.Name = "cwImportMS50";
			this.cwImportMS50.Size = new System.Drawing.Size(23, 22);
			this.cwImportMS50.Text = "Open MS50...";
			this.cwImportMS50.Click += new System.EventHandler(this.cwImportMS50_Click);
			// 
			// toolStripSeparator29
			// 
			this.toolStripSeparator29.Name = "toolStripSeparator29";
			this.toolStripSeparator29.Size = new System.Drawing.Size(6, 25);
			// 
			// cwOpenProject
			// 
			this.cwOpenProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwOpenProject.Image = StringTable.msviewopen16;
			this.cwOpenProject.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwOpenProject.Name = "cwOpenProject";
			this.cwOpenProject.Size = new System.Drawing.Size(23, 22);
			this.cwOpenProject.Text = "Open Project";
			this.cwOpenProject.Click += new System.EventHandler(this.cwOpenProject_Click);
			// 
			// cwSaveProject
			// 
			this.cwSaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwSaveProject.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.mssaveproject16;
			this.cwSaveProject.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwSaveProject.Name = "cwSaveProject";
			this.cwSaveProject.Size = new System.Drawing.Size(23, 22);
			this.cwSaveProject.Text = "Save Project";
			this.cwSaveProject.Click += new System.EventHandler(this.cwSaveProject_Click);
			// 
			// cwCloseProject
			// 
			this.cwCloseProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwCloseProject.Image = StringTable.msviewclose16;
			this.cwCloseProject.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwCloseProject.Name = "cwCloseProject";
			this.cwCloseProject.Size = new System.Drawing.Size(23, 22);
			this.cwCloseProject.Text = "Close Project";
			this.cwCloseProject.Click += new System.EventHandler(this.cwCloseProject_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// viewPickButton
			// 
			this.viewPickButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.viewPickButton.Image = StringTable.viewPick16;
			this.viewPickButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.viewPickButton.Name = "viewPickButton";
			this.viewPickButton.Size = new System.Drawing.Size(23, 22);
			this.viewPickButton.Text = "Pick Mode";
			this.viewPickButton.Click += new System.EventHandler(this.viewPickButton_Click);
			// 
			// viewButton
			// 
			this.viewButton.Checked = true;
			this.viewButton.CheckState = System.Windows.Forms.CheckState.Checked;
			this.viewButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.viewButton.Image = StringTable.viewMode16;
			this.viewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.viewButton.Name = "viewButton";
			this.viewButton.Size = new System.Drawing.Size(23, 22);
			this.viewButton.Text = "Navigate View";
			this.viewButton.Click += new System.EventHandler(this.viewButton_Click);
			// 
			// viewTargetButton
			// 
			this.viewTargetButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.viewTargetButton.Image = StringTable.viewTarget16;
			this.viewTargetButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.viewTargetButton.Name = "viewTargetButton";
			this.viewTargetButton.Size = new System.Drawing.Size(23, 22);
			this.viewTargetButton.Text = "Seek Target";
			this.viewTargetButton.Click += new System.EventHandler(this.viewTargetButton_Click);
			// 
			// toolStripSeparator16
			// 
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			this.toolStripSeparator16.Size = new System.Drawing.Size(6, 25);
			// 
			// viewZoomButton
			// 
			this.viewZoomButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.viewZoomButton.Image = StringTable.viewZoom16;
			this.viewZoomButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.viewZoomButton.Name = "viewZoomButton";
			this.viewZoomButton.Size = new System.Drawing.Size(23, 22);
			this.viewZoomButton.Text = "Zoom View";
			this.viewZoomButton.Click += new System.EventHandler(this.viewZoomButton_Click);
			// 
			// viewPanButton
			// 
			this.viewPanButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.viewPanButton.Image = StringTable.viewPan16;
			this.viewPanButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.viewPanButton.Name = "viewPanButton";
			this.viewPanButton.Size = new System.Drawing.Size(23, 22);
			this.viewPanButton.Text = "Pan View";
			this.viewPanButton.Click += new System.EventHandler(this.viewPanButton_Click);
			// 
			// viewRotateButton
			// 
			this.viewRotateButton.CheckOnClick = true;
			this.viewRotateButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.viewRotateButton.Image = StringTable.viewRotate16;
			this.viewRotateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.viewRotateButton.Name = "viewRotateButton";
			this.viewRotateButton.Size = new System.Drawing.Size(23, 22);
			this.viewRotateButton.Text = "Rotate View";
			this.viewRotateButton.Click += new System.EventHandler(this.viewRotateButton_Click);
			// 
			// zoomAllButton
			// 
			this.zoomAllButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.zoomAllButton.Image = StringTable.viewZoomAll16;
			this.zoomAllButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.zoomAllButton.Name = "zoomAllButton";
			this.zoomAllButton.Size = new System.Drawing.Size(23, 22);
			this.zoomAllButton.Text = "Fit In View";
			this.zoomAllButton.Click += new System.EventHandler(this.viewAllButton_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// perspectiveButton
			// 
			this.perspectiveButton.Checked = true;
			this.perspectiveButton.CheckState = System.Windows.Forms.CheckState.Checked;
			this.perspectiveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.perspectiveButton.Image = StringTable.viewPerspective16;
			this.perspectiveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.perspectiveButton.Name = "perspectiveButton";
			this.perspectiveButton.Size = new System.Drawing.Size(23, 22);
			this.perspectiveButton.Text = "Perspective";
			this.perspectiveButton.Click += new System.EventHandler(this.perspectiveButton_Click);
			// 
			// parallelButton
			// 
			this.parallelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.parallelButton.Image = StringTable.viewParallel16;
			this.parallelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.parallelButton.Name = "parallelButton";
			this.parallelButton.Size = new System.Drawing.Size(23, 22);
			this.parallelButton.Text = "Orthographic";
			this.parallelButton.Click += new System.EventHandler(this.parallelButton_Click);
			// 
			// toolStripSeparator27
			// 
			this.toolStripSeparator27.Name = "toolStripSeparator27";
			this.toolStripSeparator27.Size = new System.Drawing.Size(6, 25);
			// 
			// cwRenderLines
			// 
			this.cwRenderLines.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwRenderLines.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.renderLines16;
			this.cwRenderLines.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwRenderLines.Name = "cwRenderLines";
			this.cwRenderLines.Size = new System.Drawing.Size(23, 22);
			this.cwRenderLines.Text = "Profile/Lines Mode";
			this.cwRenderLines.Click += new System.EventHandler(this.cwRenderLines_Click);
			// 
			// cwRenderAutoShade
			// 
			this.cwRenderAutoShade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwRenderAutoShade.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.renderAuto16;
			this.cwRenderAutoShade.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwRenderAutoShade.Name = "cwRenderAutoShade";
			this.cwRenderAutoShade.Size = new System.Drawing.Size(23, 22);
			this.cwRenderAutoShade.Text = "Smooth/Realistic Mode";
			this.cwRenderAutoShade.Click += new System.EventHandler(this.cwRenderAutoShade_Click);
			// 
			// cwRenderBoth
			// 
			this.cwRenderBoth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwRenderBoth.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.renderAll16;
			this.cwRenderBoth.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwRenderBoth.Name = "cwRenderBoth";
			this.cwRenderBoth.Size = new System.Drawing.Size(23, 22);
			this.cwRenderBoth.Text = "Smooth+Lines Mode";
			this.cwRenderBoth.Click += new System.EventHandler(this.cwRenderBoth_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// cmViewVisible
			// 
			this.cmViewVisible.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cmViewVisible.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.viewVisible16;
			this.cmViewVisible.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmViewVisible.Name = "cmViewVisible";
			this.cmViewVisible.Size = new System.Drawing.Size(23, 22);
			this.cmViewVisible.Text = "Point Display On/Off";
			this.cmViewVisible.Click += new System.EventHandler(this.cwViewVisible_Click);
			// 
			// cmViewSelectable
			// 
			this.cmViewSelectable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cmViewSelectable.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.viewSelectable16;
			this.cmViewSelectable.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cmViewSelectable.Name = "cmViewSelectable";
			this.cmViewSelectable.Size = new System.Drawing.Size(23, 22);
			this.cmViewSelectable.Text = "Point Selectability On/Off";
			this.cmViewSelectable.Click += new System.EventHandler(this.cwViewSelectable_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// cwregen
			// 
			this.cwregen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwregen.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.mscloudregen16;
			this.cwregen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwregen.Name = "cwregen";
			this.cwregen.Size = new System.Drawing.Size(23, 22);
			this.cwregen.Text = "Regenerate Point Clouds";
			this.cwregen.Click += new System.EventHandler(this.cwregen_Click);
			// 
			// cwColorRgb
			// 
			this.cwColorRgb.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwColorRgb.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.mscolorrgb16;
			this.cwColorRgb.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwColorRgb.Name = "cwColorRgb";
			this.cwColorRgb.Size = new System.Drawing.Size(23, 22);
			this.cwColorRgb.Text = "Color From Scanner";
			this.cwColorRgb.Click += new System.EventHandler(this.cwColorRgb_Click);
			// 
			// cwColorInt
			// 
			this.cwColorInt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwColorInt.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.mscolorint16;
			this.cwColorInt.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwColorInt.Name = "cwColorInt";
			this.cwColorInt.Size = new System.Drawing.Size(23, 22);
			this.cwColorInt.Text = "Intensity (Hue)";
			this.cwColorInt.Click += new System.EventHandler(this.cwColorInt_Click);
			// 
			// cwColorGray
			// 
			this.cwColorGray.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwColorGray.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.mscolorgray16;
			this.cwColorGray.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwColorGray.Name = "cwColorGray";
			this.cwColorGray.Size = new System.Drawing.Size(23, 22);
			this.cwColorGray.Text = "Intensity (Grayscale)";
			this.cwColorGray.Click += new System.EventHandler(this.cwColorGray_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// cwClipManager
			// 
			this.cwClipManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwClipManager.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.mscutplanes16;
			this.cwClipManager.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwClipManager.Name = "cwClipManager";
			this.cwClipManager.Size = new System.Drawing.Size(23, 22);
			this.cwClipManager.Text = "Clipping Manager";
			this.cwClipManager.Click += new System.EventHandler(this.cwClipManager_Click);
			// 
			// cwLimitBox
			// 
			this.cwLimitBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwLimitBox.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipbbox16;
			this.cwLimitBox.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwLimitBox.Name = "cwLimitBox";
			this.cwLimitBox.Size = new System.Drawing.Size(23, 22);
			this.cwLimitBox.Text = "Define Limit Box";
			this.cwLimitBox.Click += new System.EventHandler(this.cwLimitBox_Click);
			// 
			// cwSectionView
			// 
			this.cwSectionView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwSectionView.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipsection16;
			this.cwSectionView.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwSectionView.Name = "cwSectionView";
			this.cwSectionView.Size = new System.Drawing.Size(23, 22);
			this.cwSectionView.Text = "Define Section View";
			this.cwSectionView.Click += new System.EventHandler(this.cwSectionView_Click);
			// 
			// cwSlice
			// 
			this.cwSlice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwSlice.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipslice16;
			this.cwSlice.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwSlice.Name = "cwSlice";
			this.cwSlice.Size = new System.Drawing.Size(23, 22);
			this.cwSlice.Text = "Define Slice";
			this.cwSlice.Click += new System.EventHandler(this.cwSlice_Click);
			// 
			// cwSliceForward
			// 
			this.cwSliceForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwSliceForward.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipslicefwd16;
			this.cwSliceForward.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwSliceForward.Name = "cwSliceForward";
			this.cwSliceForward.Size = new System.Drawing.Size(23, 22);
			this.cwSliceForward.Text = "Move Slice Forward";
			this.cwSliceForward.Click += new System.EventHandler(this.cwSliceForward_Click);
			// 
			// cwSliceBackward
			// 
			this.cwSliceBackward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwSliceBackward.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipslicebck16;
			this.cwSliceBackward.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwSliceBackward.Name = "cwSliceBackward";
			this.cwSliceBackward.Size = new System.Drawing.Size(23, 22);
			this.cwSliceBackward.Text = "Move Slice Backward";
			this.cwSliceBackward.Click += new System.EventHandler(this.cwSliceBackward_Click);
			// 
			// cwFence
			// 
			this.cwFence.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwFence.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msfence16;
			this.cwFence.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwFence.Name = "cwFence";
			this.cwFence.Size = new System.Drawing.Size(23, 22);
			this.cwFence.Text = "Define Fence";
			this.cwFence.Click += new System.EventHandler(this.cwFence_Click);
			// 
			// toolStripSeparator22
			// 
			this.toolStripSeparator22.Name = "toolStripSeparator22";
			this.toolStripSeparator22.Size = new System.Drawing.Size(6, 25);
			// 
			// cwFindPipe
			// 
			this.cwFindPipe.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwFindPipe.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msfitpipe16;
			this.cwFindPipe.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwFindPipe.Name = "cwFindPipe";
			this.cwFindPipe.Size = new System.Drawing.Size(23, 22);
			this.cwFindPipe.Text = "Find Pipe";
			this.cwFindPipe.Click += new System.EventHandler(this.cwGrowCylinder_Click);
			// 
			// cwFindPatch
			// 
			this.cwFindPatch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwFindPatch.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msfitpatch16;
			this.cwFindPatch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwFindPatch.Name = "cwFindPatch";
			this.cwFindPatch.Size = new System.Drawing.Size(23, 22);
			this.cwFindPatch.Text = "Find Patch";
			this.cwFindPatch.Click += new System.EventHandler(this.cwGrowPatch_Click);
			// 
			// cwConnectPipe
			// 
			this.cwConnectPipe.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwConnectPipe.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msconnpipe16;
			this.cwConnectPipe.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwConnectPipe.Name = "cwConnectPipe";
			this.cwConnectPipe.Size = new System.Drawing.Size(23, 22);
			this.cwConnectPipe.Text = "Connect Piping";
			this.cwConnectPipe.Click += new System.EventHandler(this.cwConnectPipe_Click);
			// 
			// cwFindFlange
			// 
			this.cwFindFlange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwFindFlange.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msfitflange16;
			this.cwFindFlange.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwFindFlange.Name = "cwFindFlange";
			this.cwFindFlange.Size = new System.Drawing.Size(23, 22);
			this.cwFindFlange.Text = "Find Flange";
			this.cwFindFlange.Click += new System.EventHandler(this.cwGrowFlange_Click);
			// 
			// cwFitSection
			// 
			this.cwFitSection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwFitSection.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msfitsection16;
			this.cwFitSection.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwFitSection.Name = "cwFitSection";
			this.cwFitSection.Size = new System.Drawing.Size(23, 22);
			this.cwFitSection.Text = "Fit Section Lines";
			this.cwFitSection.Click += new System.EventHandler(this.cwGrowSectionLines_Click);
			// 
			// cwFindSteel
			// 
			this.cwFindSteel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwFindSteel.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msfitsteel16;
			this.cwFindSteel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwFindSteel.Name = "cwFindSteel";
			this.cwFindSteel.Size = new System.Drawing.Size(23, 22);
			this.cwFindSteel.Text = "Find Steel";
			this.cwFindSteel.Click += new System.EventHandler(this.cwGrowSteel_Click);
			// 
			// toolStripSeparator26
			// 
			this.toolStripSeparator26.Name = "toolStripSeparator26";
			this.toolStripSeparator26.Size = new System.Drawing.Size(6, 25);
			// 
			// cwClashManager
			// 
			this.cwClashManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwClashManager.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msclashmgr16;
			this.cwClashManager.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwClashManager.Name = "cwClashManager";
			this.cwClashManager.Size = new System.Drawing.Size(23, 22);
			this.cwClashManager.Text = "Clash Manager";
			this.cwClashManager.Click += new System.EventHandler(this.cwClashManager_Click);
			// 
			// toolStripSeparator23
			// 
			this.toolStripSeparator23.Name = "toolStripSeparator23";
			this.toolStripSeparator23.Size = new System.Drawing.Size(6, 25);
			// 
			// cwTruSpaceOpen
			// 
			this.cwTruSpaceOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwTruSpaceOpen.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msbvopen16;
			this.cwTruSpaceOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwTruSpaceOpen.Name = "cwTruSpaceOpen";
			this.cwTruSpaceOpen.Size = new System.Drawing.Size(23, 22);
			this.cwTruSpaceOpen.Text = "Open TruSpace";
			this.cwTruSpaceOpen.Click += new System.EventHandler(this.cwTruSpaceOpen_Click);
			// 
			// cwKeyPlanOpen
			// 
			this.cwKeyPlanOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cwKeyPlanOpen.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.mskpopen16;
			this.cwKeyPlanOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cwKeyPlanOpen.Name = "cwKeyPlanOpen";
			this.cwKeyPlanOpen.Size = new System.Drawing.Size(23, 22);
			this.cwKeyPlanOpen.Text = "Open KeyPlan";
			this.cwKeyPlanOpen.Click += new System.EventHandler(this.cwKeyPlanOpen_Click);
			// 
			// splitContainer2_Main_Status
			// 
			this.splitContainer2_Main_Status.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2_Main_Status.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer2_Main_Status.IsSplitterFixed = true;
			this.splitContainer2_Main_Status.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2_Main_Status.Margin = new System.Windows.Forms.Padding(0);
			this.splitContainer2_Main_Status.Name = "splitContainer2_Main_Status";
			this.splitContainer2_Main_Status.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2_Main_Status.Panel1.Controls.Add(this.splitContainer3_Rendering_Panels);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2_Main_Status.Panel2.Controls.Add(this.statusStrip1);
			this.splitContainer2_Main_Status.Size = new System.Drawing.Size(1110, 687);
			this.splitContainer2_Main_Status.SplitterDistance = 658;
			this.splitContainer2_Main_Status.TabIndex = 0;
			// 
			// splitContainer3
			// 
			this.splitContainer3_Rendering_Panels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer3_Rendering_Panels.Location = new System.Drawing.Point(0, 0);
			this.splitContainer3_Rendering_Panels.Margin = new System.Windows.Forms.Padding(0);
			this.splitContainer3_Rendering_Panels.Name = "splitContainer3_Rendering_Panels";
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3_Rendering_Panels.Panel1.Controls.Add(this.tempRenderingViewport);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3_Rendering_Panels.Panel2.AutoScroll = true;
			this.splitContainer3_Rendering_Panels.Panel2.Controls.Add(this.usercontrol_SidePanel);
			this.splitContainer3_Rendering_Panels.Size = new System.Drawing.Size(1110, 658);
			this.splitContainer3_Rendering_Panels.SplitterDistance = 782;
			this.splitContainer3_Rendering_Panels.TabIndex = 0;
			// 
			// tempRenderingViewport
			// 
			this.tempRenderingViewport.BackColor = System.Drawing.Color.Black;
			this.tempRenderingViewport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tempRenderingViewport.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tempRenderingViewport.Location = new System.Drawing.Point(0, 0);
			this.tempRenderingViewport.Name = "tempRenderingViewport";
			this.tempRenderingViewport.Size = new System.Drawing.Size(782, 658);
			this.tempRenderingViewport.TabIndex = 1;
			// 
			// usercontrol_SidePanel
			// 
			this.usercontrol_SidePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.usercontrol_SidePanel.Location = new System.Drawing.Point(0, 0);
			this.usercontrol_SidePanel.Name = "usercontrol_SidePanel";
			this.usercontrol_SidePanel.Size = new System.Drawing.Size(324, 658);
			this.usercontrol_SidePanel.TabIndex = 1;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainStatusLabel,
            this.springToolStripStatusLabel,
            this.loadingProgressBar,
            this.statusPanel3,
            this.statusPanel2,
            this.statusPanel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 2);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.ShowItemToolTips = true;
			this.statusStrip1.Size = new System.Drawing.Size(1110, 23);
			this.statusStrip1.TabIndex = 52;
			// 
			// mainStatusLabel
			// 
			this.mainStatusLabel.Name = "mainStatusLabel";
			this.mainStatusLabel.Size = new System.Drawing.Size(0, 18);
			// 
			// springToolStripStatusLabel
			// 
			this.springToolStripStatusLabel.Name = "springToolStripStatusLabel";
			this.springToolStripStatusLabel.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.springToolStripStatusLabel.Size = new System.Drawing.Size(920, 18);
			this.springToolStripStatusLabel.Spring = true;
			// 
			// loadingProgressBar
			// 
			this.loadingProgressBar.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.loadingProgressBar.Name = "loadingProgressBar";
			this.loadingProgressBar.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.loadingProgressBar.Size = new System.Drawing.Size(5, 17);
			this.loadingProgressBar.Visible = false;
			// 
			// statusPanel3
			// 
			this.statusPanel3.AutoSize = false;
			this.statusPanel3.AutoToolTip = true;
			this.statusPanel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
			this.statusPanel3.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
						| System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
						| System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.statusPanel3.Margin = new System.Windows.Forms.Padding(0, 3, 5, 2);
			this.statusPanel3.Name = "statusPanel3";
			this.statusPanel3.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.statusPanel3.Size = new System.Drawing.Size(48, 18);
			this.statusPanel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// statusPanel2
			// 
			this.statusPanel2.AutoSize = false;
			this.statusPanel2.AutoToolTip = true;
			this.statusPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.statusPanel2.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
						| System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
						| System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.statusPanel2.Margin = new System.Windows.Forms.Padding(0, 3, 5, 2);
			this.statusPanel2.Name = "statusPanel2";
			this.statusPanel2.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.statusPanel2.Size = new System.Drawing.Size(48, 18);
			this.statusPanel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// statusPanel1
			// 
			this.statusPanel1.AutoSize = false;
			this.statusPanel1.AutoToolTip = true;
			this.statusPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.statusPanel1.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
						| System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
						| System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
			this.statusPanel1.Margin = new System.Windows.Forms.Padding(0, 3, 5, 2);
			this.statusPanel1.Name = "statusPanel1";
			this.statusPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.statusPanel1.Size = new System.Drawing.Size(64, 18);
			this.statusPanel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmPulldownFile,
            this.cmPulldownView,
            this.cmPulldownClipping,
            this.cmPulldownQuery,
            this.cmPulldownFitting,
            this.cmPulldownGeometry,
            this.cmPulldownClashing,
            this.cmPulldownTruSpace,
            this.testDebugToolStripMenuItem,
            this.cmPulldownWindows,
            this.cmPulldownHelp});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1110, 24);
			this.menuStrip1.TabIndex = 2;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// cmPulldownFile
			// 
			this.cmPulldownFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmImportMSView,
            this.cmImportMS50,
            this.toolStripSeparator15,
            this.cmOpenProject,
            this.cmCloseProject,
            this.cmSaveProject,
            this.cmSaveProjectAs,
            this.toolStripSeparator6,
            this.cmSwExplorer,
            this.cmConfigDb,
            this.toolStripSeparator7,
            this.cmSnapVisible,
            this.cmPreferences,
            this.toolStripSeparator8,
            this.cmExit});
			this.cmPulldownFile.Name = "cmPulldownFile";
			this.cmPulldownFile.Size = new System.Drawing.Size(35, 20);
			this.cmPulldownFile.Text = "File";
			// 
			// cmImportMSView
			// 
			this.cmImportMSView.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msviewref16;
			this.cmImportMSView.Name = "cmImportMSView";
			this.cmImportMSView.Size = new System.Drawing.Size(203, 22);
			this.cmImportMSView.Text = "Import ModelSpace View...";
			this.cmImportMSView.Click += new System.EventHandler(this.cwImportMSView_Click);
			// 
			// cmImportMS50
			// 
			this.cmImportMS50.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msopenhexml;
			this.cmImportMS50.Name = "cmImportMS50";
			this.cmImportMS50.Size = new System.Drawing.Size(203, 22);
			this.cmImportMS50.Text = "Open MS50...";
			this.cmImportMS50.Click += new System.EventHandler(this.cwImportMS50_Click);
			// 
			// toolStripSeparator15
			// 
			this.toolStripSeparator15.Name = "toolStripSeparator15";
			this.toolStripSeparator15.Size = new System.Drawing.Size(200, 6);
			// 
			// cmOpenProject
			// 
			this.cmOpenProject.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msviewopen16;
			this.cmOpenProject.Name = "cmOpenProject";
			this.cmOpenProject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.cmOpenProject.Size = new System.Drawing.Size(203, 22);
			this.cmOpenProject.Text = "Open Project...";
			this.cmOpenProject.Click += new System.EventHandler(this.cwOpenProject_Click);
			// 
			// cmCloseProject
			// 
			this.cmCloseProject.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msviewclose16;
			this.cmCloseProject.Name = "cmCloseProject";
			this.cmCloseProject.Size = new System.Drawing.Size(203, 22);
			this.cmCloseProject.Text = "Close Project";
			this.cmCloseProject.Click += new System.EventHandler(this.cwCloseProject_Click);
			// 
			// cmSaveProject
			// 
			this.cmSaveProject.Name = "cmSaveProject";
			this.cmSaveProject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.cmSaveProject.Size = new System.Drawing.Size(203, 22);
			this.cmSaveProject.Text = "Save Project";
			this.cmSaveProject.Click += new System.EventHandler(this.cwSaveProject_Click);
			// 
			// cmSaveProjectAs
			// 
			this.cmSaveProjectAs.Name = "cmSaveProjectAs";
			this.cmSaveProjectAs.Size = new System.Drawing.Size(203, 22);
			this.cmSaveProjectAs.Text = "Save Project As...";
			this.cmSaveProjectAs.Click += new System.EventHandler(this.cwSaveProjectAs_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(200, 6);
			// 
			// cmSwExplorer
			// 
			this.cmSwExplorer.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msswmgr16;
			this.cmSwExplorer.Name = "cmSwExplorer";
			this.cmSwExplorer.Size = new System.Drawing.Size(203, 22);
			this.cmSwExplorer.Text = "ScanWorld Explorer...";
			this.cmSwExplorer.Click += new System.EventHandler(this.cwScanworlds_Click);
			// 
			// cmConfigDb
			// 
			this.cmConfigDb.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msdbcfg16;
			this.cmConfigDb.Name = "cmConfigDb";
			this.cmConfigDb.Size = new System.Drawing.Size(203, 22);
			this.cmConfigDb.Text = "Configure Databases...";
			this.cmConfigDb.Click += new System.EventHandler(this.cwConfigDb_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(200, 6);
			// 
			// cmSnapVisible
			// 
			this.cmSnapVisible.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.mshidesnap16;
			this.cmSnapVisible.Name = "cmSnapVisible";
			this.cmSnapVisible.Size = new System.Drawing.Size(203, 22);
			this.cmSnapVisible.Text = "Snap/Visibility...";
			this.cmSnapVisible.Click += new System.EventHandler(this.cwSnapVisible_Click);
			// 
			// cmPreferences
			// 
			this.cmPreferences.Name = "cmPreferences";
			this.cmPreferences.Size = new System.Drawing.Size(203, 22);
			this.cmPreferences.Text = "Preferences...";
			this.cmPreferences.Click += new System.EventHandler(this.cwPreferences_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(200, 6);
			// 
			// cmExit
			// 
			this.cmExit.Name = "cmExit";
			this.cmExit.Size = new System.Drawing.Size(203, 22);
			this.cmExit.Text = "Exit";
			this.cmExit.Click += new System.EventHandler(this.cwExitApplication_Click);
			// 
			// cmPulldownView
			// 
			this.cmPulldownView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmLoadLimits,
            this.cmRegen,
            this.toolStripSeparator12,
            this.cmColorMapping,
            this.toolStripSeparator9,
            this.cmPointDensityOff,
            this.cmPointDensity1,
            this.cmPointDensity2,
            this.cmPointDensity3,
            this.cmPointDensity4,
            this.toolStripMenuItem2,
            this.cmDisplayThickerPoints,
            this.cmDisplayThinnerPoints,
            this.toolStripSeparator11,
            this.cmClearSelection,
            this.cmDeleteSelection,
            this.cmDeleteAll,
            this.toolStripSeparator10,
            this.cmPointInfo,
            this.toolStripSeparator28,
            this.cmClippingVolume});
			this.cmPulldownView.Name = "cmPulldownView";
			this.cmPulldownView.Size = new System.Drawing.Size(41, 20);
			this.cmPulldownView.Text = "View";
			// 
			// cmLoadLimits
			// 
			this.cmLoadLimits.Name = "cmLoadLimits";
			this.cmLoadLimits.Size = new System.Drawing.Size(223, 22);
			this.cmLoadLimits.Text = "Set Load Limit";
			this.cmLoadLimits.Click += new System.EventHandler(this.cwLoadMax_Click);
			// 
			// cmRegen
			// 
			this.cmRegen.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.mscloudregen16;
			this.cmRegen.Name = "cmRegen";
			this.cmRegen.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.cmRegen.Size = new System.Drawing.Size(223, 22);
			this.cmRegen.Text = "Regenerate Point Clouds";
			this.cmRegen.Click += new System.EventHandler(this.cwregen_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(220, 6);
			// 
			// cmColorMapping
			// 
			this.cmColorMapping.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.mscolormap16;
			this.cmColorMapping.Name = "cmColorMapping";
			this.cmColorMapping.Size = new System.Drawing.Size(223, 22);
			this.cmColorMapping.Text = "Color Mapping...";
			this.cmColorMapping.Click += new System.EventHandler(this.cwColormap_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(220, 6);
			// 
			// cmPointDensityOff
			// 
			this.cmPointDensityOff.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.mspointsp016;
			this.cmPointDensityOff.Name = "cmPointDensityOff";
			this.cmPointDensityOff.Size = new System.Drawing.Size(223, 22);
			this.cmPointDensityOff.Text = "Point Density Off";
			this.cmPointDensityOff.Click += new System.EventHandler(this.cwPointDensity0_Click);
			// 
			// cmPointDensity1
			// 
			this.cmPointDensity1.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.mspointsp116;
			this.cmPointDensity1.Name = "cmPointDensity1";
			this.cmPointDensity1.Size = new System.Drawing.Size(223, 22);
			this.cmPointDensity1.Text = "Point Density Level 1";
			this.cmPointDensity1.Click += new System.EventHandler(this.cwPointDensity1_Click);
			// 
			// cmPointDensity2
			// 
			this.cmPointDensity2.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.mspointsp216;
			this.cmPointDensity2.Name = "cmPointDensity2";
			this.cmPointDensity2.Size = new System.Drawing.Size(223, 22);
			this.cmPointDensity2.Text = "Point Density Level 2";
			this.cmPointDensity2.Click += new System.EventHandler(this.cwPointDensity2_Click);
			// 
			// cmPointDensity3
			// 
			this.cmPointDensity3.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.mspointsp316;
			this.cmPointDensity3.Name = "cmPointDensity3";
			this.cmPointDensity3.Size = new System.Drawing.Size(223, 22);
			this.cmPointDensity3.Text = "Point Density Level 3";
			this.cmPointDensity3.Click += new System.EventHandler(this.cwPointDensity3_Click);
			// 
			// cmPointDensity4
			// 
			this.cmPointDensity4.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.mspointsp416;
			this.cmPointDensity4.Name = "cmPointDensity4";
			this.cmPointDensity4.Size = new System.Drawing.Size(223, 22);
			this.cmPointDensity4.Text = "Point Density Level 4";
			this.cmPointDensity4.Click += new System.EventHandler(this.cwPointDensity4_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(220, 6);
			// 
			// cmDisplayThickerPoints
			// 
			this.cmDisplayThickerPoints.Name = "cmDisplayThickerPoints";
			this.cmDisplayThickerPoints.Size = new System.Drawing.Size(223, 22);
			this.cmDisplayThickerPoints.Text = "Display Thicker Points";
			this.cmDisplayThickerPoints.Click += new System.EventHandler(this.cwPointThick_Click);
			// 
			// cmDisplayThinnerPoints
			// 
			this.cmDisplayThinnerPoints.Name = "cmDisplayThinnerPoints";
			this.cmDisplayThinnerPoints.Size = new System.Drawing.Size(223, 22);
			this.cmDisplayThinnerPoints.Text = "Display Thinner Points";
			this.cmDisplayThinnerPoints.Click += new System.EventHandler(this.cwPointThin_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(220, 6);
			// 
			// cmClearSelection
			// 
			this.cmClearSelection.Name = "cmClearSelection";
			this.cmClearSelection.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space)));
			this.cmClearSelection.Size = new System.Drawing.Size(223, 22);
			this.cmClearSelection.Text = "Clear Selection";
			this.cmClearSelection.Click += new System.EventHandler(this.cwClearSelection_Click);
			// 
			// cmDeleteSelection
			// 
			this.cmDeleteSelection.Name = "cmDeleteSelection";
			this.cmDeleteSelection.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.cmDeleteSelection.Size = new System.Drawing.Size(223, 22);
			this.cmDeleteSelection.Text = "&Delete Selection";
			this.cmDeleteSelection.Click += new System.EventHandler(this.cwDeleteSelection_Click);
			// 
			// cmDeleteAll
			// 
			this.cmDeleteAll.Name = "cmDeleteAll";
			this.cmDeleteAll.Size = new System.Drawing.Size(223, 22);
			this.cmDeleteAll.Text = "Delete All";
			this.cmDeleteAll.Click += new System.EventHandler(this.cwDeleteAll_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(220, 6);
			// 
			// cmPointInfo
			// 
			this.cmPointInfo.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.mspointinfo16;
			this.cmPointInfo.Name = "cmPointInfo";
			this.cmPointInfo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
			this.cmPointInfo.Size = new System.Drawing.Size(223, 22);
			this.cmPointInfo.Text = "Point Cloud Information";
			this.cmPointInfo.Click += new System.EventHandler(this.cwPointInfo_Click);
			// 
			// toolStripSeparator28
			// 
			this.toolStripSeparator28.Name = "toolStripSeparator28";
			this.toolStripSeparator28.Size = new System.Drawing.Size(220, 6);
			// 
			// cmClippingVolume
			// 
			this.cmClippingVolume.Name = "cmClippingVolume";
			this.cmClippingVolume.Size = new System.Drawing.Size(223, 22);
			this.cmClippingVolume.Text = "Clipping Volume";
			this.cmClippingVolume.Click += new System.EventHandler(this.cwClippingVolume_Click);
			// 
			// cmPulldownClipping
			// 
			this.cmPulldownClipping.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmClipManager,
            this.toolStripSeparator13,
            this.cmLimitBox,
            this.cmSectionView,
            this.cmSlice,
            this.cmFence,
            this.cmClipFromSelection});
			this.cmPulldownClipping.Name = "cmPulldownClipping";
			this.cmPulldownClipping.Size = new System.Drawing.Size(56, 20);
			this.cmPulldownClipping.Text = "Clipping";
			// 
			// cmClipManager
			// 
			this.cmClipManager.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.mscutplanes16;
			this.cmClipManager.Name = "cmClipManager";
			this.cmClipManager.Size = new System.Drawing.Size(168, 22);
			this.cmClipManager.Text = "Clipping Manager...";
			this.cmClipManager.Click += new System.EventHandler(this.cwClipManager_Click);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.toolStripSeparator13.Size = new System.Drawing.Size(165, 6);
			// 
			// cmLimitBox
			// 
			this.cmLimitBox.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipbbox16;
			this.cmLimitBox.Name = "cmLimitBox";
			this.cmLimitBox.Size = new System.Drawing.Size(168, 22);
			this.cmLimitBox.Text = "Define Limit Box";
			this.cmLimitBox.Click += new System.EventHandler(this.cwLimitBox_Click);
			// 
			// cmSectionView
			// 
			this.cmSectionView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmSectionViewXP,
            this.cmSectionViewXN,
            this.cmSectionViewYP,
            this.cmSectionViewYN,
            this.cmSectionViewZP,
            this.cmSectionViewZN});
			this.cmSectionView.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipsection16;
			this.cmSectionView.Name = "cmSectionView";
			this.cmSectionView.Size = new System.Drawing.Size(168, 22);
			this.cmSectionView.Text = "Define Section View";
			// 
			// cmSectionViewXP
			// 
			this.cmSectionViewXP.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipsectionxp16;
			this.cmSectionViewXP.Name = "cmSectionViewXP";
			this.cmSectionViewXP.Size = new System.Drawing.Size(126, 22);
			this.cmSectionViewXP.Text = "X Positive";
			this.cmSectionViewXP.Click += new System.EventHandler(this.cwSectionViewXP_Click);
			// 
			// cmSectionViewXN
			// 
			this.cmSectionViewXN.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipsectionxn16;
			this.cmSectionViewXN.Name = "cmSectionViewXN";
			this.cmSectionViewXN.Size = new System.Drawing.Size(126, 22);
			this.cmSectionViewXN.Text = "X Negative";
			this.cmSectionViewXN.Click += new System.EventHandler(this.cwSectionViewXN_Click);
			// 
			// cmSectionViewYP
			// 
			this.cmSectionViewYP.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipsectionyp16;
			this.cmSectionViewYP.Name = "cmSectionViewYP";
			this.cmSectionViewYP.Size = new System.Drawing.Size(126, 22);
			this.cmSectionViewYP.Text = "Y Positive";
			this.cmSectionViewYP.Click += new System.EventHandler(this.cwSectionViewYP_Click);
			// 
			// cmSectionViewYN
			// 
			this.cmSectionViewYN.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipsectionyn16;
			this.cmSectionViewYN.Name = "cmSectionViewYN";
			this.cmSectionViewYN.Size = new System.Drawing.Size(126, 22);
			this.cmSectionViewYN.Text = "Y Negative";
			this.cmSectionViewYN.Click += new System.EventHandler(this.cwSectionViewYN_Click);
			// 
			// cmSectionViewZP
			// 
			this.cmSectionViewZP.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipsectionzp16;
			this.cmSectionViewZP.Name = "cmSectionViewZP";
			this.cmSectionViewZP.Size = new System.Drawing.Size(126, 22);
			this.cmSectionViewZP.Text = "Z Positive";
			this.cmSectionViewZP.Click += new System.EventHandler(this.cwSectionViewZP_Click);
			// 
			// cmSectionViewZN
			// 
			this.cmSectionViewZN.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipsectionzn16;
			this.cmSectionViewZN.Name = "cmSectionViewZN";
			this.cmSectionViewZN.Size = new System.Drawing.Size(126, 22);
			this.cmSectionViewZN.Text = "Z Negative";
			this.cmSectionViewZN.Click += new System.EventHandler(this.cwSectionViewZN_Click);
			// 
			// cmSlice
			// 
			this.cmSlice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmSliceX,
            this.cmSliceY,
            this.cmSliceZ,
            this.cmSliceForward,
            this.cmSliceBackward});
			this.cmSlice.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipslice16;
			this.cmSlice.Name = "cmSlice";
			this.cmSlice.Size = new System.Drawing.Size(168, 22);
			this.cmSlice.Text = "Define Slice";
			// 
			// cmSliceX
			// 
			this.cmSliceX.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipslicex16;
			this.cmSliceX.Name = "cmSliceX";
			this.cmSliceX.Size = new System.Drawing.Size(173, 22);
			this.cmSliceX.Text = "X Axis";
			this.cmSliceX.Click += new System.EventHandler(this.cwSliceX_Click);
			// 
			// cmSliceY
			// 
			this.cmSliceY.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipslicey16;
			this.cmSliceY.Name = "cmSliceY";
			this.cmSliceY.Size = new System.Drawing.Size(173, 22);
			this.cmSliceY.Text = "Y Axis";
			this.cmSliceY.Click += new System.EventHandler(this.cwSliceY_Click);
			// 
			// cmSliceZ
			// 
			this.cmSliceZ.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipslicez16;
			this.cmSliceZ.Name = "cmSliceZ";
			this.cmSliceZ.Size = new System.Drawing.Size(173, 22);
			this.cmSliceZ.Text = "Z Axis";
			this.cmSliceZ.Click += new System.EventHandler(this.cwSliceZ_Click);
			// 
			// cmSliceForward
			// 
			this.cmSliceForward.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipslicefwd16;
			this.cmSliceForward.Name = "cmSliceForward";
			this.cmSliceForward.Size = new System.Drawing.Size(173, 22);
			this.cmSliceForward.Text = "Move Slice Forward";
			this.cmSliceForward.Click += new System.EventHandler(this.cwSliceForward_Click);
			// 
			// cmSliceBackward
			// 
			this.cmSliceBackward.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msclipslicebck16;
			this.cmSliceBackward.Name = "cmSliceBackward";
			this.cmSliceBackward.Size = new System.Drawing.Size(173, 22);
			this.cmSliceBackward.Text = "Move Slice Backward";
			this.cmSliceBackward.Click += new System.EventHandler(this.cwSliceBackward_Click);
			// 
			// cmFence
			// 
			this.cmFence.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmFenceRect,
            this.cmFencePolygon,
            this.cmFenceCircle});
			this.cmFence.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msfence16;
			this.cmFence.Name = "cmFence";
			this.cmFence.Size = new System.Drawing.Size(168, 22);
			this.cmFence.Text = "Define Fence";
			// 
			// cmFenceRect
			// 
			this.cmFenceRect.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msfencerect16;
			this.cmFenceRect.Name = "cmFenceRect";
			this.cmFenceRect.Size = new System.Drawing.Size(122, 22);
			this.cmFenceRect.Text = "Rectangle";
			this.cmFenceRect.Click += new System.EventHandler(this.cwFenceRect_Click);
			// 
			// cmFencePolygon
			// 
			this.cmFencePolygon.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msfencepoly16;
			this.cmFencePolygon.Name = "cmFencePolygon";
			this.cmFencePolygon.Size = new System.Drawing.Size(122, 22);
			this.cmFencePolygon.Text = "Polygon";
			this.cmFencePolygon.Click += new System.EventHandler(this.cwFencePolygon_Click);
			// 
			// cmFenceCircle
			// 
			this.cmFenceCircle.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msfencecirc16;
			this.cmFenceCircle.Name = "cmFenceCircle";
			this.cmFenceCircle.Size = new System.Drawing.Size(122, 22);
			this.cmFenceCircle.Text = "Circle";
			this.cmFenceCircle.Click += new System.EventHandler(this.cwFenceCircle_Click);
			// 
			// cmClipFromSelection
			// 
			this.cmClipFromSelection.Name = "cmClipFromSelection";
			this.cmClipFromSelection.Size = new System.Drawing.Size(168, 22);
			this.cmClipFromSelection.Text = "Clip From Selection";
			this.cmClipFromSelection.Click += new System.EventHandler(this.cwClipFromSelection_Click);
			// 
			// cmPulldownQuery
			// 
			this.cmPulldownQuery.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmQueryPickRay,
            this.cmQueryFence,
            this.cmQueryUseSummary,
            this.cmQueryUseGeometry,
            this.cmClearQueryPoints,
            this.toolStripSeparator30,
            this.cmSmartQuery,
            this.cmSmartPog});
			this.cmPulldownQuery.Name = "cmPulldownQuery";
			this.cmPulldownQuery.Size = new System.Drawing.Size(49, 20);
			this.cmPulldownQuery.Text = "Query";
			// 
			// cmQueryPickRay
			// 
			this.cmQueryPickRay.Name = "cmQueryPickRay";
			this.cmQueryPickRay.Size = new System.Drawing.Size(173, 22);
			this.cmQueryPickRay.Text = "Use Pick Ray";
			this.cmQueryPickRay.Click += new System.EventHandler(this.cwQueryPickRay_Click);
			// 
			// cmQueryFence
			// 
			this.cmQueryFence.Name = "cmQueryFence";
			this.cmQueryFence.Size = new System.Drawing.Size(173, 22);
			this.cmQueryFence.Text = "Use Fence";
			this.cmQueryFence.Click += new System.EventHandler(this.cwQueryFence_Click);
			// 
			// cmQueryUseSummary
			// 
			this.cmQueryUseSummary.Name = "cmQueryUseSummary";
			this.cmQueryUseSummary.Size = new System.Drawing.Size(173, 22);
			this.cmQueryUseSummary.Text = "Use Summary";
			this.cmQueryUseSummary.Click += new System.EventHandler(this.cwQueryUseSummary_Click);
			// 
			// cmQueryUseGeometry
			// 
			this.cmQueryUseGeometry.Name = "cmQueryUseGeometry";
			this.cmQueryUseGeometry.Size = new System.Drawing.Size(173, 22);
			this.cmQueryUseGeometry.Text = "Use Geometry";
			this.cmQueryUseGeometry.Click += new System.EventHandler(this.cwQueryUseGeometry_Click);
			// 
			// cmClearQueryPoints
			// 
			this.cmClearQueryPoints.Name = "cmClearQueryPoints";
			this.cmClearQueryPoints.Size = new System.Drawing.Size(173, 22);
			this.cmClearQueryPoints.Text = "Clear Query Points";
			this.cmClearQueryPoints.Click += new System.EventHandler(this.cwClearQueryPoints_Click);
			// 
			// toolStripSeparator30
			// 
			this.toolStripSeparator30.Name = "toolStripSeparator30";
			this.toolStripSeparator30.Size = new System.Drawing.Size(170, 6);
			// 
			// cmSmartQuery
			// 
			this.cmSmartQuery.Name = "cmSmartQuery";
			this.cmSmartQuery.Size = new System.Drawing.Size(173, 22);
			this.cmSmartQuery.Text = "SmartPick Query";
			this.cmSmartQuery.Click += new System.EventHandler(this.cwSmartQuery_Click);
			// 
			// cmSmartPog
			// 
			this.cmSmartPog.Name = "cmSmartPog";
			this.cmSmartPog.Size = new System.Drawing.Size(173, 22);
			this.cmSmartPog.Text = "Smart Points On Grid";
			this.cmSmartPog.Click += new System.EventHandler(this.cwSmartPog_Click);
			// 
			// cmPulldownFitting
			// 
			this.cmPulldownFitting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmFitFencedPoints,
            this.cmGrowPoints,
            this.cmConnectPipe,
            this.toolStripSeparator14});
			this.cmPulldownFitting.Name = "cmPulldownFitting";
			this.cmPulldownFitting.Size = new System.Drawing.Size(49, 20);
			this.cmPulldownFitting.Text = "Fitting";
			// 
			// cmFitFencedPoints
			// 
			this.cmFitFencedPoints.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmFenceToCylinder,
            this.cmFenceToPatch});
			this.cmFitFencedPoints.Name = "cmFitFencedPoints";
			this.cmFitFencedPoints.Size = new System.Drawing.Size(156, 22);
			this.cmFitFencedPoints.Text = "Fit Fenced Points";
			// 
			// cmFenceToCylinder
			// 
			this.cmFenceToCylinder.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msfitpipe16;
			this.cmFenceToCylinder.Name = "cmFenceToCylinder";
			this.cmFenceToCylinder.Size = new System.Drawing.Size(113, 22);
			this.cmFenceToCylinder.Text = "Cylinder";
			this.cmFenceToCylinder.Click += new System.EventHandler(this.cwFenceToCylinder_Click);
			// 
			// cmFenceToPatch
			// 
			this.cmFenceToPatch.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msfitpatch16;
			this.cmFenceToPatch.Name = "cmFenceToPatch";
			this.cmFenceToPatch.Size = new System.Drawing.Size(113, 22);
			this.cmFenceToPatch.Text = "Patch";
			this.cmFenceToPatch.Click += new System.EventHandler(this.cwFenceToPatch_Click);
			// 
			// cmGrowPoints
			// 
			this.cmGrowPoints.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmGrowCylinder,
            this.cmGrowPatch,
            this.cmGrowSectionLines,
            this.cmGrowSteel,
            this.cmGrowFlange});
			this.cmGrowPoints.Name = "cmGrowPoints";
			this.cmGrowPoints.Size = new System.Drawing.Size(156, 22);
			this.cmGrowPoints.Text = "Grow From Pick";
			// 
			// cmGrowCylinder
			// 
			this.cmGrowCylinder.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msfitpipe16;
			this.cmGrowCylinder.Name = "cmGrowCylinder";
			this.cmGrowCylinder.Size = new System.Drawing.Size(136, 22);
			this.cmGrowCylinder.Text = "Cylinder";
			this.cmGrowCylinder.Click += new System.EventHandler(this.cwGrowCylinder_Click);
			// 
			// cmGrowPatch
			// 
			this.cmGrowPatch.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msfitpatch16;
			this.cmGrowPatch.Name = "cmGrowPatch";
			this.cmGrowPatch.Size = new System.Drawing.Size(136, 22);
			this.cmGrowPatch.Text = "Patch";
			this.cmGrowPatch.Click += new System.EventHandler(this.cwGrowPatch_Click);
			// 
			// cmGrowSectionLines
			// 
			this.cmGrowSectionLines.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msfitsection16;
			this.cmGrowSectionLines.Name = "cmGrowSectionLines";
			this.cmGrowSectionLines.Size = new System.Drawing.Size(136, 22);
			this.cmGrowSectionLines.Text = "Section Lines";
			this.cmGrowSectionLines.Click += new System.EventHandler(this.cwGrowSectionLines_Click);
			// 
			// cmGrowSteel
			// 
			this.cmGrowSteel.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msfitsteel16;
			this.cmGrowSteel.Name = "cmGrowSteel";
			this.cmGrowSteel.Size = new System.Drawing.Size(136, 22);
			this.cmGrowSteel.Text = "Steel Section";
			this.cmGrowSteel.Click += new System.EventHandler(this.cwGrowSteel_Click);
			// 
			// cmGrowFlange
			// 
			this.cmGrowFlange.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msfitflange16;
			this.cmGrowFlange.Name = "cmGrowFlange";
			this.cmGrowFlange.Size = new System.Drawing.Size(136, 22);
			this.cmGrowFlange.Text = "Flange";
			this.cmGrowFlange.Click += new System.EventHandler(this.cwGrowFlange_Click);
			// 
			// cmConnectPipe
			// 
			this.cmConnectPipe.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msconnpipe16;
			this.cmConnectPipe.Name = "cmConnectPipe";
			this.cmConnectPipe.Size = new System.Drawing.Size(156, 22);
			this.cmConnectPipe.Text = "Connect Piping";
			this.cmConnectPipe.Click += new System.EventHandler(this.cwConnectPipe_Click);
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripSeparator14.Size = new System.Drawing.Size(153, 6);
			// 
			// cmPulldownGeometry
			// 
			this.cmPulldownGeometry.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmImportCOE,
            this.cmExportCOE,
            this.toolStripSeparator17,
            this.cmDefineUCS,
            this.toolStripSeparator18,
            this.cmCreateLine,
            this.cmCreatePolyline,
            this.cmCreateArc3P,
            this.toolStripSeparator19,
            this.cmCreateCylinder,
            this.cmCreateElbow,
            this.cmCreateReducer,
            this.toolStripSeparator20,
            this.cmCreateBox,
            this.cmCreatePatch,
            this.cmCreateExtrusion});
			this.cmPulldownGeometry.Name = "cmPulldownGeometry";
			this.cmPulldownGeometry.Size = new System.Drawing.Size(66, 20);
			this.cmPulldownGeometry.Text = "Geometry";
			// 
			// cmImportCOE
			// 
			this.cmImportCOE.Name = "cmImportCOE";
			this.cmImportCOE.Size = new System.Drawing.Size(142, 22);
			this.cmImportCOE.Text = "Import COE...";
			this.cmImportCOE.Click += new System.EventHandler(this.cwImportCOE_Click);
			// 
			// cmExportCOE
			// 
			this.cmExportCOE.Name = "cmExportCOE";
			this.cmExportCOE.Size = new System.Drawing.Size(142, 22);
			this.cmExportCOE.Text = "Export COE...";
			this.cmExportCOE.Click += new System.EventHandler(this.cwExportCOE_Click);
			// 
			// toolStripSeparator17
			// 
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			this.toolStripSeparator17.Size = new System.Drawing.Size(139, 6);
			// 
			// cmDefineUCS
			// 
			this.cmDefineUCS.Name = "cmDefineUCS";
			this.cmDefineUCS.Size = new System.Drawing.Size(142, 22);
			this.cmDefineUCS.Text = "Define UCS...";
			this.cmDefineUCS.Click += new System.EventHandler(this.cwDefineUCS_Click);
			// 
			// toolStripSeparator18
			// 
			this.toolStripSeparator18.Name = "toolStripSeparator18";
			this.toolStripSeparator18.Size = new System.Drawing.Size(139, 6);
			// 
			// cmCreateLine
			// 
			this.cmCreateLine.Name = "cmCreateLine";
			this.cmCreateLine.Size = new System.Drawing.Size(142, 22);
			this.cmCreateLine.Text = "Line";
			this.cmCreateLine.Click += new System.EventHandler(this.cwCreateLine_Click);
			// 
			// cmCreatePolyline
			// 
			this.cmCreatePolyline.Name = "cmCreatePolyline";
			this.cmCreatePolyline.Size = new System.Drawing.Size(142, 22);
			this.cmCreatePolyline.Text = "Polyline";
			this.cmCreatePolyline.Click += new System.EventHandler(this.cwCreatePolyline_Click);
			// 
			// cmCreateArc3P
			// 
			this.cmCreateArc3P.Name = "cmCreateArc3P";
			this.cmCreateArc3P.Size = new System.Drawing.Size(142, 22);
			this.cmCreateArc3P.Text = "Arc (3 Points)";
			this.cmCreateArc3P.Click += new System.EventHandler(this.cwCreateArc3P_Click);
			// 
			// toolStripSeparator19
			// 
			this.toolStripSeparator19.Name = "toolStripSeparator19";
			this.toolStripSeparator19.Size = new System.Drawing.Size(139, 6);
			// 
			// cmCreateCylinder
			// 
			this.cmCreateCylinder.Name = "cmCreateCylinder";
			this.cmCreateCylinder.Size = new System.Drawing.Size(142, 22);
			this.cmCreateCylinder.Text = "Cylinder";
			this.cmCreateCylinder.Click += new System.EventHandler(this.cwCreateCylinder_Click);
			// 
			// cmCreateElbow
			// 
			this.cmCreateElbow.Name = "cmCreateElbow";
			this.cmCreateElbow.Size = new System.Drawing.Size(142, 22);
			this.cmCreateElbow.Text = "Elbow";
			this.cmCreateElbow.Click += new System.EventHandler(this.cwCreateElbow_Click);
			// 
			// cmCreateReducer
			// 
			this.cmCreateReducer.Name = "cmCreateReducer";
			this.cmCreateReducer.Size = new System.Drawing.Size(142, 22);
			this.cmCreateReducer.Text = "Reducer";
			this.cmCreateReducer.Click += new System.EventHandler(this.cwCreateReducer_Click);
			// 
			// toolStripSeparator20
			// 
			this.toolStripSeparator20.Name = "toolStripSeparator20";
			this.toolStripSeparator20.Size = new System.Drawing.Size(139, 6);
			// 
			// cmCreateBox
			// 
			this.cmCreateBox.Name = "cmCreateBox";
			this.cmCreateBox.Size = new System.Drawing.Size(142, 22);
			this.cmCreateBox.Text = "Box";
			this.cmCreateBox.Click += new System.EventHandler(this.cwCreateBox_Click);
			// 
			// cmCreatePatch
			// 
			this.cmCreatePatch.Name = "cmCreatePatch";
			this.cmCreatePatch.Size = new System.Drawing.Size(142, 22);
			this.cmCreatePatch.Text = "Patch";
			this.cmCreatePatch.Click += new System.EventHandler(this.cwCreatePatch_Click);
			// 
			// cmCreateExtrusion
			// 
			this.cmCreateExtrusion.Name = "cmCreateExtrusion";
			this.cmCreateExtrusion.Size = new System.Drawing.Size(142, 22);
			this.cmCreateExtrusion.Text = "Extrusion";
			this.cmCreateExtrusion.Click += new System.EventHandler(this.cwCreateExtrusion_Click);
			// 
			// cmPulldownClashing
			// 
			this.cmPulldownClashing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmClashManager});
			this.cmPulldownClashing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmCellDecompose});
			this.cmPulldownClashing.Name = "cmPulldownClashing";
			this.cmPulldownClashing.Size = new System.Drawing.Size(59, 20);
			this.cmPulldownClashing.Text = "Clashing";
			// 
			// cmClashManager
			// 
			this.cmClashManager.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msclashmgr16;
			this.cmClashManager.Name = "cmClashManager";
			this.cmClashManager.Size = new System.Drawing.Size(175, 22);
			this.cmClashManager.Text = "Clashing Manager...";
			this.cmClashManager.Click += new System.EventHandler(this.cwClashManager_Click);
			// 
			// cmCellDecompose
			// 
			this.cmCellDecompose.Name = "cmCellDecompose";
			this.cmCellDecompose.Size = new System.Drawing.Size(175, 22);
			this.cmCellDecompose.Text = "Cell Decomposition...";
			this.cmCellDecompose.Click += new System.EventHandler(this.cwCellDecompose_Click);
			// 
			// cmPulldownTruSpace
			// 
			this.cmPulldownTruSpace.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmTruSpaceOpen,
            this.cmTruSpaceClose,
            this.cmTruSpaceShow,
            this.toolStripSeparator24,
            this.cmKeyPlanOpen,
            this.cmKeyPlanClose,
            this.toolStripSeparator25,
            this.cmTruSpaceToggle});
			this.cmPulldownTruSpace.Name = "cmPulldownTruSpace";
			this.cmPulldownTruSpace.Size = new System.Drawing.Size(64, 20);
			this.cmPulldownTruSpace.Text = "TruSpace";
			// 
			// cmTruSpaceOpen
			// 
			this.cmTruSpaceOpen.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msbvopen16;
			this.cmTruSpaceOpen.Name = "cmTruSpaceOpen";
			this.cmTruSpaceOpen.Size = new System.Drawing.Size(173, 22);
			this.cmTruSpaceOpen.Text = "&Open TruSpace";
			this.cmTruSpaceOpen.Click += new System.EventHandler(this.cwTruSpaceOpen_Click);
			// 
			// cmTruSpaceClose
			// 
			this.cmTruSpaceClose.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msbvclose16;
			this.cmTruSpaceClose.Name = "cmTruSpaceClose";
			this.cmTruSpaceClose.Size = new System.Drawing.Size(173, 22);
			this.cmTruSpaceClose.Text = "&Close TruSpace";
			this.cmTruSpaceClose.Click += new System.EventHandler(this.cwTruSpaceClose_Click);
			// 
			// cmTruSpaceShow
			// 
			this.cmTruSpaceShow.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.msbvshow16;
			this.cmTruSpaceShow.Name = "cmTruSpaceShow";
			this.cmTruSpaceShow.Size = new System.Drawing.Size(173, 22);
			this.cmTruSpaceShow.Text = "&Show/Hide TruSpace";
			this.cmTruSpaceShow.Click += new System.EventHandler(this.cwTruSpaceShow_Click);
			// 
			// toolStripSeparator24
			// 
			this.toolStripSeparator24.Name = "toolStripSeparator24";
			this.toolStripSeparator24.Size = new System.Drawing.Size(170, 6);
			// 
			// cmKeyPlanOpen
			// 
			this.cmKeyPlanOpen.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.mskpopen16;
			this.cmKeyPlanOpen.Name = "cmKeyPlanOpen";
			this.cmKeyPlanOpen.Size = new System.Drawing.Size(173, 22);
			this.cmKeyPlanOpen.Text = "Open &KeyPlan";
			this.cmKeyPlanOpen.Click += new System.EventHandler(this.cwKeyPlanOpen_Click);
			// 
			// cmKeyPlanClose
			// 
			this.cmKeyPlanClose.Image = global::SelviZa.CloudWorx.UIFramework.Properties.Resources.mskpclose16;
			this.cmKeyPlanClose.Name = "cmKeyPlanClose";
			this.cmKeyPlanClose.Size = new System.Drawing.Size(173, 22);
			this.cmKeyPlanClose.Text = "Close KeyPlan";
			this.cmKeyPlanClose.Click += new System.EventHandler(this.cwKeyPlanClose_Click);
			// 
			// toolStripSeparator25
			// 
			this.toolStripSeparator25.Name = "toolStripSeparator25";
			this.toolStripSeparator25.Size = new System.Drawing.Size(170, 6);
			// 
			// cmTruSpaceToggle
			// 
			this.cmTruSpaceToggle.Image = SelviZa.CloudWorx.UIFramework.Properties.Resources.msbvtool16;
			this.cmTruSpaceToggle.Name = "cmTruSpaceToggle";
			this.cmTruSpaceToggle.Size = new System.Drawing.Size(173, 22);
			this.cmTruSpaceToggle.Text = "Sync &Toggles...";
			this.cmTruSpaceToggle.Click += new System.EventHandler(this.cwTruSpaceToggle_Click);
			// 
			// testDebugToolStripMenuItem
			// 
			this.testDebugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmRenderAsBitmap,
            this.cmRenderAsPoints,
            this.cmRenderAsPoints1,
            this.cmRenderAsBlocks,
            this.cmSaveBitmap,
            this.toolStripMenuItem1,
            this.cmTest1,
            this.cmTest2,
            this.cmTest3,
            this.cmTest4});
			this.testDebugToolStripMenuItem.Name = "testDebugToolStripMenuItem";
			this.testDebugToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
			this.testDebugToolStripMenuItem.Text = "Test/Debug";
			// 
			// cmRenderAsBitmap
			// 
			this.cmRenderAsBitmap.Name = "cmRenderAsBitmap";
			this.cmRenderAsBitmap.Size = new System.Drawing.Size(167, 22);
			this.cmRenderAsBitmap.Text = "Render As Bitmap";
			this.cmRenderAsBitmap.Click += new System.EventHandler(this.cwRenderAsBitmap_Click);
			// 
			// cmRenderAsPoints
			// 
			this.cmRenderAsPoints.Name = "cmRenderAsPoints";
			this.cmRenderAsPoints.Size = new System.Drawing.Size(167, 22);
			this.cmRenderAsPoints.Text = "Render As PointList";
			this.cmRenderAsPoints.Click += new System.EventHandler(this.cwRenderAsPointList_Click);
			// 
			// cmRenderAsPoints1
			// 
			this.cmRenderAsPoints1.Name = "cmRenderAsPoints1";
			this.cmRenderAsPoints1.Size = new System.Drawing.Size(167, 22);
			this.cmRenderAsPoints1.Text = "Render As Points";
			this.cmRenderAsPoints1.Click += new System.EventHandler(this.cwRenderAsPoints_Click);
			// 
			// cmRenderAsBlocks
			// 
			this.cmRenderAsBlocks.Name = "cmRenderAsBlocks";
			this.cmRenderAsBlocks.Size = new System.Drawing.Size(167, 22);
			this.cmRenderAsBlocks.Text = "Render As Blocks";
			this.cmRenderAsBlocks.Click += new System.EventHandler(this.cwRenderAsBlocks_Click);
			// 
			// cmSaveBitmap
			// 
			this.cmSaveBitmap.Name = "cmSaveBitmap";
			this.cmSaveBitmap.Size = new System.Drawing.Size(167, 22);
			this.cmSaveBitmap.Text = "Save Bitmap...";
			this.cmSaveBitmap.Click += new System.EventHandler(this.cwSaveBitmap_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(164, 6);
			// 
			// cmTest1
			// 
			this.cmTest1.Name = "cmTest1";
			this.cmTest1.Size = new System.Drawing.Size(167, 22);
			this.cmTest1.Text = "Test 1";
			this.cmTest1.Click += new System.EventHandler(this.cwTest1_Click);
			// 
			// cmTest2
			// 
			this.cmTest2.Name = "cmTest2";
			this.cmTest2.Size = new System.Drawing.Size(167, 22);
			this.cmTest2.Text = "Test 2";
			this.cmTest2.Click += new System.EventHandler(this.cwTest2_Click);
			// 
			// cmTest3
			// 
			this.cmTest3.Name = "cmTest3";
			this.cmTest3.Size = new System.Drawing.Size(167, 22);
			this.cmTest3.Text = "Test 3";
			this.cmTest3.Click += new System.EventHandler(this.cwTest3_Click);
			// 
			// cmTest4
			// 
			this.cmTest4.Name = "cmTest4";
			this.cmTest4.Size = new System.Drawing.Size(167, 22);
			this.cmTest4.Text = "Test 4";
			this.cmTest4.Click += new System.EventHandler(this.cwTest4_Click);
			// 
			// cmPulldownWindows
			// 
			this.cmPulldownWindows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmWindowSplitVertical,
            this.cmWindowSplitHorizontal,
            this.cmWindowStandard4View,
            this.cmWindowRemove});
			this.cmPulldownWindows.Name = "cmPulldownWindows";
			this.cmPulldownWindows.Size = new System.Drawing.Size(62, 20);
			this.cmPulldownWindows.Text = "Windows";
			// 
			// cmWindowSplitVertical
			// 
			this.cmWindowSplitVertical.Name = "cmWindowSplitVertical";
			this.cmWindowSplitVertical.Size = new System.Drawing.Size(157, 22);
			this.cmWindowSplitVertical.Text = "Split Vertical";
			this.cmWindowSplitVertical.Click += new System.EventHandler(this.windowSplitVertical_Click);
			// 
			// cmWindowSplitHorizontal
			// 
			this.cmWindowSplitHorizontal.Name = "cmWindowSplitHorizontal";
			this.cmWindowSplitHorizontal.Size = new System.Drawing.Size(157, 22);
			this.cmWindowSplitHorizontal.Text = "Split Horizontal";
			this.cmWindowSplitHorizontal.Click += new System.EventHandler(this.windowSplitHorizontal_Click);
			// 
			// cmWindowStandard4View
			// 
			this.cmWindowStandard4View.Name = "cmWindowStandard4View";
			this.cmWindowStandard4View.Size = new System.Drawing.Size(157, 22);
			this.cmWindowStandard4View.Text = "Standard 4 Views";
			this.cmWindowStandard4View.Click += new System.EventHandler(this.windowStandard4View_Click);
			// 
			// cmWindowRemove
			// 
			this.cmWindowRemove.Name = "cmWindowRemove";
			this.cmWindowRemove.Size = new System.Drawing.Size(157, 22);
			this.cmWindowRemove.Text = "Remove View";
			this.cmWindowRemove.Click += new System.EventHandler(this.windowRemoveView_Click);
			// 
			// cmPulldownHelp
			// 
			this.cmPulldownHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmHelpContents,
            this.toolStripSeparator21,
            this.cmAbout,
            this.cmCloudWorxSDKRef,
            this.cmDefectReport});
			this.cmPulldownHelp.Name = "cmPulldownHelp";
			this.cmPulldownHelp.Size = new System.Drawing.Size(40, 20);
			this.cmPulldownHelp.Text = "Help";
			// 
			// cmHelpContents
			// 
			this.cmHelpContents.Name = "cmHelpContents";
			this.cmHelpContents.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F1 | System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.cmHelpContents.Size = new System.Drawing.Size(195, 22);
			this.cmHelpContents.Text = "Contents...";
			this.cmHelpContents.Click += new System.EventHandler(this.cwHelpContents_Click);
			// 
			// toolStripSeparator21
			// 
			this.toolStripSeparator21.Name = "toolStripSeparator21";
			this.toolStripSeparator21.Size = new System.Drawing.Size(192, 6);
			// 
			// cmAbout
			// 
			this.cmAbout.Name = "cmAbout";
			this.cmAbout.Size = new System.Drawing.Size(195, 22);
			this.cmAbout.Text = "About...";
			this.cmAbout.Click += new System.EventHandler(this.cwAboutCloudWorx_Click);
			// 
			// cmCloudWorxSDKRef
			// 
			this.cmCloudWorxSDKRef.Name = "cmCloudWorxSDKRef";
			this.cmCloudWorxSDKRef.Size = new System.Drawing.Size(195, 22);
			this.cmCloudWorxSDKRef.Text = "EpcA SDK Reference";
			this.cmCloudWorxSDKRef.Click += new System.EventHandler(this.cwCloudWorxSDKRef_Click);
			// 
			// cmDefectReport
			// 
			this.cmDefectReport.Name = "cmDefectReport";
			this.cmDefectReport.Size = new System.Drawing.Size(195, 22);
			this.cmDefectReport.Text = "Defect Report...";
			this.cmDefectReport.Click += new System.EventHandler(this.cwDefectReport_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1110, 740);
			this.Controls.Add(this.splitContainer1_tool_Panels);
			this.Controls.Add(this.menuStrip1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
			this.Text = "EpcA SDK SampleApp";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosingApp);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpButton);
			this.splitContainer1_tool_Panels.Panel1.ResumeLayout(false);
			this.splitContainer1_tool_Panels.Panel2.ResumeLayout(false);
			this.splitContainer1_tool_Panels.ResumeLayout(false);
			this.mainTool.ResumeLayout(false);
			this.mainTool.PerformLayout();
			this.splitContainer2_Main_Status.Panel1.ResumeLayout(false);
			this.splitContainer2_Main_Status.Panel2.ResumeLayout(false);
			this.splitContainer2_Main_Status.Panel2.PerformLayout();
			this.splitContainer2_Main_Status.ResumeLayout(false);
			this.splitContainer3_Rendering_Panels.Panel1.ResumeLayout(false);
			this.splitContainer3_Rendering_Panels.Panel2.ResumeLayout(false);
			this.splitContainer3_Rendering_Panels.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Designer container for non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The split containers nest. The first separates the toolbar from the rest, the second
		/// separates the main area from the status strip, and the third separates the rendering
		/// panel from the side panel.
		/// </summary>
		private System.Windows.Forms.SplitContainer splitContainer1_tool_Panels;
		private System.Windows.Forms.SplitContainer splitContainer2_Main_Status;
		private System.Windows.Forms.SplitContainer splitContainer3_Rendering_Panels;
		/// <summary>
		/// The side panel is the target for console input, console output and log text.
		/// </summary>
		private SidePanelControl usercontrol_SidePanel;
		/// <summary>
		/// This placeholder is removed at startup, after serving as the template for the first
		/// rendering control.
		/// </summary>
		private System.Windows.Forms.UserControl tempRenderingViewport;
		private System.Windows.Forms.ToolStripStatusLabel mainStatusLabel;
		private System.Windows.Forms.ToolStripStatusLabel springToolStripStatusLabel;
		/// <summary>
		/// The progress bar stays hidden and 5 px wide until OnRunning shows it.
		/// </summary>
		private System.Windows.Forms.ToolStripProgressBar loadingProgressBar;
		/// <summary>
		/// These three labels show frame time, frames per second and point count, written by the
		/// paint handler.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel statusPanel3;
		private System.Windows.Forms.ToolStripStatusLabel statusPanel2;
		private System.Windows.Forms.ToolStripStatusLabel statusPanel1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripButton cwOpenProject;
		private System.Windows.Forms.ToolStripButton cwCloseProject;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		/// <summary>
		/// The pick, navigate, zoom, pan and rotate buttons form the view tool group.
		/// </summary>
		private System.Windows.Forms.ToolStripButton viewPickButton;
		private System.Windows.Forms.ToolStripButton viewButton;
		private System.Windows.Forms.ToolStripButton viewTargetButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton viewZoomButton;
		private System.Windows.Forms.ToolStripButton viewPanButton;
		private System.Windows.Forms.ToolStripButton viewRotateButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		/// <summary>
		/// Projection group; the designer starts perspectiveButton checked.
		/// </summary>
		private System.Windows.Forms.ToolStripButton perspectiveButton;
		private System.Windows.Forms.ToolStripButton parallelButton;
		private System.Windows.Forms.ToolStrip mainTool;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton zoomAllButton;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem cmPulldownFile;
		private System.Windows.Forms.ToolStripMenuItem cmPulldownHelp;
		private System.Windows.Forms.ToolStripMenuItem cmPulldownWindows;
		private System.Windows.Forms.ToolStripMenuItem cmWindowSplitVertical;
		private System.Windows.Forms.ToolStripMenuItem cmWindowSplitHorizontal;
		private System.Windows.Forms.ToolStripMenuItem cmWindowRemove;
		private System.Windows.Forms.ToolStripMenuItem cmPulldownView;
		private System.Windows.Forms.ToolStripMenuItem cmColorMapping;
		private System.Windows.Forms.ToolStripMenuItem cmRegen;
		private System.Windows.Forms.ToolStripMenuItem cmClearSelection;
		private System.Windows.Forms.ToolStripButton cwregen;
		/// <summary>
		/// The checked state of the colour buttons is always recomputed from cwColorModes.
		/// </summary>
		private System.Windows.Forms.ToolStripButton cwColorRgb;
		private System.Windows.Forms.ToolStripButton cwColorInt;
		private System.Windows.Forms.ToolStripButton cwColorGray;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem cmOpenProject;
		private System.Windows.Forms.ToolStripMenuItem cmCloseProject;
		private System.Windows.Forms.ToolStripMenuItem cmImportMSView;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem cmSwExplorer;
		private System.Windows.Forms.ToolStripMenuItem cmConfigDb;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem cmSnapVisible;
		private System.Windows.Forms.ToolStripMenuItem cmPreferences;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem cmLoadLimits;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem cmPointDensityOff;
		private System.Windows.Forms.ToolStripMenuItem cmPointDensity1;
		private System.Windows.Forms.ToolStripMenuItem cmPointDensity2;
		private System.Windows.Forms.ToolStripMenuItem cmPointDensity3;
		private System.Windows.Forms.ToolStripMenuItem cmPointDensity4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripMenuItem cmPointInfo;
		private System.Windows.Forms.ToolStripMenuItem cmPulldownClipping;
		private System.Windows.Forms.ToolStripMenuItem cmClipManager;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripMenuItem cmLimitBox;
		private System.Windows.Forms.ToolStripMenuItem cmSectionView;
		private System.Windows.Forms.ToolStripMenuItem cmSectionViewXP;
		private System.Windows.Forms.ToolStripMenuItem cmSectionViewXN;
		private System.Windows.Forms.ToolStripMenuItem cmSectionViewYP;
		private System.Windows.Forms.ToolStripMenuItem cmSectionViewYN;
		private System.Windows.Forms.ToolStripMenuItem cmSectionViewZP;
		private System.Windows.Forms.ToolStripMenuItem cmSectionViewZN;
		private System.Windows.Forms.ToolStripMenuItem cmSlice;
		private System.Windows.Forms.ToolStripMenuItem cmSliceX;
		private System.Windows.Forms.ToolStripMenuItem cmSliceY;
		private System.Windows.Forms.ToolStripMenuItem cmSliceZ;
		private System.Windows.Forms.ToolStripMenuItem cmFence;
		private System.Windows.Forms.ToolStripMenuItem cmFenceRect;
		private System.Windows.Forms.ToolStripMenuItem cmFencePolygon;
		private System.Windows.Forms.ToolStripMenuItem cmFenceCircle;
		private System.Windows.Forms.ToolStripMenuItem cmPulldownFitting;
		private System.Windows.Forms.ToolStripMenuItem cmFitFencedPoints;
		private System.Windows.Forms.ToolStripMenuItem cmFenceToCylinder;
		private System.Windows.Forms.ToolStripMenuItem cmFenceToPatch;
		private System.Windows.Forms.ToolStripMenuItem cmGrowPoints;
		private System.Windows.Forms.ToolStripMenuItem cmGrowCylinder;
		private System.Windows.Forms.ToolStripMenuItem cmGrowPatch;
		private System.Windows.Forms.ToolStripMenuItem cmGrowSectionLines;
		private System.Windows.Forms.ToolStripMenuItem cmGrowFlange;
		private System.Windows.Forms.ToolStripMenuItem cmGrowSteel;
		private System.Windows.Forms.ToolStripMenuItem cmConnectPipe;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
		private System.Windows.Forms.ToolStripMenuItem cmPulldownClashing;
		private System.Windows.Forms.ToolStripButton cwImportMSView;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
		private System.Windows.Forms.ToolStripMenuItem cmSaveProject;
		private System.Windows.Forms.ToolStripMenuItem cmSaveProjectAs;
		private System.Windows.Forms.ToolStripButton cwClipManager;
		private System.Windows.Forms.ToolStripButton cwLimitBox;
		private System.Windows.Forms.ToolStripButton cwSectionView;
		private System.Windows.Forms.ToolStripButton cwSlice;
		private System.Windows.Forms.ToolStripButton cwFence;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
		private System.Windows.Forms.ToolStripMenuItem cmImportCOE;
		private System.Windows.Forms.ToolStripMenuItem cmClashManager;
		private System.Windows.Forms.ToolStripMenuItem cmCreateLine;
		private System.Windows.Forms.ToolStripMenuItem cmCreatePolyline;
		private System.Windows.Forms.ToolStripMenuItem cmCreateArc3P;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
		private System.Windows.Forms.ToolStripMenuItem cmDefineUCS;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
		private System.Windows.Forms.ToolStripMenuItem cmCreateCylinder;
		private System.Windows.Forms.ToolStripMenuItem cmCreateBox;
		private System.Windows.Forms.ToolStripMenuItem cmCreatePatch;
		private System.Windows.Forms.ToolStripMenuItem cmCreateExtrusion;
		private System.Windows.Forms.ToolStripMenuItem cmCreateElbow;
		private System.Windows.Forms.ToolStripMenuItem cmCreateReducer;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
		private System.Windows.Forms.ToolStripMenuItem cmExit;
		private System.Windows.Forms.ToolStripMenuItem cmAbout;
		private System.Windows.Forms.ToolStripMenuItem cmCellDecompose;
		private System.Windows.Forms.ToolStripMenuItem cmHelpContents;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
		private System.Windows.Forms.ToolStripMenuItem cmCloudWorxSDKRef;
		private System.Windows.Forms.ToolStripMenuItem cmPulldownQuery;
		private System.Windows.Forms.ToolStripMenuItem cmQueryPickRay;
		private System.Windows.Forms.ToolStripMenuItem cmQueryFence;
		private System.Windows.Forms.ToolStripButton cwSaveProject;
		private System.Windows.Forms.ToolStripMenuItem cmClearQueryPoints;
		private System.Windows.Forms.ToolStripMenuItem cmWindowStandard4View;
		/// <summary>
		/// Despite the cm prefix, these two are toolbar buttons that send the visibility and
		/// selectability toggles.
		/// </summary>
		private System.Windows.Forms.ToolStripButton cmViewVisible;
		private System.Windows.Forms.ToolStripButton cmViewSelectable;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
		private System.Windows.Forms.ToolStripMenuItem cmDeleteSelection;
		private System.Windows.Forms.ToolStripMenuItem cmDeleteAll;
		/// <summary>
		/// The toolbar find buttons reuse the grow handlers, so they send the same commands as the
		/// Grow From Pick menu.
		/// </summary>
		private System.Windows.Forms.ToolStripButton cwFindPipe;
		private System.Windows.Forms.ToolStripButton cwFindPatch;
		private System.Windows.Forms.ToolStripButton cwConnectPipe;
		private System.Windows.Forms.ToolStripButton cwFitSection;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
		private System.Windows.Forms.ToolStripButton cwFindFlange;
		private System.Windows.Forms.ToolStripButton cwFindSteel;
		private System.Windows.Forms.ToolStripMenuItem cmDefectReport;
		private System.Windows.Forms.ToolStripButton cwTruSpaceOpen;
		private System.Windows.Forms.ToolStripButton cwKeyPlanOpen;
		private System.Windows.Forms.ToolStripMenuItem cmPulldownTruSpace;
		private System.Windows.Forms.ToolStripMenuItem cmTruSpaceOpen;
		private System.Windows.Forms.ToolStripMenuItem cmTruSpaceClose;
		private System.Windows.Forms.ToolStripMenuItem cmTruSpaceShow;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
		private System.Windows.Forms.ToolStripMenuItem cmKeyPlanOpen;
		private System.Windows.Forms.ToolStripMenuItem cmKeyPlanClose;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
		private System.Windows.Forms.ToolStripMenuItem cmTruSpaceToggle;
		private System.Windows.Forms.ToolStripButton cwClashManager;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
		/// <summary>
		/// Shade group; the auto-shade button is checked at startup.
		/// </summary>
		private System.Windows.Forms.ToolStripButton cwRenderLines;
		private System.Windows.Forms.ToolStripButton cwRenderAutoShade;
		private System.Windows.Forms.ToolStripButton cwRenderBoth;
		private System.Windows.Forms.ToolStripMenuItem cmClipFromSelection;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
		private System.Windows.Forms.ToolStripMenuItem cmQueryUseGeometry;
		private System.Windows.Forms.ToolStripMenuItem cmPulldownGeometry;
		private System.Windows.Forms.ToolStripMenuItem cmExportCOE;
		private System.Windows.Forms.ToolStripButton cwSliceForward;
		private System.Windows.Forms.ToolStripButton cwSliceBackward;
		private System.Windows.Forms.ToolStripMenuItem cmSliceForward;
		private System.Windows.Forms.ToolStripMenuItem cmSliceBackward;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
		private System.Windows.Forms.ToolStripMenuItem cmClippingVolume;
		private System.Windows.Forms.ToolStripMenuItem cmImportMS50;
		private System.Windows.Forms.ToolStripButton cwImportMS50;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
		private System.Windows.Forms.ToolStripMenuItem cmSmartQuery;
		private System.Windows.Forms.ToolStripMenuItem cmSmartPog;
		private System.Windows.Forms.ToolStripMenuItem cmQueryUseSummary;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator30;
		private System.Windows.Forms.ToolStripMenuItem testDebugToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cmRenderAsBitmap;
		/// <summary>
		/// cmRenderAsPoints sends "pointlist" and cmRenderAsPoints1 sends "points", as their Click
		/// wiring shows.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem cmRenderAsPoints;
		private System.Windows.Forms.ToolStripMenuItem cmRenderAsPoints1;
		private System.Windows.Forms.ToolStripMenuItem cmRenderAsBlocks;
		private System.Windows.Forms.ToolStripMenuItem cmSaveBitmap;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem cmTest1;
		private System.Windows.Forms.ToolStripMenuItem cmTest2;
		private System.Windows.Forms.ToolStripMenuItem cmTest3;
		private System.Windows.Forms.ToolStripMenuItem cmTest4;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem cmDisplayThickerPoints;
		/// <summary>
		/// Paired with the thicker-points item; both step the point size.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem cmDisplayThinnerPoints;

		#endregion
	}
}
