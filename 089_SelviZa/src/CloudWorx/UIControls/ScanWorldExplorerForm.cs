/*
 * Shows a ScanWorldExplorerControl inside a dialog with a Close button. The constructor builds the
 * designer layout, hands the project to the control, and then attaches the four callbacks the
 * caller passes in, so the control's user actions reach the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelviZa.CloudWorx.Interface;
using SelviZa.LinearAlgebra;
using XPTable.Editors;
using XPTable.Models;

namespace SelviZa.CloudWorx.UIControls
{
  /// <summary>
  /// A dialog for showing used scanworlds and maintaining thier visibility
  /// </summary>
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
  public class ScanWorldExplorerForm : Form
  {
    #region Windows Form Designer generated code
    System.ComponentModel.IContainer components;
    private ScanWorldExplorerControl scanWorldExplorerControl1;
    private System.Windows.Forms.Button button_Close;
    #endregion

    #region Private Data
    #endregion

    #region Public vars
    public ScanWorldExplorerForm(ICwProject cwProject,
       ScanWorldExplorerControl.DelegateScannerFrustumVisible scannerFrustumVisibleCB,
       ScanWorldExplorerControl.DelegateAlignToScanner alignToScannerCB,
       ScanWorldExplorerControl.DelegateSetScanVisible    setScanVisibleCB,
       ScanWorldExplorerControl.DelegateSetPointBaseVisible setPointBaseVisibleCB
      )
    {

      // This must run first because it creates scanWorldExplorerControl1; any use of the control
      // before it would find the field null.
      InitializeComponent();

      scanWorldExplorerControl1.InitializeControl( cwProject );
      // The callbacks are assigned only after InitializeControl returns, so none of them is in
      // place while that call runs.
      scanWorldExplorerControl1.OnScannerFrustumVisible = scannerFrustumVisibleCB;
      scanWorldExplorerControl1.OnAlignToScanner        = alignToScannerCB;

      scanWorldExplorerControl1.OnSetScanVisible        = setScanVisibleCB;
      scanWorldExplorerControl1.OnSetPointBaseVisible   = setPointBaseVisibleCB;
    }

    private void button_Close_Click(object sender, System.EventArgs e)
    {
      // Close has no other effect here; the form's result comes only through the callbacks already
      // handed to the control.
      Close();
    }
    #endregion

    #region Protected and Private


    #endregion

    #region Dispose
    /// <summary>
    /// Child components are released only on explicit disposal, not during finalization. The base
    /// class is always called last.
    /// </summary>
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

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanWorldExplorerForm));
      this.scanWorldExplorerControl1 = new SelviZa.CloudWorx.UIControls.ScanWorldExplorerControl();
      this.button_Close = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // scanWorldExplorerControl1
      // 
      this.scanWorldExplorerControl1.AutoSize = true;
      this.scanWorldExplorerControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.scanWorldExplorerControl1.Location = new System.Drawing.Point(2, 1);
      this.scanWorldExplorerControl1.Name = "scanWorldExplorerControl1";
      this.scanWorldExplorerControl1.Size = new System.Drawing.Size(680, 213);
      this.scanWorldExplorerControl1.TabIndex = 0;
      // 
      // button_Close
      // 
      this.button_Close.Location = new System.Drawing.Point(282, 237);
      this.button_Close.Name = "button_Close";
      this.button_Close.Size = new System.Drawing.Size(75, 23);
      this.button_Close.TabIndex = 1;
      this.button_Close.Text = "Close";
      this.button_Close.UseVisualStyleBackColor = true;
      this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
      // 
      // ScanWorldExplorerForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(678, 263);
      this.Controls.Add(this.button_Close);
      this.Controls.Add(this.scanWorldExplorerControl1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ScanWorldExplorerForm";
      this.Text = "ScanWorld Explorer";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
