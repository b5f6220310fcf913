// Stand-in for ComponentOne's C1FlexGrid (C1.Win.C1FlexGrid), a paid grid that is not served.
// Built over a WinForms DataGridView in virtual mode, with only the members that MessageLogForm
// calls: it holds and shows the rows, cells, styles and images written to it, and shows a run of
// equal cells in a merging row once. It adds no subtotal rows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public enum BorderStyleEnum { None }
}

namespace C1.Win.C1FlexGrid
{
    using C1.Win.C1FlexGrid.Util.BaseControls;

    public enum AllowDraggingEnum { None }

    public enum AllowSortingEnum { None }

    public enum HighLightEnum { Never }

    public enum AllowMergingEnum { None, Free, RestrictCols }

    public enum AggregateEnum { Clear }

    public enum HitTestTypeEnum { None, Cell }

    public struct CellRange
    {
    }

    public class CellStyle
    {
        public Color BackColor;
        public Color ForeColor;
        public Font Font;
    }

    /// <summary>
    /// Named styles. The definition string holds entries "Name{BackColor:White;ForeColor:Black;}"
    /// separated by tabs or new lines; the colours are known colour names.
    /// </summary>
    public class CellStyleCollection
    {
        private readonly Dictionary<string, CellStyle> styles = new Dictionary<string, CellStyle>();

