/*
 * Wraps a WinForms SplitContainer as one node in a tree of panes; each of its two panels holds
 * either a rendering control (a leaf) or the splitter of a child container, which is tracked in
 * _ChildContainers. The first constructor wraps an existing splitter as the root, with no parent,
 * and the second inserts a new split into the parent's panel where the first control sat.
 * AddControl, RemoveControls and GetControl use panel numbers 1 and 2, and GetFirstLeafControl
 * walks the tree to find a rendering control.
 */
using System;
using System.Windows.Forms;
using SelviZa.CloudWorx.UIFramework.Interface;

namespace SelviZa.CloudWorx.UIFramework
{
    class RenderingControlContainer : IRenderingControlContainer
    {
        private readonly SplitContainer _SplitterContainer;
        private IRenderingControlContainer _ParentContainer;
        private readonly string _ContainerName;
// ReSharper disable InconsistentNaming
        private IRenderingControlContainer[] _ChildContainers = new IRenderingControlContainer[2];
// ReSharper restore InconsistentNaming

        public RenderingControlContainer(string name, SplitContainer splitter)
        {
            // splitter is a worldView's splitter, only to house a name
            _ContainerName = name;
            // A null parent marks the root; RemoveCurrentViewport stops there.
            ParentContainer = null;
            _SplitterContainer = splitter;
        }
        public RenderingControlContainer(string name, Control control1, Control control2, IRenderingControlContainer parentContainer, Orientation orientation)
        {
            if (control1 == null || control2 == null || parentContainer == null)
                throw new ArgumentException("Invalid argument passed into RenderingControlContainer ctor");
            
            // add the splitter between both controls
            _ContainerName = name;
            ParentContainer = parentContainer;
            // Parent layout is suspended around the swap so the removal and re-adding are laid out
            // once, when layout resumes.
            ParentContainer.SuspendLayout();
            
            // The panel number control1 occupied is kept so the new splitter goes back into that
            // same panel; RemoveControls throws if control1 is not directly in the parent.
            int index = ParentContainer.RemoveControls(control1);
            
            _SplitterContainer = new SplitContainer();
            SuspendLayout();
            // Computed from the new splitter's default size before it is docked, so the first
            // divide is half that default, not half the final panel.
            int splitterDistance = orientation == Orientation.Horizontal ? _SplitterContainer.Size.Height/2 : _SplitterContainer.Size.Width/2;
            
            _SplitterContainer.Dock = DockStyle.Fill;
            _SplitterContainer.IsSplitterFixed = false;
            _SplitterContainer.Name = "_SplitterContainer";
            _SplitterContainer.Orientation = orientation;
            _SplitterContainer.SplitterDistance = splitterDistance;
            _SplitterContainer.Panel1.Controls.Add(control1);
            _SplitterContainer.Panel2.Controls.Add(control2);
            
            // Puts this splitter into the parent's freed panel and records this object as the
            // parent's child there, which sets this object's ParentContainer again.
            ParentContainer.AddControl(this, index);
            
            ResumeLayout();
            _SplitterContainer.PerformLayout();
            ParentContainer.ResumeLayout();
        }

        public bool AddControl(IRenderingControlContainer container, int panelIndex)
        {
            // Fails without change for a null container or splitter, an index other than 1 or 2,
            // or a panel that is not empty, so callers must clear the panel first.
            if (container == null || container.InnerSplitterControl == null || panelIndex <= 0 || panelIndex > 2)
                return false;

            Panel panel = panelIndex == 1 ? _SplitterContainer.Panel1 : _SplitterContainer.Panel2;

            if (panel.Controls.Count != 0)
                return false;

            panel.Controls.Add(container.InnerSplitterControl);

            // Recording the child lets GetFirstLeafControl recurse into it and GetChildContainer
            // return it.
            _ChildContainers[panelIndex - 1] = container;
            container.ParentContainer = this;

            return true;
        }

