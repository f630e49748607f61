/*
 * Edits the TruSpace sync options. Five checkboxes mirror the five flags of TruSpaceSyncState, and
 * a text box holds a limit-box size. Settings reach the checkboxes through InitializeSettings,
 * either at construction or through the Setting setter. The Setting getter reads them back as a
 * fresh TruSpaceSyncState. Every checkbox change and every valid number entry calls StateChangeCB,
 * and any close calls CloseControlCB, so the owner pulls current values from Setting and
 * LimitBoxSize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIControls
{
  /// <summary>
  /// A user control that provide settings for sync status with truspace client.
  /// </summary>
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
  public class TruSpaceSyncStateForm : Form,ICuControl
  {
    #region Events
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.CheckBox checkBox_SyncEnabled;
    private System.Windows.Forms.CheckBox checkBox_3DPoint;
    private System.Windows.Forms.CheckBox checkBox_PickPoint;
    private System.Windows.Forms.CheckBox checkBox_ViewPoint;
    private System.Windows.Forms.CheckBox checkBox_QuickLimitBox;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.TextBox textBox_LimitboxSize;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ErrorProvider errorProvider1;

    /// <summary>
    /// Called when the cotrol settings has some change internally.
    /// </summary>
    public StateChangeCBDelegate StateChangeCB;
    /// <summary>
    /// The delegate passes no arguments, so a listener has to read Setting or LimitBoxSize itself.
    /// </summary>
    public delegate void StateChangeCBDelegate();

    /// <summary>
    /// Called when the control is closing.
    /// </summary>
    public OnCloseControlDelegate       CloseControlCB;
    public delegate void                OnCloseControlDelegate();
    #endregion

    #region Private Data
    /// <summary>
    /// This holds the last size that parsed successfully. It is returned whenever the text box
    /// holds something that is not a number.
    /// </summary>
    private double  _LimitBoxSize;
    /// <summary>
    /// The designer disables the sync checkbox, and it stays disabled until IsTruSpaceOpen is set
    /// to true.
    /// </summary>
    private bool    _IsTruSpaceOpen;
    #endregion

    #region Public Function
    public TruSpaceSyncStateForm( TruSpaceSyncState states, double limitBoxSize, StateChangeCBDelegate stateChangeCB, OnCloseControlDelegate closeControlCB )
    {
      InitializeComponent();

      // The callbacks are assigned before InitializeSettings runs. Changing a checkbox there
      // raises CheckedChanged, so stateChangeCB can already be called during construction.
      StateChangeCB = stateChangeCB ; 
      CloseControlCB= closeControlCB ; 

      // Hooking Closing means CloseControlCB runs however the form is closed, including through
      // CloseControl.
      Closing += new CancelEventHandler(OnClosing);


      _LimitBoxSize = limitBoxSize;
      InitializeSettings( states );

      // The text box is still empty at this point, so the getter's parse fails and it returns the
      // constructor's limitBoxSize.
      textBox_LimitboxSize.Text = LimitBoxSize.ToString();
    }
    #endregion

    #region Private Function
    /// <summary>
    /// Setting Checked triggers the shared handler and its 3D-point/pick-point exclusion. If both
    /// flags are true, PickPoint is set later and unchecks 3DPoint, so the result is pick on and 3D
    /// point off.
    /// </summary>
    private void InitializeSettings( TruSpaceSyncState setting )
    {
      checkBox_SyncEnabled.Checked      = setting.BVSync;
      checkBox_3DPoint.Checked          = setting.BVParsePoint;
      checkBox_PickPoint.Checked        = setting.BVParsePickPoint;
      checkBox_ViewPoint.Checked        = setting.BVParseViewPoint;
      checkBox_QuickLimitBox.Checked    = setting.BVParseLimitBox;
    }
    #endregion

    #region Public Properties
    public double LimitBoxSize
    {
      get
      {
        // The text is parsed again on every read, and only a successful parse is cached. For
        // example, "2.5" returns 2.5 and stores it, while "abc" returns the previously stored
        // value.
        double  sizeValue;
        if( double.TryParse( textBox_LimitboxSize.Text, out sizeValue ) )
           _LimitBoxSize = sizeValue ;

        return _LimitBoxSize;
      }
    }

    public TruSpaceSyncState Setting
    {
      get 
        { 
          // A new object is built on each read, so changing the returned instance does not affect
          // the checkboxes.
          return new TruSpaceSyncState()
          {
                BVSync            = checkBox_SyncEnabled.Checked,
                BVParsePoint      = checkBox_3DPoint.Checked,
                BVParsePickPoint  = checkBox_PickPoint.Checked,
                BVParseViewPoint  = checkBox_ViewPoint.Checked,
                BVParseLimitBox   = checkBox_QuickLimitBox.Checked

          } ; 
        }
      set 
      { 
        TruSpaceSyncState setting = value;
        // The setter goes through InitializeSettings, so the same exclusion rule and change
        // callbacks apply.
        InitializeSettings(setting);
      }
    }

    public bool IsTruSpaceOpen
    {
      set 
      { 
        _IsTruSpaceOpen                     = value;
        // This property is write-only; its only visible effect is to enable or disable the sync
        // checkbox.
        checkBox_SyncEnabled.Enabled        = _IsTruSpaceOpen;

      }
    }
    #endregion
    #region Event Handlers
    private void checkBox_CheckedChanged(object sender, EventArgs e)
    {
      // Checking either of the point options clears the other, but unchecking one leaves the other
      // unchanged. Clearing the other box fires this handler again, so StateChangeCB runs twice
      // for such a click.
      if( sender == checkBox_3DPoint && checkBox_3DPoint.Checked)
        checkBox_PickPoint.Checked = false;

      if( sender == checkBox_PickPoint && checkBox_PickPoint.Checked)
        checkBox_3DPoint.Checked = false;

      if( StateChangeCB != null )
        StateChangeCB();
    }

    private void OnDoubleValidating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      Control ctr = sender as Control;
      if( ctr == null )
        return;

      double doubleValue;
      // A valid number clears the error and notifies the owner. Anything else shows an error and
      // sets Cancel, which keeps focus in the text box until the input is corrected.
      if( double.TryParse( ctr.Text, out doubleValue ))
      {
        errorProvider1.SetError(ctr, null );
        if( StateChangeCB != null )
          StateChangeCB();
      }
      else
      {
        errorProvider1.SetError( ctr, "Please input a valid number" );
            e.Cancel = true;
      }
    }



    private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The close is never cancelled; the owner is only told that it is happening.
      if( CloseControlCB != null )
        CloseControlCB();
    }
    #endregion

    #region ICuControl Interface


    /// <summary>
    /// Close raises Closing, so this path also reaches CloseControlCB.
    /// </summary>
    public void CloseControl()
    {
      Close();
    }

    /// <summary>
    /// Nothing is refreshed here. The form changes only through Setting, IsTruSpaceOpen and user
    /// input.
    /// </summary>
    public void UpdateCwControl()
    {
    }
    #endregion

    #region Dispose
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
        base.Dispose( disposing );
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.checkBox_SyncEnabled = new System.Windows.Forms.CheckBox();
      this.checkBox_3DPoint = new System.Windows.Forms.CheckBox();
      this.checkBox_PickPoint = new System.Windows.Forms.CheckBox();
      this.checkBox_ViewPoint = new System.Windows.Forms.CheckBox();
      this.checkBox_QuickLimitBox = new System.Windows.Forms.CheckBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.textBox_LimitboxSize = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // checkBox_SyncEnabled
      // 
      this.checkBox_SyncEnabled.AutoSize = true;
      this.checkBox_SyncEnabled.Enabled = false;
      this.checkBox_SyncEnabled.Location = new System.Drawing.Point(19, 20);
      this.checkBox_SyncEnabled.Name = "checkBox_SyncEnabled";
      this.checkBox_SyncEnabled.Size = new System.Drawing.Size(86, 17);
      this.checkBox_SyncEnabled.TabIndex = 0;
      this.checkBox_SyncEnabled.Text = "Enable Sync";
      this.checkBox_SyncEnabled.UseVisualStyleBackColor = true;
      this.checkBox_SyncEnabled.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
      // 
      // checkBox_3DPoint
      // 
      this.checkBox_3DPoint.AutoSize = true;
      this.checkBox_3DPoint.Location = new System.Drawing.Point(19, 43);
      this.checkBox_3DPoint.Name = "checkBox_3DPoint";
      this.checkBox_3DPoint.Size = new System.Drawing.Size(67, 17);
      this.checkBox_3DPoint.TabIndex = 1;
      this.checkBox_3DPoint.Text = "3D Point";
      this.checkBox_3DPoint.UseVisualStyleBackColor = true;
      this.checkBox_3DPoint.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
      // 
      // checkBox_PickPoint
      // 
      this.checkBox_PickPoint.AutoSize = true;
      this.checkBox_PickPoint.Location = new System.Drawing.Point(19, 66);
      this.checkBox_PickPoint.Name = "checkBox_PickPoint";
      this.checkBox_PickPoint.Size = new System.Drawing.Size(94, 17);
      this.checkBox_PickPoint.TabIndex = 2;
      this.checkBox_PickPoint.Text = "Pick On Cloud";
      this.checkBox_PickPoint.UseVisualStyleBackColor = true;
      this.checkBox_PickPoint.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
      // 
      // checkBox_ViewPoint
      // 
      this.checkBox_ViewPoint.AutoSize = true;
      this.checkBox_ViewPoint.Location = new System.Drawing.Point(19, 89);
      this.checkBox_ViewPoint.Name = "checkBox_ViewPoint";
      this.checkBox_ViewPoint.Size = new System.Drawing.Size(76, 17);
      this.checkBox_ViewPoint.TabIndex = 3;
      this.checkBox_ViewPoint.Text = "View Point";
      this.checkBox_ViewPoint.UseVisualStyleBackColor = true;
      this.checkBox_ViewPoint.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
      // 
      // checkBox_QuickLimitBox
      // 
      this.checkBox_QuickLimitBox.AutoSize = true;
      this.checkBox_QuickLimitBox.Location = new System.Drawing.Point(19, 112);
      this.checkBox_QuickLimitBox.Name = "checkBox_QuickLimitBox";
      this.checkBox_QuickLimitBox.Size = new System.Drawing.Size(99, 17);
      this.checkBox_QuickLimitBox.TabIndex = 4;
      this.checkBox_QuickLimitBox.Text = "Quick Limit Box";
      this.checkBox_QuickLimitBox.UseVisualStyleBackColor = true;
      this.checkBox_QuickLimitBox.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.textBox_LimitboxSize);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.checkBox_3DPoint);
      this.groupBox1.Controls.Add(this.checkBox_QuickLimitBox);
      this.groupBox1.Controls.Add(this.checkBox_SyncEnabled);
      this.groupBox1.Controls.Add(this.checkBox_ViewPoint);
      this.groupBox1.Controls.Add(this.checkBox_PickPoint);
      this.groupBox1.Location = new System.Drawing.Point(10, 10);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(127, 184);
      this.groupBox1.TabIndex = 5;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "TruSpace Setting";
      // 
      // textBox_LimitboxSize
      // 
      this.textBox_LimitboxSize.Location = new System.Drawing.Point(19, 154);
      this.textBox_LimitboxSize.Name = "textBox_LimitboxSize";
      this.textBox_LimitboxSize.Size = new System.Drawing.Size(100, 20);
      this.textBox_LimitboxSize.TabIndex = 6;
      this.textBox_LimitboxSize.Validating += new System.ComponentModel.CancelEventHandler(this.OnDoubleValidating);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(17, 136);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(69, 13);
      this.label1.TabIndex = 5;
      this.label1.Text = "LimitBox Size";
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // TruSpaceSyncStateForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(148, 206);
      this.Controls.Add(this.groupBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TruSpaceSyncStateForm";
      this.Text = "TruSpace Sync State";
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }

  /// <summary>
  /// Plain holder for the five sync flags. The defaults are sync off, 3D point on, pick point off,
  /// view point on and limit box off. These defaults already satisfy the form's rule that 3D point
  /// and pick point are not both on.
  /// </summary>
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
  public class TruSpaceSyncState
  {
    #region Private Data
    private bool _BVSync;
    private bool _BVParsePoint;
    private bool _BVParsePickPoint;
    private bool _BVParseViewPoint;
    private bool _BVParseLimitBox;

    #endregion

    #region Public member
    public TruSpaceSyncState()
    {
      _BVSync             = false;
      _BVParsePoint       = true;
      _BVParsePickPoint   = false;
      _BVParseViewPoint   = true;
      _BVParseLimitBox    = false;

    }

    public bool BVSync
    {
      get { return _BVSync; }
      set { _BVSync = value; }
    }

    public bool BVParsePoint
    {
      get { return _BVParsePoint; }
      set { _BVParsePoint = value; }
    }

    public bool BVParsePickPoint
    {
      get { return _BVParsePickPoint; }
      set { _BVParsePickPoint = value; }
    }

    public bool BVParseViewPoint
    {
      get { return _BVParseViewPoint; }
      set { _BVParseViewPoint = value; }
    }

    public bool BVParseLimitBox
    {
      get { return _BVParseLimitBox; }
      set { _BVParseLimitBox = value; }
    }
    #endregion
  }

}
