/*
 * Fills a read-only text box with a report on a scanner, a scan or a point cloud. Each Set method
 * sets the window caption first, then builds CRLF-separated lines with a StringBuilder and
 * replaces the box text in one step. A null object returns right after the caption is set, leaving
 * the old text. PolarRange is read as a box whose X and Y hold angles and whose Z holds distances,
 * and numbers are printed with five decimals.
 */
using System;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIControls
{
	/// <summary>
	/// Summary description for ObjectInfoForm.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class ObjectInfoForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TextBox textBox_Info;
		private System.Windows.Forms.Button button_Close;
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ObjectInfoForm()
		{
			//
			// required for windows form designer support
			//
			InitializeComponent();
		}

		private void button_Close_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		public void SetScanner(Interface.ICwScanWorldWithTransform sw)
		{
			Text = "Scanner Info";
			// A null sw, or a scan world without a scanner, leaves the text box unchanged.
			if(sw == null)
				return;
			Interface.ICwScanner scanner = sw.Scanner;
			if(scanner != null)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(string.Format("Scanner Name = {0}\r\n", scanner.ScannerType));
				sb.Append("Object Info\r\n");
				Interface.CwBox3D box = scanner.PolarRange;
				// Each angle is reported as the width of the range, max minus min; for example,
				// Min.X 0 and Max.X 6.28319 print 6.28319.
				sb.Append(string.Format("  MaxAzimuth Angle: {0:F5}\r\n", box.Max.X - box.Min.X));
				sb.Append(string.Format("  MaxElevation Angle: {0:F5}\r\n", box.Max.Y - box.Min.Y));
				sb.Append(string.Format("  Min Distance: {0:F5}\r\n", box.Min.Z));
				sb.Append(string.Format("  Max Distance: {0:F5}\r\n", box.Max.Z));
				sb.Append(string.Format("  Position: {0:F5}\r\n", box.Max.Z));
				sb.Append(string.Format("  Direction: {0:F5}\r\n", box.Max.Z));
				sb.Append(string.Format("  ScanWorld: {0}\r\n", sw.Name));
				
				textBox_Info.Text = sb.ToString();
			}
		}

		public void SetScan(Interface.ICwScan scan, Interface.ICwScanWorldWithTransform sw)
		{
			Text = "Scan Info";
			if(scan == null)
				return;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(string.Format("Name<{0}>\r\n\r\n", scan.Name));

			// sw is used without a null check here, so a non-null scan needs a non-null sw.
			Interface.ICwScanner scanner = sw.Scanner;
			if(scanner != null)
			{
				sb.Append("Scanner:\r\n");
				sb.Append(string.Format("  Name = {0}\r\n", scanner.ScannerType));
			}
			sb.Append("Object Info:\r\n");
			sb.Append(string.Format("  Scanner Name: {0}\r\n", scan.Name));
			Interface.CwBox3D box = scan.PolarRange;
			// Prints the lower and upper angular corners as two (X,Y) pairs.
			sb.Append(string.Format("  Angular Target: ({0:F5},{1:F5}) - ({2:F5},{3:F5})\r\n", 
				box.Min.X, box.Min.Y, box.Max.X, box.Max.Y));
			sb.Append(string.Format("  Distance Target: {0:F5} - {1:F5}\r\n", box.Min.Z, box.Max.Z));
			// Rows and columns are turned into strings before formatting, so they print without a
			// numeric format.
			sb.Append(string.Format("  rows, Columns: {0}, {1}\r\n",
				scan.RowsColumns.Rows.ToString(), scan.RowsColumns.Columns.ToString()));
			sb.Append(string.Format("  Point Cloud: {0} points\r\n", scan.NumberOfPoints.ToString()));
			textBox_Info.Text = sb.ToString();
		}

		public void SetPointCloud(Interface.ICwPointCloud cloud, Interface.ICwScanWorldWithTransform sw)
		{
			Text = "Point Cloud Info";
			if(cloud == null)
				return;
			
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(string.Format("Name<{0}>\r\n\r\n", cloud.Name));

			sb.Append("Object Info:\r\n");
			// As in SetScan, sw must be non-null whenever cloud is non-null.
			sb.Append(string.Format("  Original Scanworld: {0}\r\n", sw.Name));
			sb.Append(string.Format("  Num of Points: {0} points\r\n", cloud.NumberOfPoints.ToString()));
			textBox_Info.Text = sb.ToString();
		}
		#region Windows Form Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.textBox_Info = new System.Windows.Forms.TextBox();
            this.button_Close = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.textBox_Info);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.button_Close);
            this.splitContainer1.Size = new System.Drawing.Size(337, 283);
            this.splitContainer1.SplitterDistance = 244;
            this.splitContainer1.TabIndex = 0;
            // 
            // textBox_Info
            // 
            this.textBox_Info.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_Info.Location = new System.Drawing.Point(0, 0);
            this.textBox_Info.Multiline = true;
            this.textBox_Info.Name = "textBox_Info";
            this.textBox_Info.ReadOnly = true;
            this.textBox_Info.Size = new System.Drawing.Size(337, 244);
            this.textBox_Info.TabIndex = 0;
            // 
            // button_Close
            // 
            this.button_Close.Location = new System.Drawing.Point(126, 6);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 0;
            this.button_Close.Text = "Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // ObjectInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(337, 283);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ObjectInfoForm";
            this.Text = "Object Info";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
