// Stand-in for DevExpress WinForms, written for this project on Windows Forms: the data grid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>Shows its MainView's rows of DataSource (a DataView) in a DataGridView.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        private object _dataSource;
        private BaseView _mainView;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
            };
            Controls.Add(Grid);
        }

        internal DataGridView Grid { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public ViewCollection Views { get { return ViewCollection; } }

        public BaseView MainView
        {
            get { return _mainView; }
            set { _mainView = value; if (value != null) value.GridControl = this; }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                IBindingList old = _dataSource as IBindingList;
                if (old != null) old.ListChanged -= DataSource_ListChanged;
                _dataSource = value;
                IBindingList list = value as IBindingList;
                if (list != null) list.ListChanged += DataSource_ListChanged;
                (MainView as GridView)?.OnDataSourceChanged();
            }
        }

        public void RefreshDataSource() { (MainView as GridView)?.Rebuild(); }

        private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            GridView view = MainView as GridView;
            if (view == null) return;
            if (InvokeRequired) BeginInvoke((Action)view.FillRows); else view.FillRows();
        }

        public void BeginInit() { }
        public void EndInit() { (MainView as GridView)?.Rebuild(); }
    }

    public class ViewCollection : List<BaseView> { }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum AutoFilterCondition { Default, Contains }

    public class OptionsColumn
    {
        public bool AllowFocus { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowEdit { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    public class GridColumn
    {
        private bool _visible;
        private int _visibleIndex = -1, _width = 75, _maxWidth;
        private string _caption;

        public GridColumn()
        {
            AppearanceCell.Changed += (s, e) => Changed();
        }

        internal GridView View { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; } = string.Empty;
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public RepositoryItem ColumnEdit { get; set; }

        public string Caption { get { return _caption ?? FieldName; } set { _caption = value; Changed(); } }
        public int Width { get { return _width; } set { _width = value; Changed(); } }
        public int MaxWidth { get { return _maxWidth; } set { _maxWidth = value; Changed(); } }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (value && !_visible && View != null) _visibleIndex = View.Columns.Count(c => c.Visible);
                _visible = value;
                if (!value) _visibleIndex = -1;
                Changed();
            }
        }

        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set { _visibleIndex = value; _visible = value >= 0; Changed(); }
        }

        private void Changed() { View?.Rebuild(); }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> _columns = new List<GridColumn>();
        private readonly GridView _view;

        internal GridColumnCollection(GridView view) { _view = view; }

        public int Count { get { return _columns.Count; } }
        public GridColumn this[int index] { get { return _columns[index]; } }
        public GridColumn this[string fieldName] { get { return _columns.FirstOrDefault(c => c.FieldName == fieldName); } }

        public void Add(GridColumn column)
        {
            column.View = _view;
            _columns.Add(column);
            _view.Rebuild();
        }

        public void Clear()
        {
            _columns.Clear();
            _view.Rebuild();
        }

        public IEnumerator<GridColumn> GetEnumerator() { return _columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class ViewFilter
    {
        /// <summary>
        /// Always empty in this stub, while the DevExpress filter's Expression gives the active
        /// filter as text.
        /// </summary>
        public string Expression { get { return string.Empty; } }
    }

    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }
        public object DataSource { get { return GridControl?.DataSource; } }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ColumnView : BaseView
    {
        /// <summary>The filter row filters in the stand-in; it sets no filter criteria here.</summary>
        public ViewFilter ActiveFilter { get; } = new ViewFilter();
        /// <summary>
        /// Always false and null here, whatever the filter row holds; in DevExpress they report the
        /// view's active filter.
        /// </summary>
        public bool ActiveFilterEnabled { get { return false; } }
        public CriteriaOperator ActiveFilterCriteria { get { return null; } }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        internal Action Changed = () => { };
        private bool _showAutoFilterRow;
        public bool ShowAutoFilterRow { get { return _showAutoFilterRow; } set { _showAutoFilterRow = value; Changed(); } }
        /// <summary>
        /// Kept but never read, so no group panel is shown, unlike DevExpress, where it shows the
        /// panel for grouping columns.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
    }

    public class IndicatorObjectInfoArgs
    {
        public string DisplayText { get; set; }
    }

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public IndicatorObjectInfoArgs Info { get; } = new IndicatorObjectInfoArgs();
    }

    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    /// <summary>
    /// Rows of the bound DataView in its order, one column per visible GridColumn, an optional
    /// filter row on top and the row indicator filled through CustomDrawRowIndicator.
    /// </summary>
    public class GridView : ColumnView
    {
        private const int AutoFilterRowHandle = -2;
        private readonly List<DataRowView> _rows = new List<DataRowView>();
        private readonly Dictionary<GridColumn, string> _filters = new Dictionary<GridColumn, string>();
        private List<GridColumn> _shown = new List<GridColumn>();
        private GridControl _hooked;
        private int _indicatorWidth = 40, _rowHeight = 22;
        private bool _filling, _columnsDue, _rowsDue, _posted;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsView.Changed = Rebuild;
        }

        public GridColumnCollection Columns { get; }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public int IndicatorWidth { get { return _indicatorWidth; } set { _indicatorWidth = value; Rebuild(); } }
        public int RowHeight { get { return _rowHeight; } set { _rowHeight = value; Rebuild(); } }

        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event EventHandler DoubleClick;

        private DataGridView Grid { get { return GridControl?.Grid; } }
        private int FirstDataRow { get { return OptionsView.ShowAutoFilterRow ? 1 : 0; } }

        public object GetFocusedRow()
        {
            DataGridViewRow row = Grid?.CurrentRow;
            if (row == null || row.Index < FirstDataRow) return null;
            return _rows[row.Index - FirstDataRow];
        }

        /// <summary>
        /// Does nothing in this stub; in DevExpress it ungroups every grouped column.
        /// </summary>
        public void ClearGrouping() { }

        /// <summary>
        /// Each export throws NotSupportedException here instead of writing the file as DevExpress
        /// does, so a caller must expect the exception.
        /// </summary>
        public void ExportToPdf(string path) { NoExport(); }
        public void ExportToXlsx(string path) { NoExport(); }
        public void ExportToXls(string path) { NoExport(); }
        public void ExportToHtml(string path) { NoExport(); }
        public void ExportToMht(string path) { NoExport(); }
        public void ExportToRtf(string path) { NoExport(); }
        public void ExportToText(string path) { NoExport(); }

        private static void NoExport()
        {
            throw new NotSupportedException("The DevExpress stand-in has no export.");
        }

        internal void OnDataSourceChanged()
        {
            DataView view = DataSource as DataView;
            if (view != null && Columns.Count == 0)
                foreach (DataColumn column in view.Table.Columns)
                    Columns.Add(new GridColumn { FieldName = column.ColumnName, Name = "col" + column.ColumnName, VisibleIndex = Columns.Count });
            Rebuild();
        }

        /// <summary>Lays out the columns again, then the rows, once the grid has handled the current message.</summary>
        internal void Rebuild()
        {
            _columnsDue = true;
            FillRows();
        }

        /// <summary>Shows the rows again once the grid has handled the current message.</summary>
        internal void FillRows()
        {
            _rowsDue = true;
            DataGridView grid = Grid;
            if (grid == null) return;
            Hook(grid);
            if (_posted || !grid.IsHandleCreated) return;
            _posted = true;
            grid.BeginInvoke((Action)Refresh);
        }

        /// <summary>
        /// Does the work that changes left due, once for them all: Mono's DataGridView must keep its
        /// rows while it handles a key, and a batch of new rows or column settings fills the rows once.
        /// </summary>
        private void Refresh()
        {
            _posted = false;
            bool columns = _columnsDue;
            _columnsDue = _rowsDue = false;
            if (Grid == null || Grid.IsDisposed) return;
            if (columns) ShowColumns();
            ShowRows();
        }

        private void ShowColumns()
        {
            DataGridView grid = Grid;
            _filling = true;
            grid.Rows.Clear();
            grid.Columns.Clear();
            grid.RowHeadersWidth = Math.Max(4, IndicatorWidth);
            grid.RowTemplate.Height = RowHeight;
            _shown = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            foreach (GridColumn column in _shown)
            {
                RepositoryItemButtonEdit button = column.ColumnEdit as RepositoryItemButtonEdit;
                DataGridViewColumn gridColumn = button != null
                    ? new DataGridViewButtonColumn { Text = button.DisplayText, UseColumnTextForButtonValue = true }
                    : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                gridColumn.HeaderText = column.Caption;
                gridColumn.Width = column.MaxWidth > 0 ? Math.Min(column.Width, column.MaxWidth) : column.Width;
                // Header clicks never sort in this stub, while a DevExpress grid sorts by a
                // column's header click unless sorting is turned off.
                gridColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                gridColumn.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)AppearanceObject.ToContentAlignment(column.AppearanceCell.TextOptions.HAlignment);
                grid.Columns.Add(gridColumn);
            }
            if (OptionsView.ShowAutoFilterRow && _shown.Count > 0)
            {
                DataGridViewRow filterRow = new DataGridViewRow();
                foreach (GridColumn column in _shown)
                {
                    string text;
                    filterRow.Cells.Add(new DataGridViewTextBoxCell { Value = _filters.TryGetValue(column, out text) ? text : null });
                }
                filterRow.DefaultCellStyle.BackColor = Color.LightYellow;
                filterRow.HeaderCell.Value = Indicator(AutoFilterRowHandle);
                grid.Rows.Add(filterRow);
                for (int i = 0; i < _shown.Count; i++)
                    filterRow.Cells[i].ReadOnly = _shown[i].ColumnEdit != null;
            }
            _filling = false;
        }

        /// <summary>Shows the rows of the data source that pass the filter row.</summary>
        private void ShowRows()
        {
            DataGridView grid = Grid;
            if (grid.Columns.Count == 0) return;
            _filling = true;
            while (grid.Rows.Count > FirstDataRow) grid.Rows.RemoveAt(grid.Rows.Count - 1);
            _rows.Clear();
            // A source that is not a DataView shows no rows here, although the DevExpress grid
            // also binds lists and tables.
            DataView view = DataSource as DataView;
            List<DataGridViewRow> shownRows = new List<DataGridViewRow>();
            if (view != null)
            {
                foreach (DataRowView rowView in view)
                {
                    if (!PassesFilter(rowView)) continue;
                    object[] values = _shown.Select(c => c.ColumnEdit is RepositoryItemButtonEdit || c.FieldName == null
                        || !view.Table.Columns.Contains(c.FieldName) ? null : rowView[c.FieldName]).ToArray();
                    DataGridViewRow row = (DataGridViewRow)grid.RowTemplate.Clone();
                    row.CreateCells(grid);
                    // Mono's button cell cannot take a value before its row is in the grid: it has none.
                    for (int i = 0; i < values.Length; i++)
                        if (values[i] != null) row.Cells[i].Value = values[i];
                    row.ReadOnly = true;
                    row.HeaderCell.Value = Indicator(_rows.Count);
                    shownRows.Add(row);
                    _rows.Add(rowView);
                }
            }
            // Added at once: Mono's DataGridView takes seconds to add 10,000 rows one by one.
            grid.Rows.AddRange(shownRows.ToArray());
            if (_rows.Count > 0) grid.CurrentCell = grid.Rows[FirstDataRow].Cells[0]; else grid.ClearSelection();
            _filling = false;
        }

        private bool PassesFilter(DataRowView rowView)
        {
            foreach (KeyValuePair<GridColumn, string> filter in _filters)
            {
                if (string.IsNullOrEmpty(filter.Value) || !_shown.Contains(filter.Key)) continue;
                string value = Convert.ToString(rowView[filter.Key.FieldName]);
                bool pass = filter.Key.OptionsFilter.AutoFilterCondition == AutoFilterCondition.Contains
                    ? value.IndexOf(filter.Value, StringComparison.CurrentCultureIgnoreCase) >= 0
                    : value.StartsWith(filter.Value, StringComparison.CurrentCultureIgnoreCase);
                if (!pass) return false;
            }
            return true;
        }

        /// <summary>
        /// Raised once per row when the rows are filled, not on each paint as in DevExpress; only
        /// Info.DisplayText is used, as the header cell's value, so the event cannot draw the
        /// indicator.
        /// </summary>
        private string Indicator(int rowHandle)
        {
            RowIndicatorCustomDrawEventArgs e = new RowIndicatorCustomDrawEventArgs(rowHandle);
            CustomDrawRowIndicator?.Invoke(this, e);
            return e.Info.DisplayText;
        }

        private void Hook(DataGridView grid)
        {
            if (_hooked == GridControl) return;
            _hooked = GridControl;
            grid.HandleCreated += (s, e) => { if (_rowsDue) FillRows(); };
            grid.CellValueChanged += (s, e) =>
            {
                if (_filling || e.RowIndex != 0 || !OptionsView.ShowAutoFilterRow) return;
                _filters[_shown[e.ColumnIndex]] = Convert.ToString(grid.Rows[0].Cells[e.ColumnIndex].Value);
                FillRows();
            };
            grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (grid.CurrentCell != null && grid.CurrentCell.RowIndex == 0) grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            grid.CellContentClick += (s, e) =>
            {
                if (e.RowIndex < FirstDataRow || e.ColumnIndex < 0) return;
                RepositoryItemButtonEdit button = _shown[e.ColumnIndex].ColumnEdit as RepositoryItemButtonEdit;
                if (button == null) return;
                grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
                button.RaiseButtonClick();
            };
            grid.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= FirstDataRow) DoubleClick?.Invoke(this, EventArgs.Empty);
            };
            grid.ColumnWidthChanged += (s, e) =>
            {
                GridColumn column = _shown.ElementAtOrDefault(e.Column.Index);
                if (column != null && column.MaxWidth > 0 && e.Column.Width > column.MaxWidth) e.Column.Width = column.MaxWidth;
            };
        }
    }
}

namespace DevExpress.Data.Filtering
{
    public class CriteriaOperator { }

    public static class CriteriaToWhereClauseHelper
    {
        public static string GetDataSetWhere(CriteriaOperator criteria)
        {
            // Throws in this stub, where DevExpress turns the criteria into a DataSet filter
            // string.
            throw new NotSupportedException("The DevExpress stand-in has no filter criteria.");
        }
    }
}
