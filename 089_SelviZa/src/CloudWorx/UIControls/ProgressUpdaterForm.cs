/*
 * Shows a progress window with a message line, a bar and a cancel button, and CCyProgressUpdater
 * drives it through ICyProgressUpdater. Cancellation is a latch: once _Cancelled is set, range and
 * position calls do nothing and report 0, and the percentage reads 100. Workers poll IsCancelled
 * to stop. SetCancelled(false) clears the latch and restores the last main message. The adapter
 * forwards every call to one form, treating any nonzero int as true and casting object arguments
 * to string.
 */
using System;
using System.Windows.Forms;
using EvraVan;

namespace SelviZa.CloudWorx.UIControls
{
	/// <summary>
	/// Summary description for ProgressUpdaterForm.
	/// </summary>
    [System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
    public class ProgressUpdaterForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Keeps the main message without any secondary suffix or cancel text, so either can be
        /// rebuilt from it.
        /// </summary>
        private string _LastMessage;
        private string _CancelText;
        private string _CancelVerificationText;
        private bool _AllowCancel;
        private bool _Cancelled;
        private bool _CancelVerify;
        public ProgressUpdaterForm()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            _AllowCancel = true;
            _CancelText = "Cancelling...";
            _CancelVerificationText = "Cancel operation?";
            _CancelVerify = false;
        }

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        #region Event Handlings
        /// <summary>
        /// Clicks are ignored while cancelling is disallowed or already latched. With verification
        /// on, only a Yes answer cancels.
        /// </summary>
        private void OnCancelButton(object sender, EventArgs e)
        {
            if(!_AllowCancel)
                return;
            if(_Cancelled)
                return;
            
            if(_CancelVerify && MessageBox.Show(this, _CancelVerificationText, "Verify", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            _Cancelled = true;
            // The cancel text is added with no separator; for example, "Loading" becomes
            // "LoadingCancelling...".
            this.MessageText.Text = _LastMessage + _CancelText;
        }
        #endregion

        #region Implement CyInterface
        public void SetTitle(string title)
        {
            Text = title;
        }
        public void SetMessage(string label)
        {
            _LastMessage = label;
            MessageText.Text = _LastMessage;
        }
        public void SetSecondaryMessage(string label)
        {
            // Secondary text is appended to whatever is shown, so repeated calls pile up as "msg >
            // a > b" until SetMessage resets it.
            if(!string.IsNullOrEmpty(label))
                MessageText.Text = MessageText.Text + " > " + label;
        }
        public void SetRange(int lower, int upper)
        {
            if(_Cancelled)
                return;
            ProgressMeter.Minimum = lower;
            ProgressMeter.Maximum = upper;
        }
        /// <summary>
        /// The bar only moves forward; a pos at or below the current value changes nothing but
        /// still returns 1.
        /// </summary>
        public int SetPos(int pos)
        {
            if(_Cancelled)
                return 0;
            if(pos > ProgressMeter.Value)
                ProgressMeter.Increment(pos - ProgressMeter.Value);
            return 1;
        }
        public int GetPercentageDone()
        {
            if(_Cancelled)
                return 100;
            // This guards against an empty or inverted range, which would otherwise divide by
            // zero.
            if(ProgressMeter.Maximum <= ProgressMeter.Minimum)
                return 100;
            if(ProgressMeter.Value <= ProgressMeter.Minimum)
                return 0;
            if(ProgressMeter.Value >= ProgressMeter.Maximum)
                return 100;
            // For example, Minimum 0, Maximum 200 and Value 50 give 50 * 100 / 200 = 25.
            return (int)((ProgressMeter.Value - ProgressMeter.Minimum) * 100.0 /(ProgressMeter.Maximum - ProgressMeter.Minimum));
        }
        public int StepIt()
        {
            if(_Cancelled)
                return 0;
            ProgressMeter.Increment(1);
            return 1;
        }
        public bool IsCancelled() { return _Cancelled;}
        public void SetAllowCancel(bool bAllow) { _AllowCancel = bAllow;}
        /// <summary>
        /// Setting true does not add the cancel text the button adds; setting false drops both the
        /// cancel text and any secondary suffix.
        /// </summary>
        public void SetCancelled(bool bCancel) 
        {
            _Cancelled = bCancel;
            if(!_Cancelled)
                this.MessageText.Text = _LastMessage;
        }
        /// <summary>
        /// The same text serves as the button caption and as the suffix added on cancel.
        /// </summary>
        public void SetCancelText(string text)
        {
            _CancelText = text;
            BtnCancel.Text = text;
        }
        public void SetCancelVerificationText(bool verify, string message) 
        {
            _CancelVerify = verify;
            _CancelVerificationText = message;
        }
        #endregion


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MessageText = new System.Windows.Forms.Label();
            this.ProgressMeter = new System.Windows.Forms.ProgressBar();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MessageText
            // 
            this.MessageText.Location = new System.Drawing.Point(8, 7);
            this.MessageText.Name = "MessageText";
            this.MessageText.Size = new System.Drawing.Size(339, 21);
            this.MessageText.TabIndex = 0;
            this.MessageText.Tag = "";
            this.MessageText.Text = "Please wait...";
            // 
            // ProgressMeter
            // 
            this.ProgressMeter.Location = new System.Drawing.Point(11, 31);
            this.ProgressMeter.Name = "ProgressMeter";
            this.ProgressMeter.Size = new System.Drawing.Size(254, 23);
            this.ProgressMeter.TabIndex = 1;
            // 
            // BtnCancel
            // 
            this.BtnCancel.Location = new System.Drawing.Point(272, 31);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 2;
            this.BtnCancel.Text = "&Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.OnCancelButton);
            // 
            // ProgressUpdaterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 66);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.ProgressMeter);
            this.Controls.Add(this.MessageText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ProgressUpdaterForm";
            this.Opacity = 0.7;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Progressing...";
            this.ResumeLayout(false);
        }
        #endregion

        private Label MessageText;
        private ProgressBar ProgressMeter;
        private Button BtnCancel;
    }

    public class CCyProgressUpdater : ICyProgressUpdater
    {
        private readonly ProgressUpdaterForm _Form;
        /// <summary>
        /// One form is created per updater and reused by every later call.
        /// </summary>
        public CCyProgressUpdater()
        {
            _Form = new ProgressUpdaterForm();
        }
        #region Implementation of ICyProgressUpdater

        /// <summary>
        /// A zero argument leaves the already-built form hidden until ShowDlg shows it.
        /// </summary>
        public void CreateDlg(int show){
            if(show != 0)
                _Form.Show();
        }
        /// <summary>
        /// Reports the outer bounds, position plus full width and height, which SetWindowPos sets
        /// back in the same form.
        /// </summary>
        public void GetWindowRect(out int x, out int y, out int cx, out int cy){
            x = _Form.Location.X;
            y = _Form.Location.Y;
            cx = _Form.Width;
            cy = _Form.Height;
        }
        public bool Is_Cancelled(){
            return _Form.IsCancelled();
        }
        public void SetAllowCancel(int allowCancel){
            _Form.SetAllowCancel(allowCancel != 0);
        }
        /// <summary>
        /// The cast throws InvalidCastException for a non-string object, while null passes through.
        /// </summary>
        public void SetCancelText(ref object pText){
            _Form.SetCancelText((string) pText);
        }
        public void SetCancelVerificationText(int verify, ref object pMessage){
            _Form.SetCancelVerificationText(verify != 0, (string) pMessage);
        }
        public void SetCancelled(int bCancel){
            _Form.SetCancelled(bCancel != 0);
        }
        public void SetMessage(ref object pMessage){
            _Form.SetMessage((string) pMessage);
        }
        public void SetRange(int lower, int upper){
            _Form.SetRange(lower, upper);
        }
        public void SetResolution(int decimals){
        }
        public void SetSecondaryMessage(ref object pMessage){
            _Form.SetSecondaryMessage((string)pMessage);
        }
        public void SetTitle(ref object pTitle){
            _Form.SetTitle((string) pTitle);
        }
        /// <summary>
        /// The 0 or 1 result from SetPos is dropped, so callers learn of cancellation only through
        /// IsCancelled.
        /// </summary>
        public void SetValue(int value){
            _Form.SetPos(value);
        }
        public void SetWindowPos(int x, int y, int cx, int cy){
            _Form.Location = new System.Drawing.Point(x, y);
            _Form.Width = cx;
            _Form.Height = cy;
        }
        /// <summary>
        /// The window is shown modeless, so the calling code keeps running while it is visible.
        /// </summary>
        public void ShowDlg(int show){
            if(show != 0)
                _Form.Show();
            else
                _Form.Hide();
        }
        public bool IsCancelled()
        {
            return _Form.IsCancelled();
        }
        #endregion
    }
}
