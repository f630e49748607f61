/*
 * Side panel with a "Point Info" text tab above an embedded IOPanelControl. Append, AppendLine and
 * ShowString normalize line endings in the text, add it to or replace the tab's text, and scroll
 * to the end.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using SelviZa.Exceptions;
using SelviZa.CloudWorx.UIControls;


namespace SelviZa.CloudWorx.UIFramework
{
    public class SidePanelControl : UserControl
    {
        public SidePanelControl()
        {
            InitializeComponent();
        }

        public IOPanelControl IOPanelControl
        {
            // Gives callers the embedded console so they can set its callbacks and read input.
            get { return ioPanelControl1; }
        }

        private void AutoScrollTextbox(TextBox textbox)
        {
            // The caret position comes from textBox_PointInfo whatever box is passed; all callers
            // here pass that box.
            textbox.SelectionStart = textBox_PointInfo.Text.Length;
            textbox.ScrollToCaret();
            textbox.Refresh();
        }

        public void Append(string content)
        {
            // A null is ignored and leaves the text unchanged.
            if (content == null) return;
            textBox_PointInfo.Text += FormatText(content);
            AutoScrollTextbox(textBox_PointInfo);
        }

        public void AppendLine(string content)
        {
            if (content == null) return;
            textBox_PointInfo.Text += FormatText(content + "\n");
            AutoScrollTextbox(textBox_PointInfo);
        }

        public void ShowString(string content)
        {
            if (content == null) return;
            // Replaces the whole text instead of appending to it.
            textBox_PointInfo.Text = FormatText(content + "\n");
            AutoScrollTextbox(textBox_PointInfo);
        }

        private static string FormatText(string content) {
            // CRLF is first collapsed to LF so existing pairs are not doubled, then each LF
            // becomes CRLF, as a multiline TextBox needs: "a\r\nb\n" becomes "a\nb\n" and then
            // "a\r\nb\r\n". A lone '\r' is left as it is.
            return content.Replace("\r\n", "\n").Replace("\n", "\r\n");

        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private IOPanelControl ioPanelControl1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_PointInfo;
        private System.Windows.Forms.TextBox textBox_PointInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_PointInfo = new System.Windows.Forms.TabPage();
            this.textBox_PointInfo = new System.Windows.Forms.TextBox();
            this.ioPanelControl1 = new IOPanelControl();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_PointInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.ioPanelControl1);
            this.splitContainer1.Size = new System.Drawing.Size(432, 792);
            this.splitContainer1.SplitterDistance = 480;
            this.splitContainer1.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_PointInfo);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(432, 480);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage_PointInfo
            // 
            this.tabPage_PointInfo.Controls.Add(this.textBox_PointInfo);
            this.tabPage_PointInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPage_PointInfo.Name = "tabPage_PointInfo";
            this.tabPage_PointInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_PointInfo.Size = new System.Drawing.Size(424, 454);
            this.tabPage_PointInfo.TabIndex = 0;
            this.tabPage_PointInfo.Text = "Point Info";
            this.tabPage_PointInfo.UseVisualStyleBackColor = true;
            // 
            // textBox_PointInfo
            // 
            this.textBox_PointInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_PointInfo.Location = new System.Drawing.Point(3, 3);
            this.textBox_PointInfo.Multiline = true;
            this.textBox_PointInfo.Name = "textBox_PointInfo";
            this.textBox_PointInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_PointInfo.Size = new System.Drawing.Size(418, 448);
            this.textBox_PointInfo.TabIndex = 0;
            // 
            // ioPanelControl1
            // 
            this.ioPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ioPanelControl1.Location = new System.Drawing.Point(0, 0);
            this.ioPanelControl1.Name = "ioPanelControl1";
            this.ioPanelControl1.Size = new System.Drawing.Size(432, 308);
            this.ioPanelControl1.TabIndex = 0;
            this.ioPanelControl1.WaitForInput = false;
            // 
            // SidePanelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SidePanelControl";
            this.Size = new System.Drawing.Size(432, 792);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_PointInfo.ResumeLayout(false);
            this.tabPage_PointInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
