namespace SelviZa.CloudWorx.UIFramework
{
    /// <summary>
    /// Tracks the active and default view tools and switches between them.
    /// </summary>
    public class CwController : SelviZa.CloudWorx.UIFramework.Interface.ICuController
	{
        private readonly CwApplication _TheApplication;
        private SelviZa.CloudWorx.UIFramework.Tools.ViewTool _CurrentViewTool;
        private SelviZa.CloudWorx.UIFramework.Tools.ViewTool _DefaultViewTool;
        public CwController(SelviZa.CloudWorx.UIFramework.Interface.ICuApplication owner)
        { _TheApplication = (CwApplication)owner; }

        public CwApplication Application { get { return _TheApplication; } }

        #region ICuController Members

        // return the current tool
        public SelviZa.CloudWorx.UIFramework.Tools.ViewTool CurrentTool { get { return _CurrentViewTool; } }

        // return the default tool
        public SelviZa.CloudWorx.UIFramework.Tools.ViewTool DefaultTool { get { return _DefaultViewTool; } }

        // method to activate a tool
        public void Activate(SelviZa.CloudWorx.UIFramework.Tools.ViewTool tool, bool isDefault)
        {
            // A null tool is ignored, so a current tool, once set, stays set.
            if (tool == null)
                return;
            // deactivate the current tool
            if ((CurrentTool != null) && (CurrentTool != tool))
                CurrentTool.OnDeactivated(tool);
            // handle the new tool
            _CurrentViewTool = tool; // keep track of the current tool
            _CurrentViewTool.Controller = this;
            _CurrentViewTool.Activate();
            if (isDefault) // handle the default tool if needed
                _DefaultViewTool = tool;
        }
        #endregion
	}
}
