/*
 * Wraps a backstage tool for binding: the Icon, Name, Text, Title and Tool properties read
 * straight from the tool, and a command that is always executable runs the tool's click action.
 * When the command fires, its parameter is cast to a ribbon button and stored on the tool as its
 * current item. Then the tool's own Click command is executed with a null parameter, and any
 * exception from either step is swallowed.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows.Input;

using Caliburn.Micro;

using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls;

using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    public sealed class ToolsItemViewModel : IDisposable
    {
        #region Fields

        private readonly IBackstageTool m_Tool;
        private ICommand m_Command;
        private object m_CommandParameter;

        #endregion

        #region Construction

        public ToolsItemViewModel(IEventAggregator eventAggregator, IBackstageTool tool)
        {
            m_Tool = tool;
            // The can-execute predicate returns true for every parameter, so this command never
            // disables the bound control.
            Command = new RelayCommand(OnClick, param => true);
        }

        #endregion

        #region Bound properties

        public ICommand Command
        {
            get { return m_Command; }
            private set
            {
                if (m_Command != value)
                {
                    m_Command = value;
                }
            }
        }

        public object CommandParameter
        {
            get { return m_CommandParameter; }
            private set
            {
                if (m_CommandParameter != value)
                {
                    m_CommandParameter = value;
                }
            }
        }

        public string Icon
        {
            get { return m_Tool.Icon; }
        }

        public string Name
        {
            get { return m_Tool.Name; }
        }

        public string Text
        {
            get { return m_Tool.Text; }
        }

        public string Title
        {
            get { return m_Tool.Title; }
        }

        public IBackstageTool Tool
        {
            get { return m_Tool; }
        }


        #region Click

        private void OnClick(object a)
        {
            try
            {
                // A parameter that is not a RadRibbonButton gives null for both Tag and Lbutton,
                // yet Current is still replaced before Click runs.
                this.m_Tool.Current = new ToolItem() { Tag = a as RadRibbonButton, Lbutton = a as RadRibbonButton };
                this.m_Tool.Click.Execute(null);
            }
            catch (Exception) { }
        }

        #endregion

        #endregion

        #region IDisposable Implementation

        public void Dispose()
        {

        }

        #endregion
    }
}
