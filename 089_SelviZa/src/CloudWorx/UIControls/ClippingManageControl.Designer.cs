using System;
using System.Drawing;
using System.Windows.Forms;
using SelviZa.CloudWorx.Interface;
using XPTable.Models;

namespace SelviZa.CloudWorx.UIControls
{
    partial class ClippingManageControl
    {
        private void InitializeListHeaders()
        {
            if (columnModel_ClippingManager.Columns.Count == 0)
            {
                TextColumn nameColumn = new TextColumn()
                                        {
                                            Editable = true,
                                            Sortable = false,
                                            Text = "Name",
                                            Width = 150
                                        };
                columnModel_ClippingManager.Columns.Add(nameColumn);
            }
            if (columnModel_ClippingGroup.Columns.Count == 0)
            {
                TextColumn nameColumn = new TextColumn()
                                        {
                                            Editable = true,
                                            Sortable = false,
                                            Text = "Name",
                                            Width = 120
                                        };
                CheckBoxColumn enableColumn = new CheckBoxColumn()
                                              {
                                                  Sortable = false,
                                                  Alignment = ColumnAlignment.Center,
                                                  Text = "Enable",
                                                  Width = 50
                                              };
                CheckBoxColumn inverseColumn = new CheckBoxColumn()
                                               {
                                                   Sortable = false,
                                                   Alignment = ColumnAlignment.Center,
                                                   Text = "Inverse",
                    Width = 50
                };
                TextColumn thicknessColumn = new TextColumn()
                                             {
                                                 Editable = true,
                                                 Sortable = false,
                                                 Text = "Thickness",
                                                 Width = 100
                                             };
                columnModel_ClippingGroup.Columns.Add(nameColumn);
                columnModel_ClippingGroup.Columns.Add(enableColumn);
                columnModel_ClippingGroup.Columns.Add(inverseColumn);
                columnModel_ClippingGroup.Columns.Add(thicknessColumn);
            }
        }

        private void InitializeClippingManagerList(bool bResetSelectedItem)
        {
            table_ClippingManager.BeginUpdate();
            table_ClippingManager.TableModel.Rows.Clear();
            table_ClippingManager.EditStartAction = XPTable.Editors.EditStartAction.SingleClickOnSelectedCell;
            if (_CwClippingManager != null)
            {
                for (int i = 0; i < _CwClippingManager.Count; ++i)
                {
                    var cell = new Cell(_CwClippingManager[i].Name);
                    var font = Font;
                    if (i == _CwClippingManager.Active && font != null)
                        cell.Font = new Font(font, Font.Style | FontStyle.Bold);
                    Row r = new Row();
                    r.Cells.Add(cell);
                    table_ClippingManager.TableModel.Rows.Add(r);
                }
            }
            table_ClippingManager.EndUpdate();

            if (!bResetSelectedItem) return;
            var selection = table_ClippingManager.TableModel.Selections;
            if (table_ClippingManager.TableModel.Rows.Count <= 0) return;
            selection.Clear();
            selection.AddCell(0, 0);
        }

        private void InitializeClippingGroupList(bool resetSel)
        {
            table_ClippingGroup.BeginUpdate();
            table_ClippingGroup.TableModel.Rows.Clear();
            table_ClippingGroup.EditStartAction = XPTable.Editors.EditStartAction.SingleClickOnSelectedCell;
            if (_CwClippingManager != null && _CurSelectedGroup != null)
            {
                for (int i = 0; i < _CurSelectedGroup.Count; ++i)
                {
                    ICwClipping clipping = _CurSelectedGroup[i];
                    Cell textCell = new Cell(clipping.Name);
                    Cell enableCell = new Cell();
                    Cell inverseCell = new Cell();
                    enableCell.Checked = _CurSelectedGroup.GetEnable(i);
                    if (clipping is ICwFence || clipping is ICwHalfSpace)
                        inverseCell.Checked = _CurSelectedGroup.GetInverse(i);
                    else
                        inverseCell.Enabled = false;
                    Row r = new Row();
                    r.Cells.Add(textCell);
                    r.Cells.Add(enableCell);
                    r.Cells.Add(inverseCell);
                    if (clipping is ICwSlice)
                    {
                        var slice = clipping as ICwSlice;
                        Cell thicknessCell = new Cell(
                            string.Format("{0:f3}", Math.Abs(slice.MaxDistance - slice.MinDistance)));
                        thicknessCell.Editable = true;
                        thicknessCell.Enabled = true;
                        r.Cells.Add(thicknessCell);
                    }
                    else
                    {
                        Cell thicknessCell = new Cell("-");
                        thicknessCell.Editable = false;
                        thicknessCell.Enabled = false;
                        r.Cells.Add(thicknessCell);
                    }
                    tableModel_ClippingGroup.Rows.Add(r);
                }
            }
            table_ClippingGroup.EndUpdate();

            if (!resetSel) return;
            var selection = table_ClippingGroup.TableModel.Selections;
            selection.Clear();
            if (table_ClippingGroup.TableModel.Rows.Count > 0)
                selection.AddCell(0, 0);
        }

        public void InitializeControls()
        {
            InitializeListHeaders();
            InitializeClippingManagerList(true);
            InitializeClippingGroupList(true);
        }

    }
}