        public CellStyleCollection(string definition)
        {
            foreach (string entry in (definition ?? string.Empty).Split(new[] { '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int open = entry.IndexOf('{');
                CellStyle style = Add(entry.Substring(0, open).Trim());
                foreach (string pair in entry.Substring(open + 1).TrimEnd('}').Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] kv = pair.Split(':');
                    Color color = Color.FromName(kv[1].Trim());
                    if (kv[0].Trim() == "BackColor") style.BackColor = color;
                    if (kv[0].Trim() == "ForeColor") style.ForeColor = color;
                }
            }
        }

        public CellStyle this[string name]
        {
            get { CellStyle style; return styles.TryGetValue(name, out style) ? style : null; }
        }

        public CellStyle Add(string name)
        {
            return styles[name] = new CellStyle();
        }

        public CellStyle Add(string name, CellStyle basedOn)
        {
            CellStyle style = Add(name);
            style.BackColor = basedOn.BackColor;
            style.ForeColor = basedOn.ForeColor;
            style.Font = basedOn.Font;
            return style;
        }
    }

    public class Row
    {
        private readonly C1FlexGrid grid;
        internal readonly Dictionary<int, object> Values = new Dictionary<int, object>();
        internal readonly Dictionary<int, Image> Images = new Dictionary<int, Image>();
        public object UserData;
        public bool AllowMerging;
        public CellStyle Style;

        internal Row(C1FlexGrid grid)
        {
            this.grid = grid;
        }

        public int Index
        {
            get { return grid.RowList.IndexOf(this); }
        }

        public object this[int col]
        {
            get { object value; return Values.TryGetValue(col, out value) ? value : null; }
            set { Values[col] = value; grid.View.Invalidate(); }
        }
    }

    public class RowCollection
    {
        private readonly C1FlexGrid grid;
        private int minSize;
        public int Fixed;
        public int MaxSize;

        internal RowCollection(C1FlexGrid grid)
        {
            this.grid = grid;
        }

        public int Count
        {
            get { return grid.RowList.Count; }
            set
            {
                if (value < grid.RowList.Count) grid.RowList.RemoveRange(value, grid.RowList.Count - value);
                while (grid.RowList.Count < value) grid.RowList.Add(new Row(grid));
                grid.Sync();
            }
        }

        public int MinSize
        {
            get { return minSize; }
            set
            {
                minSize = value;
                grid.View.RowTemplate.Height = value;
                foreach (DataGridViewRow row in grid.View.Rows) row.Height = value;
            }
        }

        public Row Insert(int index)
        {
            Row row = new Row(grid);
            grid.RowList.Insert(index, row);
            grid.Sync();
            return row;
        }

        public Row Add()
        {
            return Insert(grid.RowList.Count);
        }
    }

    public class Column
    {
        private readonly DataGridViewColumn column;

        internal Column(DataGridViewColumn column)
        {
            this.column = column;
        }

        public int Width
        {
            get { return column.Width; }
            set { column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None; column.Width = value; }
        }

        public bool Visible
        {
            get { return column.Visible; }
            set { column.Visible = value; }
        }
    }

    public class ColumnCollection
    {
        private readonly DataGridView view;

        internal ColumnCollection(DataGridView view)
        {
            this.view = view;
        }

        public Column this[int index]
        {
            get { return new Column(view.Columns[index]); }
        }
    }

    public class GridTree
    {
        public int Column;
    }

    public class HitTestInfo
    {
        public int Row;
        public int Column;
        public HitTestTypeEnum Type;
    }

    /// <summary>
    /// The grid: five columns (0-4, the ones the form writes) and no fixed rows or columns;
    /// ColumnInfo is kept as given.
    /// </summary>
    public class C1FlexGrid : Control, ISupportInitialize
    {
        internal readonly DataGridView View = new DataGridView();
        internal readonly List<Row> RowList = new List<Row>();
        public AllowDraggingEnum AllowDragging;
        public AllowSortingEnum AllowSorting;
        public AllowMergingEnum AllowMerging;
        public HighLightEnum HighLight;
        public string ColumnInfo;
        public CellStyleCollection Styles = new CellStyleCollection(string.Empty);
        public readonly RowCollection Rows;
        public readonly ColumnCollection Cols;
        public readonly GridTree Tree = new GridTree();

        public C1FlexGrid()
        {
            Rows = new RowCollection(this);
            Cols = new ColumnCollection(View);
            View.VirtualMode = true;
            View.ReadOnly = true;
            View.AllowUserToAddRows = false;
            View.AllowUserToDeleteRows = false;
            View.RowHeadersVisible = false;
            View.ColumnHeadersVisible = false;
            View.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            View.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            View.MultiSelect = false;
            View.Dock = DockStyle.Fill;
            for (int c = 0; c < 5; c++)
            {
                DataGridViewColumn column = new DataGridViewTextBoxColumn();
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                View.Columns.Add(column);
            }
            View.CellValueNeeded += (s, e) => e.Value = RowList[e.RowIndex][e.ColumnIndex];
            View.CellFormatting += View_CellFormatting;
            View.CellPainting += View_CellPainting;
            View.MouseClick += (s, e) => OnMouseClick(e);
            View.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            View.MouseMove += (s, e) => OnMouseMove(e);
            View.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(View);
        }

        public bool AllowEditing
        {
            get { return !View.ReadOnly; }
            set { View.ReadOnly = !value; }
        }

        /// <summary>None is the only border style the form asks for.</summary>
        public BorderStyleEnum BorderStyle
        {
            get { return BorderStyleEnum.None; }
            set { View.BorderStyle = System.Windows.Forms.BorderStyle.None; }
        }

        public bool ExtendLastCol
        {
            get { return View.Columns[View.Columns.Count - 1].AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill; }
            set { View.Columns[View.Columns.Count - 1].AutoSizeMode = value ? DataGridViewAutoSizeColumnMode.Fill : DataGridViewAutoSizeColumnMode.AllCells; }
        }

        public ScrollBars ScrollBars
        {
            get { return View.ScrollBars; }
            set { View.ScrollBars = value; }
        }

        /// <summary>The current row, or -1 when there is none.</summary>
        public int Row
        {
            get { return View.CurrentCell == null ? -1 : View.CurrentCell.RowIndex; }
            set { View.CurrentCell = value >= 0 && value < RowList.Count ? View[0, value] : null; }
        }

        public object this[int row, int col]
        {
            get { return RowList[row][col]; }
            set { RowList[row][col] = value; }
        }

        public HitTestInfo HitTest(int x, int y)
        {
            DataGridView.HitTestInfo hit = View.HitTest(x, y);
            HitTestInfo info = new HitTestInfo();
            info.Row = hit.RowIndex;
            info.Column = hit.ColumnIndex;
            info.Type = hit.Type == DataGridViewHitTestType.Cell ? HitTestTypeEnum.Cell : HitTestTypeEnum.None;
            return info;
        }

        /// <summary>Clear removes subtotal rows; this stand-in never adds any.</summary>
        public void Subtotal(AggregateEnum function)
        {
        }

        public void SetCellImage(int row, int col, Image image)
        {
            RowList[row].Images[col] = image;
            View.Invalidate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void Sync()
        {
            View.RowCount = RowList.Count;
            View.Invalidate();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            View.BackgroundColor = BackColor;
            View.DefaultCellStyle.BackColor = BackColor;
        }

        private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            CellStyle style = RowList[e.RowIndex].Style ?? Styles["Normal"];
            if (style != null)
            {
                if (!style.BackColor.IsEmpty) e.CellStyle.BackColor = style.BackColor;
                if (!style.ForeColor.IsEmpty) e.CellStyle.ForeColor = style.ForeColor;
                if (style.Font != null) e.CellStyle.Font = style.Font;
            }
            if (HighLight == HighLightEnum.Never)
            {
                e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
            }
        }

        /// <summary>
        /// Draws the cell images; in a row that allows merging, a cell equal to the one on its left
        /// is drawn without its text, so a run of equal cells reads as one.
        /// </summary>
        private void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            Row row = RowList[e.RowIndex];
            Image image;
            if (AllowMerging != AllowMergingEnum.None && row.AllowMerging && e.ColumnIndex > 0 && Equals(row[e.ColumnIndex], row[e.ColumnIndex - 1]))
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
                e.Handled = true;
            }
            else if (row.Images.TryGetValue(e.ColumnIndex, out image))
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                e.Graphics.DrawImage(image, e.CellBounds.X + 1, e.CellBounds.Y + 1);
                e.Handled = true;
            }
        }
    }
}