        public bool AddControl(Control control, int panelIndex)
        {
            if (control == null || panelIndex <= 0 || panelIndex > 2)
                return false;

            Panel panel = panelIndex == 1 ? _SplitterContainer.Panel1 : _SplitterContainer.Panel2;

            if (panel.Controls.Count != 0)
                return false;

            panel.Controls.Add(control);
            // Clearing the slot marks the panel as holding a leaf control rather than a child
            // container.
            _ChildContainers[panelIndex - 1] = null;
            return true;
        }
        
        /// <summary>
        /// Returns which panel held the control, 1 or 2, and clears that panel's child slot; only
        /// direct children of a panel are found, and any other control throws.
        /// </summary>
        public int RemoveControls(Control control)
        {
            if (_SplitterContainer.Panel1.Controls.Contains(control))
            {
                _SplitterContainer.Panel1.Controls.Remove(control);
                _ChildContainers[0] = null;
                return 1; // Panel1
            }

            if (_SplitterContainer.Panel2.Controls.Contains(control))
            {
                _SplitterContainer.Panel2.Controls.Remove(control);
                _ChildContainers[1] = null;
                return 2;//Panel2
            }
            
            throw new Exception("Invalid control when RemoveControls");

        }
        
        /// <summary>
        /// Returns the first control in the panel; an index other than 1 or 2 throws here, and an
        /// empty panel throws from the collection indexer.
        /// </summary>
        public Control GetControl(int index)
        {
            if (index == 1)
                return _SplitterContainer.Panel1.Controls[0];
            if (index == 2)
                return _SplitterContainer.Panel2.Controls[0];

            throw new Exception("Invalid control index when GetControl");
        }
        //-------------------------------------------------------------------------
        public Control GetFirstLeafControl()
        {
            // Search order is direct leaves first, panel 1 then panel 2, then child containers in
            // the same order. For example, a container with a child in panel 1 and a control in
            // panel 2 returns the panel 2 control; if nothing is found, it throws.
            Control renderingControl0;
            
            // check orphan
            if(_ChildContainers[0] == null && _SplitterContainer.Panel1.Controls.Count > 0)
            {
                renderingControl0 = GetControl(1);
                if(renderingControl0 is IRenderingControl)
                    return renderingControl0;
            }
            
            if (_ChildContainers[1] == null && _SplitterContainer.Panel2.Controls.Count > 0)
            {
                renderingControl0 = GetControl(2);
                if (renderingControl0 is IRenderingControl)
                    return renderingControl0;
            }   
            
            // find child                
            if(_ChildContainers[0] != null)
            {
                renderingControl0 = _ChildContainers[0].GetFirstLeafControl();
                if (renderingControl0 != null && renderingControl0 is IRenderingControl)
                    return renderingControl0;
            }
            
            if (_ChildContainers[1] != null)
            {
                renderingControl0 = _ChildContainers[1].GetFirstLeafControl();
                if (renderingControl0 != null && renderingControl0 is IRenderingControl)
                    return renderingControl0;

            }

            throw new Exception("at least one control should exist ");
        }

        public IRenderingControlContainer GetChildContainer(int index)
        {
            if (index == 1 || index == 2)
                return _ChildContainers[index - 1];

            throw new Exception("Invalid control index when GetChildContainer");
        }

        public IRenderingControlContainer ParentContainer
        {
            get { return _ParentContainer; }
            set { _ParentContainer = value; }
        }

        /// <summary>
        /// Panels are suspended before the splitter, and ResumeLayout resumes them in the same
        /// order, with an explicit layout pass for each.
        /// </summary>
        public void SuspendLayout()
        {
            _SplitterContainer.Panel1.SuspendLayout();
            _SplitterContainer.Panel2.SuspendLayout();
            _SplitterContainer.SuspendLayout();
        }

        public void ResumeLayout()
        {
            _SplitterContainer.Panel1.ResumeLayout(false);
            _SplitterContainer.Panel1.PerformLayout();
            _SplitterContainer.Panel2.ResumeLayout(false);
            _SplitterContainer.Panel2.PerformLayout();
            _SplitterContainer.ResumeLayout(false);
            _SplitterContainer.PerformLayout();
        }

        public string ContainerName
        {
            get { return _ContainerName; }
        }
        
        public Control InnerSplitterControl
        {
            get { return _SplitterContainer; }
        }
 
    }
}
