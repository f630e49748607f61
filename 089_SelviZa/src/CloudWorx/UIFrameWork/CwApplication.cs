/*
 * Builds the application's core objects, holds them, and exposes them through ICuApplication so
 * that other parts of the program reach the controller, rendering model, main form, command parser
 * and document through one object. The constructor creates these objects one after another and
 * passes each of them this application. An object built early therefore sees null for any field
 * that is assigned after it. Run hands the main form to the WinForms message loop. Commands
 * registered here go to the parser and also to the form's autocomplete list.
 */
namespace SelviZa.CloudWorx.UIFramework
{
    #region Using Directives

    using System;
    using System.Windows.Forms;

    using SelviZa.CloudWorx.UIControls;
    using SelviZa.CloudWorx.UIFramework.Interface;
    using static SelviZa.CloudWorx.UIFramework.Interface.Delegates;
    using SelviZa.PrivateUtilities.Native;

    #endregion

    public class CwApplication : ICuApplication
    {
        #region Public properties

        public ICuRenderingViewport ActiveViewport
        {
            // Delegates to the model, so this always reflects the viewport that the current model
            // reports.
            get { return ActiveModel.ActiveViewport; }
        }

        public ICuRenderingModel ActiveModel
        {
            get { return _Model; }
        }

        public MainForm MainFrame
        {
            get { return _MainForm; }
        }

        public SelviZa.CloudWorx.Interface.ICwProgressUpdaterSink ProgressMeter
        {
            // The main form serves as both the progress sink and the console (see Console below).
            get { return _MainForm;}
        }

        public ICuConsole Console
        {
            get { return _MainForm; }
        }

        public ICuController Controller
        {
            get { return _Controller; }
        }

        public ICuCommandParser CommandParser
        {
            get { return _Parser; }
        }

        public ICuDocument Document
        {
            get { return _Document; }
            set { _Document = value; }
        }

        public OnNewViewAction NewViewActionCallback
        {
            get { return _NewViewActionCallback; }
            set { _NewViewActionCallback = value; }
        }

        #endregion Public properties
            
        #region Constructors

        /// <summary>
        /// Order matters: the controller is built while the model, form and parser are still null,
        /// and the model is built before the form exists.
        /// </summary>
        public CwApplication(string[] args)
        {
            _Controller = new CwController(this);
            _Model = new CwRenderingModel(this);
            _MainForm = new MainForm(this, args);
            _Parser = new CwCommandParser(this);
        }

        #endregion Constructors

        #region Public methods

        public void Run()
        {
            // Blocks until the main form closes.
            Application.Run(_MainForm);
        }

        public void RegisterCommand(string command, CommandExecutor func)
        {
            // The same string is passed as both of the first two arguments.
            _Parser.RegisterCommand(command, command, func);
            // "test" is still registered with the parser but is left out of the autocomplete
            // suggestions.
            if (command != "test" )
            {
                _MainForm.AddAutoCompleteCmd(command);
            }
        }

        public void PostCommand(string command)
        {
            _Parser.PostCommand(command);
        }

        #endregion Public methods

        #region Privated fields

        private readonly MainForm _MainForm;
        private readonly CwController _Controller;
        private readonly CwCommandParser _Parser;
        private readonly ICuRenderingModel _Model;
        private ICuDocument _Document;
        private OnNewViewAction _NewViewActionCallback;

        #endregion Privated fields
    }
}
