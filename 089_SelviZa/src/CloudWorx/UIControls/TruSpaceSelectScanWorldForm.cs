/*
 * Shows a selection dialog in one of two modes, chosen by the constructor. The scanworld mode
 * lists scanworlds by their distance and direction from a reference point. The keyplan mode lists
 * keyplan nodes by name. Both modes fill the same table, and whichever enumerable is non-null
 * decides the columns, the rows and which selection the OK button fills. Each row keeps its source
 * object in Tag, so OK reads back the object of the first selected row, and Cancel clears both
 * selections. The caller reads SelectedSw or SelectedKeyplan after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using SelviZa.LinearAlgebra;
using SelviZa.CloudWorx.Interface;
using XPTable.Editors;
using XPTable.Models;

namespace SelviZa.CloudWorx.UIControls
{
  /// <summary>
  /// The select scanworld dialog shown from TruSpace.
  /// </summary>
  [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
  public class TruSpaceSelectScanWorldForm : Form
  {
    #region Private Data
    /// <summary>
    /// Only one of the two enumerables is set, depending on the constructor. Every branch tests the
    /// scanworld one first.
    /// </summary>
    private readonly ICwNodeEnumerable  _KeyplanEnumerable  = null;
    private ICwNode                     _SelectedKeyplan    = null;

    private readonly ICwScanWorldEnumerable  _SwEnumerable  = null;
    private ICwScanWorldWithTransform   _SelectedSW         = null;
    /// <summary>
    /// This is assigned only by the scanworld constructor. In keyplan mode it keeps its default
    /// value and is never read.
    /// </summary>
    private Point3D                     _RefPoint;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button button_OK;
    private System.Windows.Forms.Button button_Cancel;
    private XPTable.Models.Table table_Scanworlds;
    private XPTable.Models.TableModel tableModel_Scanworlds;
    private XPTable.Models.ColumnModel columnModel_Scanworlds;

    #endregion

    #region Public
    public TruSpaceSelectScanWorldForm( ICwScanWorldEnumerable swEnumerable, Point3D refPoint )
    {
      // The designer setup must come first, because the header and content methods use the table
      // and column-model fields it creates. The Text set afterwards replaces the designer title.
      InitializeComponent();
      Text          = "Select ScanWorld To Open";
      _SwEnumerable = swEnumerable;
      _RefPoint     = refPoint;

      InitializeListHeaders();
      InitializeContents();
    }

    public TruSpaceSelectScanWorldForm( ICwNodeEnumerable  keyplanEnumerable  )
    {
      InitializeComponent();
      Text                  = "Select KeyPlan To Open";
      _KeyplanEnumerable    = keyplanEnumerable;

      InitializeListHeaders();
      InitializeContents();
    }
    #endregion

    #region Public Properties

    public ICwScanWorldWithTransform SelectedSw
    {
      get { return _SelectedSW; }
    }

    public ICwNode SelectedKeyplan
    {
      get { return _SelectedKeyplan; }
    }
    #endregion

    #region Private Funcs
    /// <summary>
    /// The columns are added in the same order that InitializeContents adds cells: Name, Origin,
    /// Dist To Pick, Direction. Only the distance column is sortable. It is a NumberColumn, so it
    /// compares values as numbers rather than as text.
    /// </summary>
    private void InitializeListHeaders()
    {
      if( _SwEnumerable!= null )
      {
        if ( columnModel_Scanworlds.Columns.Count > 0 )
          return;

        TextColumn colName       = new TextColumn();
        colName.Editable         = false;
        colName.Sortable         = false;
        colName.Text             = "Name";
        colName.Width            = 80;

        TextColumn colOrigin     = new TextColumn();
        colOrigin.Editable       = false;
        colOrigin.Sortable       = false;
        colOrigin.Text           = "Origin";
        colOrigin.Width          = 160;

        NumberColumn colDistRef  = new NumberColumn();
        colDistRef.Editable      = false;
        colDistRef.Sortable      = true;
        colDistRef.Text          = "Dist To Pick";
        colDistRef.Width         = 80;

        TextColumn colAngleRef   = new TextColumn();
        colAngleRef.Editable     = false;
        colAngleRef.Sortable     = false;
        colAngleRef.Text         = "Direction";
        colAngleRef.Width        = 80;

        columnModel_Scanworlds.Columns.Add( colName );
        columnModel_Scanworlds.Columns.Add( colOrigin );
        columnModel_Scanworlds.Columns.Add( colDistRef );
        columnModel_Scanworlds.Columns.Add( colAngleRef );
      
        return;
      }

      if( _KeyplanEnumerable!= null )
      {
        TextColumn colName       = new TextColumn();
        colName.Editable         = false;
        colName.Sortable         = false;
        colName.Text             = "Name";
        colName.Width            = 80;

        columnModel_Scanworlds.Columns.Add( colName );
        return;
      }
    }

    private void InitializeContents()
    {

      table_Scanworlds.BeginUpdate();

      // The old rows are cleared first, so filling the table again does not duplicate entries.
      table_Scanworlds.TableModel.Rows.Clear();
      if( _SwEnumerable!= null )
      {
        foreach( ICwScanWorldWithTransform scanworld in _SwEnumerable )
        {
          CwDouble3D  translation = scanworld.Transform.Translation;
          Debug.Assert( scanworld.Transform.HasTransformation() );

          Cell cellName       = new Cell(scanworld.Name );
          // The origin is shown with one decimal per axis; for example (3.0, 4.25, 0) becomes
          // "3.0,4.3,0.0" with a culture that uses a dot for decimals.
          Cell cellOrigin     = new Cell(string.Format("{0:F1},{1:F1},{2:F1}", translation.X, translation.Y, translation.Z ));
          // The distance is rounded to one decimal. The code multiplies by 10, adds 0.5, truncates
          // to int and divides by 10. For example, 12.34 becomes 123.9, then 123, then 12.3, and
          // 12.36 becomes 124.1, then 124, then 12.4.
          Cell cellDistance   = new Cell((int)(_RefPoint.DistanceTo( new Point3D( translation.X, translation.Y, translation.Z))*10.0 + 0.5 )/ 10.0 );

          CwDouble3D   refPoint   = scanworld.Transform.Translation;
          Point3D      locPoint   = new Point3D( refPoint.X, refPoint.Y, refPoint.Z );
          Vector3D     relativeVec= (locPoint - _RefPoint);
          Vector3D     dir        = relativeVec.UnitVector();
          // Atan2 takes X first, so the angle is measured from the +Y axis toward +X. A direction
          // of (0,1) gives 0 and (1,0) gives 90, while (-1,0) gives -90, so the range is -180 to
          // 180. Normalizing scales X and Y by the same factor, so the Z offset does not change
          // the angle.
          double       ang        = Math.Atan2( dir.X, dir.Y) * 180.0/Math.PI;

          Cell cellDir   = new Cell(string.Format("{0:F0} deg", ang ));

          Row  row = new Row();
          row.Tag  = scanworld;

          row.Cells.Add( cellName );
          row.Cells.Add( cellOrigin );
          row.Cells.Add( cellDistance );
          row.Cells.Add( cellDir );

          table_Scanworlds.TableModel.Rows.Add( row );
        }
        // Column 2 is the numeric distance column, so the rows are ordered by distance to the
        // reference point.
        table_Scanworlds.Sort(2);
      }
      else if( _KeyplanEnumerable!= null )
      {
        foreach( ICwNode keyplan in _KeyplanEnumerable )
        {
          Cell cellName       = new Cell(keyplan.Name );

          Row  row = new Row();
          row.Tag  = keyplan;

          row.Cells.Add( cellName );

          table_Scanworlds.TableModel.Rows.Add( row );
        }
      }

      table_Scanworlds.EndUpdate();

      // The first cell is preselected when there are rows, so OK returns a row even if the user
      // clicks nothing.
      XPTable.Models.TableModel.Selection selection = table_Scanworlds.TableModel.Selections;
      if( table_Scanworlds.TableModel.Rows.Count > 0 )
      {
        selection.Clear();
        selection.AddCell( 0, 0 );
      } 
    }

    #endregion

    #region Event Handlers
    /// <summary>
    /// Both results are reset, and only the result for the active mode is filled. If no row is
    /// selected, both stay null. The row is looked up in tableModel_Scanworlds, which the designer
    /// assigns as the table's model.
    /// </summary>
    private void button_OK_Click(object sender, System.EventArgs e)
    {
      _SelectedSW     = null;
      _SelectedKeyplan= null;

      if( _SwEnumerable != null )
      {
        if( table_Scanworlds.SelectedIndicies.Length > 0 )
          _SelectedSW = (ICwScanWorldWithTransform)tableModel_Scanworlds.Rows[table_Scanworlds.SelectedIndicies[0]].Tag;
      }
      else if( _KeyplanEnumerable != null )
      {
        if( table_Scanworlds.SelectedIndicies.Length > 0 )
          _SelectedKeyplan = (ICwNode)tableModel_Scanworlds.Rows[table_Scanworlds.SelectedIndicies[0]].Tag;
      }
      Close();
    }

    /// <summary>
    /// Both results are cleared, so a cancelled dialog always reports null. The designer also gives
    /// this button a Cancel dialog result.
    /// </summary>
    private void button_Cancel_Click(object sender, System.EventArgs e)
    {
      _SelectedSW = null;
      _SelectedKeyplan= null;
      Close();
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
    private void InitializeComponent()
    {
      XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
      XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
      this.button_OK = new System.Windows.Forms.Button();
      this.button_Cancel = new System.Windows.Forms.Button();
      this.table_Scanworlds = new XPTable.Models.Table();
      this.columnModel_Scanworlds = new XPTable.Models.ColumnModel();
      this.tableModel_Scanworlds = new XPTable.Models.TableModel();
      ((System.ComponentModel.ISupportInitialize)(this.table_Scanworlds)).BeginInit();
      this.SuspendLayout();
      // 
      // button_OK
      // 
      this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.button_OK.Location = new System.Drawing.Point(74, 157);
      this.button_OK.Name = "button_OK";
      this.button_OK.Size = new System.Drawing.Size(75, 23);
      this.button_OK.TabIndex = 1;
      this.button_OK.Text = "OK";
      this.button_OK.UseVisualStyleBackColor = true;
      this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
      // 
      // button_Cancel
      // 
      this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.button_Cancel.Location = new System.Drawing.Point(328, 157);
      this.button_Cancel.Name = "button_Cancel";
      this.button_Cancel.Size = new System.Drawing.Size(75, 23);
      this.button_Cancel.TabIndex = 2;
      this.button_Cancel.Text = "Cancel";
      this.button_Cancel.UseVisualStyleBackColor = true;
      this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
      // 
      // table_Scanworlds
      // 
      this.table_Scanworlds.BorderColor = System.Drawing.Color.Black;
      this.table_Scanworlds.ColumnModel = this.columnModel_Scanworlds;
      this.table_Scanworlds.DataMember = null;
      this.table_Scanworlds.DataSourceColumnBinder = dataSourceColumnBinder1;
      dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
      this.table_Scanworlds.DragDropRenderer = dragDropRenderer1;
      this.table_Scanworlds.EditStartAction = XPTable.Editors.EditStartAction.SingleClick;
      this.table_Scanworlds.Location = new System.Drawing.Point(12, 12);
      this.table_Scanworlds.Name = "table_Scanworlds";
      this.table_Scanworlds.NoItemsText = "";
      this.table_Scanworlds.Size = new System.Drawing.Size(458, 139);
      this.table_Scanworlds.TabIndex = 3;
      this.table_Scanworlds.TableModel = this.tableModel_Scanworlds;
      this.table_Scanworlds.Text = "table1";
      this.table_Scanworlds.UnfocusedBorderColor = System.Drawing.Color.Black;
      // 
      // TruSpaceSelectScanWorldForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(482, 192);
      this.Controls.Add(this.table_Scanworlds);
      this.Controls.Add(this.button_Cancel);
      this.Controls.Add(this.button_OK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TruSpaceSelectScanWorldForm";
      this.Text = "Select ScanWorld To Open";
      ((System.ComponentModel.ISupportInitialize)(this.table_Scanworlds)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
