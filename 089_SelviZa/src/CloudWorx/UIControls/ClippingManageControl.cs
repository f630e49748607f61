/*
 * A WinForms user control for browsing the clipping groups of a manager and editing the clippings
 * in the chosen group. Picking a row in the left table sets the current group index and group, and
 * rebuilds the right table from that group. Check box, text edit and button handlers change the
 * group between BeginModification and EndModification, then call ClippingChanges. The manager and
 * factory must be set before the user interacts, because most handlers use them without a null
 * check. The side buttons are laid out again on construction, on load and on every resize.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using System.Windows.Forms;

using SelviZa.CloudWorx.Interface;

using XPTable.Events;
using XPTable.Models;

using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;
using Math = System.Math;
using Button = System.Windows.Forms.Button;
// ReSharper disable InconsistentNaming

namespace SelviZa.CloudWorx.UIControls
{
    public partial class ClippingManageControl : UserControl
    {
        /// <summary>
        /// Set only through the write-only properties below; the factory builds replacement slices
        /// when a thickness is edited.
        /// </summary>
        ICwClippingManager _CwClippingManager;
        ICwClippingFactory _CwClippingFactory;

        /// <summary>
        /// Snapshot of a multi-row selection taken on mouse down, so the check handler can apply
        /// one click to every row that was selected before the click; null when no snapshot
        /// applies.
        /// </summary>
        List<int> _selIndexesClippingGroup;
        List<Cell> _selCellsClippingGroup;

        /// <summary>
        /// -1 with a null group means no group is selected; both are set together on selection
        /// change and on group deletion.
        /// </summary>
        int _CurSelectedGroupIndex = -1;
        ICwClippingGroup _CurSelectedGroup;

        /// <summary>
        /// Host callback raised after a change that may alter the clipping in effect; the
        /// null-conditional calls allow no subscriber.
        /// </summary>
        public delegate void ClippingsChangeCB ();
        public ClippingsChangeCB ClippingChanges;

        /// <summary>
        /// The order of this list sets the top-to-bottom order of the buttons in
        /// ReLayoutSideButtons.
        /// </summary>
        private readonly List<Control> _SideButtonList = new List<Control> ( );

        public ClippingManageControl ( )
        {
            InitializeComponent ( );

            _SideButtonList.Add ( button_DeleteClipping );
            _SideButtonList.Add ( button_ClearClipping );
            _SideButtonList.Add ( button_EnableAll );
            _SideButtonList.Add ( button_DisableAll );
            _SideButtonList.Add ( button_CreateGroup );
            _SideButtonList.Add ( button_DeleteGroup );

            // First layout, before the host sizes the control; Load and SizeChanged repeat it.
            ReLayoutSideButtons ( );
        }

        #region Properties

        public ICwClippingManager CwClippingManager
        {
            set { _CwClippingManager = value; }
        }
        public ICwClippingFactory CwClippingFactory
        {
            set { _CwClippingFactory = value; }
        }

        #endregion


        /// <summary>
        /// A snapshot is taken only for a plain click (no Shift or Ctrl) in column 1 (Enable) or 2
        /// (Inverse) while more than one row is selected. For example, with rows 0, 2 and 5
        /// selected, a click on an Enable box stores indexes 0, 2, 5 and their Enable cells. In
        /// every other case both lists stay null.
        /// </summary>
        private void table_ClippingGroup_CellMouseDown(object sender, XPTable.Events.CellMouseEventArgs e)
        {
            _selIndexesClippingGroup = null;
            _selCellsClippingGroup = null;
            if ((ModifierKeys & Keys.Shift) == Keys.Shift ||
                (ModifierKeys & Keys.Control) == Keys.Control) 
                return;
            if ( e.Column != 1 && e.Column != 2 )
                return;
            if ( e.Table.TableModel.Selections.SelectedItems.Length <= 1 )
                return;
            _selIndexesClippingGroup = new List<int> ( );
            _selCellsClippingGroup = new List<Cell> ( );
            foreach ( Row selRow in e.Table.TableModel.Selections.SelectedItems )
            {
                _selIndexesClippingGroup.Add ( selRow.Index );
                _selCellsClippingGroup.Add ( selRow.Cells [ e.Column ] );
            }
        }

        /// <summary>
        /// With a snapshot, each stored cell gets the new state, and its column index picks
        /// SetEnable or SetInverse. Disabled cells are skipped; this covers the Inverse cell of a
        /// clipping that is neither fence nor half space. Without a snapshot, the state goes to
        /// each currently selected row in the changed cell's column.
        /// </summary>
        private void table_ClippingGroup_CellCheckChanged(object sender, CellCheckBoxEventArgs e)
        {
            bool check = e.Cell.Checked;
            if (_selIndexesClippingGroup != null)
            {
                table_ClippingGroup.BeginUpdate();
                _CurSelectedGroup.BeginModification();
                var selection = table_ClippingGroup.TableModel.Selections;
                selection.Clear();
                foreach (var cell in _selCellsClippingGroup)
                {
                    if (!cell.Enabled) continue;
                    cell.Checked = check;
                    if (cell.Index == 1)
                        _CurSelectedGroup.SetEnable(cell.Row.Index, check);
                    else
                        _CurSelectedGroup.SetInverse(cell.Row.Index, check);
                }
                // Selects the snapshot rows again, which were cleared above, by adding column 0 of
                // each.
                foreach (int i in _selIndexesClippingGroup)
                    selection.AddCell(i, 0);
                _CurSelectedGroup.EndModification();
            
                table_ClippingGroup.EndUpdate();
                ClippingChanges?.Invoke();
            }
            else
            {
                int iCol = e.Cell.Index;
                int[] selInd = table_ClippingGroup.SelectedIndicies;
                if (selInd == null || selInd.Length == 0) return;
                _CurSelectedGroup.BeginModification();
                foreach (int iRow in selInd)
                {
                    table_ClippingGroup.TableModel.Rows[iRow].Cells[iCol].Checked = check;
                    if (iCol == 1)
                        _CurSelectedGroup.SetEnable(iRow, check);
                    else
                        _CurSelectedGroup.SetInverse(iRow, check);
                    double[] planes;
                    _CwClippingFactory.GetPlanes(_CurSelectedGroup[iRow], out planes);
                }
                _CurSelectedGroup.EndModification();
                ClippingChanges?.Invoke();
            }
        }

        /// <summary>
        /// An empty new selection with a non-empty old one returns at once and keeps the current
        /// group; only when both are empty is the group cleared and Create Group disabled.
        /// Selecting row 2 loads group 2 of the manager and rebuilds the clipping table.
        /// </summary>
        private void table_ClippingManager_SelectionChanged(object sender, SelectionEventArgs e)
        {
            if (e.NewSelectedIndicies.Length == 0)
            {
                if (e.OldSelectedIndicies.Length != 0) return;
                _CurSelectedGroupIndex = -1;
                _CurSelectedGroup = null;
                button_CreateGroup.Enabled = false;
            }
            else
            {
                _CurSelectedGroupIndex = e.NewSelectedIndicies[0];
                _CurSelectedGroup = _CwClippingManager [ _CurSelectedGroupIndex ];
                button_CreateGroup.Enabled = true;
            }

            InitializeClippingGroupList(true);
            var selection = table_ClippingGroup.TableModel.Selections;
            if (table_ClippingGroup.TableModel.Rows.Count <= 0) return;
            selection.Clear();
            selection.AddCell(0, 0);
        }

        /// <summary>
        /// Renames the current group. This relies on the edited row being the selected one, since
        /// editing starts on a single click on a selected cell.
        /// </summary>
        private void table_ClippingManager_EditingStopped(object sender, CellEditEventArgs e)
        {
            string newGroupName =
                ((XPTable.Editors.TextCellEditor)e.Editor).TextBox.Text;
            _CurSelectedGroup.Name = newGroupName;
        }

        /// <summary>
        /// The new group goes to the manager with a placeholder name; the list is rebuilt without
        /// resetting the selection.
        /// </summary>
        private void button_CreateGroup_Click(object sender, EventArgs e)
        {
            ICwClippingGroup group = _CwClippingManager.CreateGroup();
            group.Name = "unnamed new group";
            _CwClippingManager.Add(group);
            InitializeClippingManagerList(false);
        }

        /// <summary>
        /// Column 0 renames a clipping; column 3 sets a slice's thickness. Thickness is parsed with
        /// the invariant culture, so "0.5" works and text that doesn't parse throws. A change under
        /// 0.0001 is ignored. Otherwise the slice is replaced around the same center: MinDistance 1
        /// and MaxDistance 3 give old thickness 2 and center 2·normal. The new slice keeps the old
        /// normal, enable state and name, in the old slice's position.
        /// </summary>
        private void table_ClippingGroup_EditingStopped(object sender, CellEditEventArgs e)
        {
            string newName = ((XPTable.Editors.TextCellEditor)e.Editor).TextBox.Text;
            int row = e.Cell.Row.Index;
            int col = e.Cell.Index;
            if (col == 0)
                _CurSelectedGroup.RenameAt(row, newName);
            else if (col == 3)
            {
                var newThickness = double.Parse(newName, CultureInfo.InvariantCulture);
                var slice = _CurSelectedGroup[row] as ICwSlice;
                var oldThickness = slice.MaxDistance - slice.MinDistance;
                if (Math.Abs(oldThickness - newThickness) < 0.0001) return;
                var normal = slice.Normal;
                var start = (slice.MinDistance + oldThickness * 0.5) * normal;
                bool enable = _CurSelectedGroup.GetEnable(row);
                var newSlice = _CwClippingFactory.CreateSlice(start, normal, newThickness);
                _CurSelectedGroup.BeginModification();
                _CurSelectedGroup.DeleteAt(row);
                _CurSelectedGroup.InsertAt(row, newSlice);
                _CurSelectedGroup.SetEnable(row, enable);
                _CurSelectedGroup.RenameAt(row, slice.Name);
                _CurSelectedGroup.EndModification();
                // ClippingChanges is raised only when the slice is enabled.
                if (enable)
                    ClippingChanges?.Invoke ( );
            }
        }

        /// <summary>
        /// All enable flags are set in one batch, then the rows are rebuilt without resetting the
        /// selection.
        /// </summary>
        private void button_EnableAll_Click(object sender, EventArgs e)
        {
            _CurSelectedGroup.BeginModification();
            for (int i = 0; i < _CurSelectedGroup.Count; i++)
                _CurSelectedGroup.SetEnable(i, true);
            _CurSelectedGroup.EndModification();
            InitializeClippingGroupList(false);
            ClippingChanges?.Invoke ( );
        }

        private void button_DisableAll_Click(object sender, EventArgs e)
        {
            _CurSelectedGroup.BeginModification();
            for (int i = 0; i < _CurSelectedGroup.Count; i++)
                _CurSelectedGroup.SetEnable(i, false);
            _CurSelectedGroup.EndModification();
            InitializeClippingGroupList(false);
            ClippingChanges?.Invoke ( );
        }

        /// <summary>
        /// Deletes in descending index order so that earlier deletions don't shift the remaining
        /// indexes: a selection {1, 3} deletes 3, then 1.
        /// </summary>
        private void button_DeleteClipping_Click(object sender, EventArgs e)
        {
            if (tableModel_ClippingGroup.Rows.Count == 0) return;
            int[] selInd = table_ClippingGroup.SelectedIndicies;
            if (selInd == null || selInd.Length == 0)
                return;
            Array.Sort(selInd);
            Array.Reverse(selInd);
            _CurSelectedGroup.BeginModification();
            foreach (var iRow in selInd)
                _CurSelectedGroup.DeleteAt(iRow);
            _CurSelectedGroup.EndModification();
            InitializeClippingGroupList(true);
            ClippingChanges?.Invoke ( );
        }

        /// <summary>
        /// The active group is refused. After a deletion, the current group is cleared and both
        /// tables are rebuilt with the first row selected. The group list is rebuilt even when no
        /// group was selected.
        /// </summary>
        private void button_DeleteGroup_Click(object sender, EventArgs e)
        {
            if (_CurSelectedGroupIndex != -1)
            {
                if (_CwClippingManager.Active == _CurSelectedGroupIndex)
                {
                    MessageBox.Show("The active group is not allowed to be deleted");
                    return;
                }
                _CwClippingManager.DeleteAt(_CurSelectedGroupIndex);
                _CurSelectedGroupIndex = -1;
                _CurSelectedGroup = null;
                InitializeClippingGroupList(true);
            }
            InitializeClippingManagerList(true);
        }

        /// <summary>
        /// Empties the current group of its clippings but keeps the group itself.
        /// </summary>
        private void button_ClearGroup_Click(object sender, EventArgs e)
        {
            _CurSelectedGroup.BeginModification();
            _CurSelectedGroup.Clear();
            _CurSelectedGroup.EndModification();
            InitializeClippingGroupList(true);
            ClippingChanges?.Invoke ( );
        }

        private void ClippingManageControlNew_SizeChanged(object sender, EventArgs e)
        {
            // re-layout the buttons.
            ReLayoutSideButtons ( );
        }

        private void ClippingManageControlNew_Load(object sender, EventArgs e)
        {
            // re-layout the buttons.
            ReLayoutSideButtons ( );
        }

        /// <summary>
        /// Double-clicking a row makes its group active, and the rebuilt list shows it in bold.
        /// Clicking the active group again changes nothing.
        /// </summary>
        private void table_ClippingManager_CellDoubleClick(object sender, CellMouseEventArgs e)
        {
            if (_CwClippingManager == null)
                return;
            if (e.Cell.Row.Index == _CwClippingManager.Active)
            {
                return;
            }
            _CwClippingManager.Active = e.Cell.Row.Index;
            ClippingChanges?.Invoke ( );
            InitializeClippingManagerList(false);
        }

        /// <summary>
        /// The buttons share min(height, 194) pixels in equal slots, each centered in its slot.
        /// With height 249 and six 23-pixel buttons, each slot is 194 / 6 = 32, so y = 4, 36, 68,
        /// 100, 132, 164. With height 120, each slot is 20 and the offset is (20 - 23) / 2 = -1 by
        /// integer division.
        /// </summary>
        private void ReLayoutSideButtons ( )
        {
            if ( _SideButtonList.Count <= 0 )        // nothing to re-layout.
                return;

            Size sizeCurrent = this.Size;

            int iDelta = Math.Min ( sizeCurrent.Height, 194 ) / _SideButtonList.Count;
            int iHeight = button_EnableAll.Height;
            for ( int i = 0; i < _SideButtonList.Count; i++ )
                _SideButtonList [ i ].Location = new Point ( 3, i * iDelta + (iDelta - iHeight) / 2 );
        }

        private void table_ClippingManager_CellClick ( object sender, CellMouseEventArgs e )
        {

        }
    }
}
