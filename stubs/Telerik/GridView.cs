// Stand-in for Telerik UI for WinForms, written for this port: a replacement of only the members
// IPScanner calls, built on Windows Forms controls. RadGridView is a control holding one
// System.Windows.Forms.DataGridView (docked Fill) that keeps the rows, columns and cell values;
// the row, column and cell objects here are views onto that grid. The grid's own events are
// turned into the events the program handles:
//   DataGridView.CellClick          -> CellClick (sender: the clicked cell element)
//   DataGridView.RowPrePaint        -> RowFormatting (row colours kept for the row's cells)
//   DataGridView.CellFormatting     -> ViewCellFormatting, then CellFormatting (data cells)
//   DataGridView.CellPainting (hdr) -> ViewCellFormatting (header cells)
//   DataGridView.CellValueChanged   -> ValueChanged (check box columns)
//   DataGridView.MouseMove          -> RadGridView.MouseMove
// What the handlers set on the elements (back/fore colour, font, alignment, padding) is copied to
// the cell style being painted; borders and gradients are kept but not drawn.

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public enum RadSortOrder { None, Ascending, Descending }

    public enum GridViewAutoSizeColumnsMode { None, Fill }

    public enum GridViewClipboardCopyMode { EnableAlwaysIncludeHeaderText, HeaderAndBody }

    public enum GridViewSelectionMode { FullRowSelect }

    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);
    public delegate void CellFormattingEventHandler(object sender, CellFormattingEventArgs e);
    public delegate void RowFormattingEventHandler(object sender, RowFormattingEventArgs e);
    public delegate void FilterPopupRequiredEventHandler(object sender, FilterPopupRequiredEventArgs e);
    public delegate void FilterPopupInitializedEventHandler(object sender, FilterPopupInitializedEventArgs e);

    public class GridViewCellEventArgs : EventArgs
    {
        internal GridViewCellEventArgs(GridViewRowInfo row, GridViewColumn column)
        {
            Row = row;
            Column = column;
        }

        public GridViewRowInfo Row { get; private set; }
        public GridViewColumn Column { get; private set; }
    }

    public class CellFormattingEventArgs : EventArgs
    {
        internal CellFormattingEventArgs(GridCellElement cell)
        {
            CellElement = cell;
        }

        public GridCellElement CellElement { get; private set; }
    }

    public class RowFormattingEventArgs : EventArgs
    {
        internal RowFormattingEventArgs(GridRowElement row)
        {
            RowElement = row;
        }

        public GridRowElement RowElement { get; private set; }
    }

    /// <summary>
    /// The grid. Rows.Count is the real row count (no new-row placeholder). Sorting is the
    /// DataGridView's: a column's Sort(order, ...) sorts the rows once, and a header click sorts
    /// by that column; rows added later are not re-sorted until Sort is called again.
    /// Tree: RootElement > [0] GridViewElement > [0] TableElement; ElementTree.GetElementAtPoint
    /// gives a GridDataCellElement or GridHeaderCellElement for the point.
    /// </summary>
    public class RadGridView : Control, ISupportInitialize
    {
        internal readonly DataGridView Grid;
        private readonly RootRadElement root;
        private readonly RadGridViewElement gridViewElement;
        private readonly GridTableElement tableElement;
        private readonly GridViewTemplate template;
        private readonly GridViewColumnCollection columns;
        private readonly GridViewRowInfo headerRow;

        public RadGridView()
        {
            Grid = new DataGridView();
            Grid.Dock = DockStyle.Fill;
            Grid.AllowUserToAddRows = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.MultiSelect = false;
            Grid.EnableHeadersVisualStyles = false;
            Grid.BackgroundColor = SystemColors.Window;
            Grid.BorderStyle = BorderStyle.FixedSingle;
            Grid.RowHeadersWidth = 20;
            Controls.Add(Grid);

            template = new GridViewTemplate(this);
            columns = new GridViewColumnCollection(this);
            headerRow = new GridViewRowInfo(this, null);

            root = new RootRadElement();
            gridViewElement = new RadGridViewElement();
            tableElement = new GridTableElement(this);
            root.Children.Add(gridViewElement);
            gridViewElement.Children.Add(tableElement);
            root.Tree = new ComponentElementTree(root, HitTest);

            Grid.CellClick += OnGridCellClick;
            Grid.RowPrePaint += OnGridRowPrePaint;
            Grid.CellFormatting += OnGridCellFormatting;
            Grid.CellPainting += OnGridCellPainting;
            Grid.CellValueChanged += OnGridCellValueChanged;
            Grid.CurrentCellDirtyStateChanged += OnGridCurrentCellDirtyStateChanged;
            Grid.MouseMove += (s, e) => OnMouseMove(e);
        }

        // ---- public surface used by the program ----

        public GridViewTemplate MasterTemplate { get { return template; } }
        public GridViewRowCollection Rows { get { return template.Rows; } }
        public GridViewColumnCollection Columns { get { return columns; } }
        public RootRadElement RootElement { get { return root; } }
        public RadGridViewElement GridViewElement { get { return gridViewElement; } }
        public GridTableElement TableElement { get { return tableElement; } }

        public event GridViewCellEventHandler CellClick;
        public event CellFormattingEventHandler CellFormatting;
        public event CellFormattingEventHandler ViewCellFormatting;
        public event RowFormattingEventHandler RowFormatting;
        public event EventHandler ValueChanged;
        // No filter popup is built, so these two are never raised.
        public event FilterPopupRequiredEventHandler FilterPopupRequired { add { } remove { } }
        public event FilterPopupInitializedEventHandler FilterPopupInitialized { add { } remove { } }

        public object DataSource
        {
            get { return Grid.DataSource; }
            set { Grid.DataSource = value; }
        }

        /// <summary>Setting 0 removes every row.</summary>
        public int RowCount
        {
            get { return Grid.RowCount; }
            set
            {
                if (value == 0) Grid.Rows.Clear();
                else Grid.RowCount = value;
            }
        }

        public bool AutoGenerateColumns
        {
            get { return Grid.AutoGenerateColumns; }
            set { Grid.AutoGenerateColumns = value; }
        }

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return template.AutoSizeColumnsMode; }
            set { template.AutoSizeColumnsMode = value; }
        }

        public bool AllowColumnResize
        {
            get { return Grid.AllowUserToResizeColumns; }
            set { Grid.AllowUserToResizeColumns = value; }
        }

        public bool MultiSelect
        {
            get { return Grid.MultiSelect; }
            set { Grid.MultiSelect = value; }
        }

        /// <summary>When true, selected cells are painted in their normal colours.</summary>
        public bool HideSelection
        {
            get { return hideSelection; }
            set { hideSelection = value; Grid.Invalidate(); }
        }
        private bool hideSelection;

        /// <summary>
        /// Stored only: no group panel is built. Telerik shows a panel above the grid, where column
        /// headers are dragged to group rows, when this is true.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
        public bool ShowHeaderCellButtons { get; set; }
        public RadSortOrder ColumnChooserSortOrder { get; set; }
        /// <summary>
        /// Stored only: no theme is applied. Telerik styles the control with the named theme.
        /// </summary>
        public string ThemeName { get; set; }
        public bool EnableHotTracking { get; set; }
        /// <summary>Kept only; the inner DataGridView shows its own scroll bars.</summary>
        public bool AutoScroll { get; set; }

        public void ClearSelection()
        {
            Grid.ClearSelection();
        }

        public override Cursor Cursor
        {
            get { return base.Cursor; }
            set { base.Cursor = value; Grid.Cursor = value; }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            Grid.BackgroundColor = BackColor;
        }

        void ISupportInitialize.BeginInit() { ((ISupportInitialize)Grid).BeginInit(); }
        void ISupportInitialize.EndInit() { ((ISupportInitialize)Grid).EndInit(); }

        // ---- wrappers over the DataGridView ----

        internal GridViewRowInfo RowAt(int index)
        {
            if (index < 0) return headerRow;
            DataGridViewRow row = Grid.Rows[index];
            GridViewRowInfo info = row.Tag as GridViewRowInfo;
            if (info == null || info.Row != row)
            {
                info = new GridViewDataRowInfo(this, row);
                row.Tag = info;
            }
            return info;
        }

        internal GridViewColumn ColumnAt(int index)
        {
            return GridViewColumn.For(Grid.Columns[index]);
        }

        internal GridCellElement CellElement(int rowIndex, int columnIndex)
        {
            GridViewRowInfo row = RowAt(rowIndex);
            GridViewColumn column = ColumnAt(columnIndex);
            if (rowIndex < 0) return new GridHeaderCellElement(this, row, column, RowElementFor(row));
            return new GridDataCellElement(this, row, column, RowElementFor(row));
        }

        private GridRowElement RowElementFor(GridViewRowInfo row)
        {
            if (row.Element == null) FormatRow(row);
            return row.Element;
        }

        private void FormatRow(GridViewRowInfo row)
        {
            GridRowElement element = new GridRowElement(this, row);
            element.Parent = tableElement;
            row.Element = element;
            RowFormattingEventHandler handler = RowFormatting;
            if (handler != null && row.Index >= 0) handler(this, new RowFormattingEventArgs(element));
        }

        private RadElement HitTest(Point p)
        {
            DataGridView.HitTestInfo hit = Grid.HitTest(p.X, p.Y);
            if (hit.ColumnIndex >= 0 && (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.ColumnHeader))
                return CellElement(hit.Type == DataGridViewHitTestType.Cell ? hit.RowIndex : -1, hit.ColumnIndex);
            return tableElement;
        }

        // ---- DataGridView events turned into the program's events ----

        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0) return;
            GridViewCellEventHandler handler = CellClick;
            if (handler == null) return;
            GridCellElement cell = CellElement(e.RowIndex, e.ColumnIndex);
            handler(cell, new GridViewCellEventArgs(cell.RowInfo, cell.ColumnInfo));
        }

        private void OnGridRowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < Grid.Rows.Count) FormatRow(RowAt(e.RowIndex));
        }

        private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridCellElement cell = CellElement(e.RowIndex, e.ColumnIndex);
            CellFormattingEventHandler view = ViewCellFormatting;
            if (view != null) view(this, new CellFormattingEventArgs(cell));
            CellFormattingEventHandler data = CellFormatting;
            if (data != null) data(this, new CellFormattingEventArgs(cell));
            Apply(cell, cell.RowElement, e.CellStyle);
        }

        private void OnGridCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || e.ColumnIndex < 0) return;
            CellFormattingEventHandler view = ViewCellFormatting;
            if (view == null) return;
            GridCellElement cell = CellElement(-1, e.ColumnIndex);
            view(this, new CellFormattingEventArgs(cell));
            Apply(cell, null, e.CellStyle);
        }

        private void Apply(GridCellElement cell, GridRowElement row, DataGridViewCellStyle style)
        {
            if (IsOpaque(cell.BackColor)) style.BackColor = cell.BackColor;
            else if (row != null && IsOpaque(row.BackColor)) style.BackColor = row.BackColor;
            if (!cell.ForeColor.IsEmpty) style.ForeColor = cell.ForeColor;
            if (cell.Font != null) style.Font = cell.Font;
            if (cell.PaddingSet) style.Padding = cell.Padding;
            if (cell.TextAlignmentSet) style.Alignment = Map(cell.TextAlignment);
            if (hideSelection)
            {
                style.SelectionBackColor = style.BackColor;
                style.SelectionForeColor = style.ForeColor;
            }
        }

        private static bool IsOpaque(Color c)
        {
            return !c.IsEmpty && c.A > 0;
        }

        private static DataGridViewContentAlignment Map(ContentAlignment a)
        {
            switch (a)
            {
                case ContentAlignment.TopLeft: return DataGridViewContentAlignment.TopLeft;
                case ContentAlignment.TopCenter: return DataGridViewContentAlignment.TopCenter;
                case ContentAlignment.TopRight: return DataGridViewContentAlignment.TopRight;
                case ContentAlignment.MiddleCenter: return DataGridViewContentAlignment.MiddleCenter;
                case ContentAlignment.MiddleRight: return DataGridViewContentAlignment.MiddleRight;
                case ContentAlignment.BottomLeft: return DataGridViewContentAlignment.BottomLeft;
                case ContentAlignment.BottomCenter: return DataGridViewContentAlignment.BottomCenter;
                case ContentAlignment.BottomRight: return DataGridViewContentAlignment.BottomRight;
                default: return DataGridViewContentAlignment.MiddleLeft;
            }
        }

        private void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (!(ColumnAt(e.ColumnIndex) is GridViewCheckBoxColumn)) return;
            EventHandler handler = ValueChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void OnGridCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A click on an editable check box cell is committed at once, so ValueChanged follows it.
            if (Grid.IsCurrentCellDirty && Grid.CurrentCell is DataGridViewCheckBoxCell)
                Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }

    /// <summary>Grid-wide settings; each maps onto the DataGridView where it has a counterpart.</summary>
    public class GridViewTemplate : ISupportInitialize
    {
        private readonly RadGridView owner;
        private readonly GridViewRowCollection rows;
        private GridViewAutoSizeColumnsMode autoSizeColumnsMode;
        private GridViewClipboardCopyMode clipboardCopyMode;
        private GridViewSelectionMode selectionMode;
        private bool allowAddNewRow = true;

        internal GridViewTemplate(RadGridView owner)
        {
            this.owner = owner;
            rows = new GridViewRowCollection(owner);
        }

        private DataGridView Grid { get { return owner.Grid; } }

        public GridViewRowCollection Rows { get { return rows; } }

        /// <summary>Kept only: the DataGridView never shows a new-row placeholder.</summary>
        public bool AllowAddNewRow { get { return allowAddNewRow; } set { allowAddNewRow = value; } }
        public bool AllowDeleteRow { get { return Grid.AllowUserToDeleteRows; } set { Grid.AllowUserToDeleteRows = value; } }
        public bool AllowColumnReorder { get { return Grid.AllowUserToOrderColumns; } set { Grid.AllowUserToOrderColumns = value; } }
        public bool AllowRowResize { get { return Grid.AllowUserToResizeRows; } set { Grid.AllowUserToResizeRows = value; } }
        public bool AllowEditRow { get { return !Grid.ReadOnly; } set { Grid.ReadOnly = !value; } }
        public bool ShowRowHeaderColumn { get { return Grid.RowHeadersVisible; } set { Grid.RowHeadersVisible = value; } }
        public bool AutoGenerateColumns { get { return Grid.AutoGenerateColumns; } set { Grid.AutoGenerateColumns = value; } }

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return autoSizeColumnsMode; }
            set
            {
                autoSizeColumnsMode = value;
                Grid.AutoSizeColumnsMode = value == GridViewAutoSizeColumnsMode.Fill
                    ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            }
        }

        public GridViewClipboardCopyMode ClipboardCopyMode
        {
            get { return clipboardCopyMode; }
            set
            {
                clipboardCopyMode = value;
                // The mode set is stored, but the DataGridView always copies with the header text.
                // Telerik copies by the mode set.
                Grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            }
        }

        public GridViewSelectionMode SelectionMode
        {
            get { return selectionMode; }
            set
            {
                selectionMode = value;
                Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
        }

        // Kept only: no grouping, filtering, context menus or column chooser are built.
        public bool AllowDragToGroup { get; set; }
        public bool AllowCellContextMenu { get; set; }
        public bool AllowColumnChooser { get; set; }
        public bool AllowColumnHeaderContextMenu { get; set; }
        public bool EnableAlternatingRowColor { get; set; }
        public bool EnableFiltering { get; set; }
        public bool ShowFilteringRow { get; set; }
        public bool ShowHeaderCellButtons { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>The grid's rows, in the order shown (after a sort, in sorted order).</summary>
    public class GridViewRowCollection : IEnumerable<GridViewRowInfo>
    {
        private readonly RadGridView owner;

        internal GridViewRowCollection(RadGridView owner)
        {
            this.owner = owner;
        }

        public int Count { get { return owner.Grid.Rows.Count; } }

        public GridViewRowInfo this[int index]
        {
            get
            {
                if (index < 0 || index >= Count) throw new ArgumentOutOfRangeException("index");
                return owner.RowAt(index);
            }
        }

        /// <summary>Adds a row with one value per column, in column order.</summary>
        public GridViewRowInfo Add(params object[] values)
        {
            int index = owner.Grid.Rows.Add(values);
            return owner.RowAt(index);
        }

        public int IndexOf(GridViewRowInfo row)
        {
            if (row == null || row.Row == null || row.Row.DataGridView != owner.Grid) return -1;
            return row.Row.Index;
        }

        public IEnumerator<GridViewRowInfo> GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return owner.RowAt(i);
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A row; the header row has Index -1 and no cells.</summary>
    public class GridViewRowInfo
    {
        private readonly RadGridView owner;
        internal readonly DataGridViewRow Row;
        internal GridRowElement Element;
        private readonly GridViewCellInfoCollection cells;

        internal GridViewRowInfo(RadGridView owner, DataGridViewRow row)
        {
            this.owner = owner;
            Row = row;
            cells = new GridViewCellInfoCollection(this);
        }

        public int Index { get { return Row == null ? -1 : Row.Index; } }
        public GridViewCellInfoCollection Cells { get { return cells; } }
        public bool IsExpanded { get { return false; } }
        public GridViewTemplate ViewTemplate { get { return owner.MasterTemplate; } }
    }

    public class GridViewDataRowInfo : GridViewRowInfo
    {
        internal GridViewDataRowInfo(RadGridView owner, DataGridViewRow row) : base(owner, row)
        {
        }
    }

    public class GridViewCellInfoCollection
    {
        private readonly GridViewRowInfo row;

        internal GridViewCellInfoCollection(GridViewRowInfo row)
        {
            this.row = row;
        }

        private DataGridViewRow Row
        {
            get
            {
                if (row.Row == null) throw new InvalidOperationException("The header row has no cells.");
                return row.Row;
            }
        }

        public GridViewCellInfo this[int index] { get { return new GridViewCellInfo(Row.Cells[index]); } }
        public GridViewCellInfo this[string name] { get { return new GridViewCellInfo(Row.Cells[name]); } }
    }

    /// <summary>A cell; Value reads and writes the DataGridView cell.</summary>
    public class GridViewCellInfo
    {
        private readonly DataGridViewCell cell;

        internal GridViewCellInfo(DataGridViewCell cell)
        {
            this.cell = cell;
        }

        public object Value
        {
            get { return cell.Value; }
            set { cell.Value = value; }
        }
    }

    public class GridViewColumnCollection
    {
        private readonly RadGridView owner;

        internal GridViewColumnCollection(RadGridView owner)
        {
            this.owner = owner;
        }

        /// <summary>Adds a text column bound (when DataSource is set) to the field fieldName.</summary>
        public GridViewTextBoxColumn Add(string name, string headerText, string fieldName)
        {
            GridViewTextBoxColumn column = new GridViewTextBoxColumn();
            column.Name = name;
            column.HeaderText = headerText;
            column.Column.DataPropertyName = fieldName;
            owner.Grid.Columns.Add(column.Column);
            return column;
        }

        public int Count { get { return owner.Grid.Columns.Count; } }

        public void Insert(int index, GridViewColumn column)
        {
            owner.Grid.Columns.Insert(index, column.Column);
        }

        public GridViewColumn this[int index] { get { return GridViewColumn.For(owner.Grid.Columns[index]); } }

        public GridViewColumn this[string name]
        {
            get
            {
                DataGridViewColumn column = owner.Grid.Columns[name];
                return column == null ? null : GridViewColumn.For(column);
            }
        }
    }

    /// <summary>A column; its properties are those of the DataGridView column it holds.</summary>
    public abstract class GridViewColumn
    {
        internal readonly DataGridViewColumn Column;
        private bool allowSort = true;

        internal GridViewColumn(DataGridViewColumn column)
        {
            Column = column;
            column.Tag = this;
            column.SortMode = DataGridViewColumnSortMode.Automatic;
        }

        internal static GridViewColumn For(DataGridViewColumn column)
        {
            GridViewColumn wrapper = column.Tag as GridViewColumn;
            if (wrapper != null) return wrapper;
            // A column the DataGridView generated from its DataSource.
            if (column is DataGridViewCheckBoxColumn) return new GridViewCheckBoxColumn(column);
            return new GridViewTextBoxColumn(column);
        }

        public string Name { get { return Column.Name; } set { Column.Name = value; } }
        public string HeaderText { get { return Column.HeaderText; } set { Column.HeaderText = value; } }
        public int Index { get { return Column.Index; } }
        public bool IsVisible { get { return Column.Visible; } set { Column.Visible = value; } }
        /// <summary>A width below MinWidth is held at MinWidth.</summary>
        public int Width { get { return Column.Width; } set { Column.Width = Math.Max(value, Column.MinimumWidth); } }
        public int MinWidth { get { return Column.MinimumWidth; } set { Column.MinimumWidth = value; } }

        public bool AllowResize
        {
            get { return Column.Resizable != DataGridViewTriState.False; }
            set { Column.Resizable = value ? DataGridViewTriState.True : DataGridViewTriState.False; }
        }

        public bool AllowSort
        {
            get { return allowSort; }
            set
            {
                allowSort = value;
                Column.SortMode = value ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            }
        }

        // Kept only: there is no filtering or grouping.
        public bool AllowFiltering { get; set; }
        public bool AllowGroup { get; set; }

        /// <summary>Sizes the column to its content, unless the grid fills its width with the columns.</summary>
        public void BestFit()
        {
            DataGridView grid = Column.DataGridView;
            if (grid == null || Column.InheritedAutoSizeMode == DataGridViewAutoSizeColumnMode.Fill) return;
            grid.AutoResizeColumn(Column.Index, DataGridViewAutoSizeColumnMode.AllCells);
        }

        /// <summary>Sorts the grid's rows by this column now; None leaves the order as it is.</summary>
        public void Sort(RadSortOrder sortOrder, bool multiSortMode)
        {
            DataGridView grid = Column.DataGridView;
            if (grid == null || sortOrder == RadSortOrder.None) return;
            grid.Sort(Column, sortOrder == RadSortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
        }
    }

    public class GridViewTextBoxColumn : GridViewColumn
    {
        internal GridViewTextBoxColumn() : base(new DataGridViewTextBoxColumn())
        {
        }

        internal GridViewTextBoxColumn(DataGridViewColumn column) : base(column)
        {
        }
    }

    /// <summary>A column of bool values shown as check boxes.</summary>
    public class GridViewCheckBoxColumn : GridViewColumn
    {
        public GridViewCheckBoxColumn() : base(new DataGridViewCheckBoxColumn())
        {
        }

        internal GridViewCheckBoxColumn(DataGridViewColumn column) : base(column)
        {
        }
    }

    // ---- elements of the grid ----

    public class RadGridViewElement : LightVisualElement
    {
        private readonly LightVisualElement groupPanel = new LightVisualElement();

        internal RadGridViewElement()
        {
        }

        public LightVisualElement GroupPanelElement { get { return groupPanel; } }
    }

    public class GridTableElement : LightVisualElement
    {
        private readonly RadGridView owner;

        internal GridTableElement(RadGridView owner)
        {
            this.owner = owner;
        }

        public GridCellElement GetCellElement(GridViewRowInfo row, GridViewColumn column)
        {
            // Gives an element for any row and column, whether or not it is on screen. Telerik
            // gives null for a row that is scrolled out of view.
            return owner.CellElement(row.Index, column.Index);
        }
    }

    /// <summary>The formatting view of one row; made afresh each time the row is formatted.</summary>
    public class GridRowElement : LightVisualElement
    {
        private readonly RadGridView owner;
        private readonly GridViewRowInfo row;

        internal GridRowElement(RadGridView owner, GridViewRowInfo row)
        {
            this.owner = owner;
            this.row = row;
        }

        public GridViewRowInfo RowInfo { get { return row; } }

        public bool IsCurrent
        {
            get
            {
                DataGridViewRow current = owner.Grid.CurrentRow;
                return current != null && row.Row == current;
            }
        }
    }

    /// <summary>The formatting view of one cell; made afresh for each formatting or hit test.</summary>
    public abstract class GridCellElement : LightVisualElement
    {
        private readonly RadGridView owner;
        private readonly GridViewRowInfo row;
        private readonly GridViewColumn column;
        private readonly GridRowElement rowElement;

        /// <summary>
        /// An element lives for one formatting pass, so a colour or font set on it never reaches
        /// another cell. Telerik reuses cell elements as the grid scrolls, so there a value set for
        /// one cell stays until it is reset.
        /// </summary>
        internal GridCellElement(RadGridView owner, GridViewRowInfo row, GridViewColumn column, GridRowElement rowElement)
        {
            this.owner = owner;
            this.row = row;
            this.column = column;
            this.rowElement = rowElement;
            Parent = rowElement;
        }

        public GridViewRowInfo RowInfo { get { return row; } }
        public GridViewColumn ColumnInfo { get { return column; } }
        public GridRowElement RowElement { get { return rowElement; } }
        public int ColumnIndex { get { return column.Index; } }

        internal override string GetText()
        {
            if (row.Row == null) return column.HeaderText;
            object value = row.Row.Cells[column.Index].FormattedValue;
            return value == null ? string.Empty : value.ToString();
        }

        /// <summary>The tooltip the DataGridView shows over the cell.</summary>
        public string ToolTipText
        {
            get { return row.Row == null ? column.Column.ToolTipText : row.Row.Cells[column.Index].ToolTipText; }
            set
            {
                string text = value ?? string.Empty;
                if (row.Row == null)
                {
                    if (column.Column.ToolTipText != text) column.Column.ToolTipText = text;
                }
                else
                {
                    DataGridViewCell cell = row.Row.Cells[column.Index];
                    if (cell.ToolTipText != text) cell.ToolTipText = text;
                }
            }
        }
    }

    public class GridDataCellElement : GridCellElement
    {
        internal GridDataCellElement(RadGridView owner, GridViewRowInfo row, GridViewColumn column, GridRowElement rowElement)
            : base(owner, row, column, rowElement)
        {
        }
    }

    public class GridHeaderCellElement : GridCellElement
    {
        private readonly RadButtonElement filterButton = new RadButtonElement();

        internal GridHeaderCellElement(RadGridView owner, GridViewRowInfo row, GridViewColumn column, GridRowElement rowElement)
            : base(owner, row, column, rowElement)
        {
        }

        /// <summary>Kept only: no filter button is shown.</summary>
        public RadButtonElement FilterButton { get { return filterButton; } }
    }

    /// <summary>Never created: the grid has no filtering row.</summary>
    public class GridFilterCellElement : GridCellElement
    {
        internal GridFilterCellElement(RadGridView owner, GridViewRowInfo row, GridViewColumn column, GridRowElement rowElement)
            : base(owner, row, column, rowElement)
        {
        }
    }

    // ---- filter popups: the types the theme handlers name; never shown, never raised ----

    public class FilterPopupRequiredEventArgs : EventArgs
    {
        internal FilterPopupRequiredEventArgs()
        {
        }

        public BaseFilterPopup FilterPopup { get; internal set; }
    }

    public class FilterPopupInitializedEventArgs : EventArgs
    {
        internal FilterPopupInitializedEventArgs()
        {
        }

        public BaseFilterPopup FilterPopup { get; internal set; }
    }

    public class BaseFilterPopup : Control
    {
        private readonly RadItemOwnerCollection items = new RadItemOwnerCollection();

        internal BaseFilterPopup()
        {
        }

        public RadItemOwnerCollection Items { get { return items; } }
    }

    public class RadListFilterPopup : BaseFilterPopup
    {
        private readonly FilterMenuTreeElement menuTreeElement = new FilterMenuTreeElement();

        internal RadListFilterPopup()
        {
        }

        public FilterMenuTreeElement MenuTreeElement { get { return menuTreeElement; } }
    }

    public class FilterMenuTreeElement : RadItem
    {
        private readonly RadTreeView treeView = new RadTreeView();

        internal FilterMenuTreeElement()
        {
        }

        public RadTreeView TreeView { get { return treeView; } }
    }

    public delegate void TreeNodeFormattingEventHandler(object sender, TreeNodeFormattingEventArgs e);

    public class TreeNodeFormattingEventArgs : EventArgs
    {
        internal TreeNodeFormattingEventArgs(TreeNodeElement node)
        {
            Node = node;
        }

        public TreeNodeElement Node { get; private set; }
    }

    public class TreeNodeElement : LightVisualElement
    {
        internal TreeNodeElement()
        {
        }
    }

    public class RadTreeView : Control
    {
        internal RadTreeView()
        {
        }

        public bool HotTracking { get; set; }
        // The tree has no nodes here, so this is never raised.
        public event TreeNodeFormattingEventHandler NodeFormatting { add { } remove { } }
    }
}
