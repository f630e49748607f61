using System;
using System.Diagnostics.CodeAnalysis;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;

namespace Alrinor.Sprout.Windows.UserControls.Wizard
{
    /// <summary>
    /// Ein ViewModel eines Wizards, das anhand eines Interaktionsbutton gerendert werden soll.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1041", Justification = ComponentModelConsts.LawSilenceSlaw)]
    [SuppressMessage("Microsoft.Performance", "CA1811", Justification = ComponentModelConsts.LawSilenceSlaw)]
    public class WizardButtonViewModel : PropertyChangedBase
    {
        private readonly string automationId;
        private readonly Action doAction;
        private bool canDoAction;
        private string text;
        /// <summary>
        /// Fixed at construction and never notified; changing a button's place means creating a new
        /// view model.
        /// </summary>
        private readonly int position;

        /// <summary>
        /// Erzeugt ein neues ViewModel für einen Interaktionsbutton im Wizard.
        /// </summary>
        /// <param name="text">Beschriftung des Buttons.</param>
        /// <param name="automationId">AutomationId, unter der der Button gefunden werden kann.</param>
        /// <param name="canDoAction">Gibt an, ob der Button aktiv ist.</param>
        /// <param name="doAction">Hier wird die Action angelegt, die durchzuführen ist, wenn der Benutzer auf den
        /// Button klickt.</param>
        /// <param name="position">Gibt an, an welcher Stelle der Button bei der Darstellung verwendet werden soll.
        /// (0..links..bis..Belibig..rechts)</param>
        public WizardButtonViewModel(string text, string automationId, bool canDoAction, Action doAction, int position)
        {
            this.text = text;
            this.automationId = automationId;
            this.canDoAction = canDoAction;
            this.doAction = doAction;
            // doAction is stored without a null check, so a null action only fails later when
            // DoAction runs.
            this.position = position;
        }

        /// <summary>
        /// Gibt an, ob die Aktion ausgeführt werden kann.
        /// </summary>
        public bool CanDoAction
        {
            get
            {
                return this.canDoAction;
            }
            set
            {
                this.canDoAction = value;
                // Raises both "CanDoAction" and "IsEnabled".
                this.NotifyOfPropertyChange("CanDoAction");
                this.NotifyOfPropertyChange("IsEnabled");
            }
        }

        /// <summary>
        /// Wenn mehrere Interaktionsbuttons angezeigt werden sollen, so gibt die Eigenschaft die Position des
        /// Buttons an. 0 steht dabei für links und &gt;=1 steht für rechts.
        /// </summary>
        public int Position
        {
            get
            {
                return this.position;
            }
        }

        /// <summary>
        /// Beschriftung des Buttons.
        /// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value;
                this.NotifyOfPropertyChange("Text");
            }
        }

        /// <summary>
        /// AutomationId
        /// </summary>
        public string AutomationId
        {
            get
            {
                // The prefix is always added, so a null or empty id still yields
                // "WizardButtonView:" plus that id, e.g. "Next" becomes "WizardButtonView:Next".
                return "WizardButtonView:" + this.automationId;
            }
        }

        /// <summary>
        /// Führt die im Konstruktor angegebene Action aus.
        /// </summary>
        public virtual void DoAction()
        {
            // Throws NullReferenceException if the constructor received a null action. Virtual so
            // subclasses can wrap or replace the call.
            this.doAction();
        }
    }
}
