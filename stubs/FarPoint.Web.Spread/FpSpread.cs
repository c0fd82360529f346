// Stand-in for FarPoint Spread for ASP.NET, a commercial control that no registry here serves: a sheet drawn as
// an HTML table, with only the members that the pages call. It takes no edits in the browser.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FarPoint.Web.Spread
{
    [ParseChildren(true)]
    public class FpSpread : WebControl
    {
        CommandBarInfo commandBar = new CommandBarInfo();
        List<SheetView> sheets = new List<SheetView>();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public CommandBarInfo CommandBar
        {
            get { return commandBar; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public List<SheetView> Sheets
        {
            get { return sheets; }
        }

        public void SaveChanges()
        {
        }

        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), sheets);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair state = (Pair)savedState;
            base.LoadViewState(state.First);
            sheets = (List<SheetView>)state.Second;
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "auto");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            SheetView sheet = sheets[0];
            string columns = "";
            int total = 0;
            for (int c = 0; c < sheet.ColumnCount; c++)
            {
                int width = sheet.Columns[c].Width > 0 ? sheet.Columns[c].Width : sheet.DefaultColumnWidth;
                columns += "<col style=\"width:" + width + "px\" />";
                total += width;
            }
            writer.Write("<table style=\"border-collapse:collapse;table-layout:fixed;width:" + total + "px\">" + columns);
            if (sheet.ColumnHeader.Visible)
            {
                Draw(writer, sheet, sheet.ColumnHeader.RowCount, sheet.ColumnHeaderSpanModel, null);
            }
            Draw(writer, sheet, sheet.RowCount, sheet.SpanModel, sheet.Cells);
            writer.Write("</table>");
        }

        static void Draw(HtmlTextWriter writer, SheetView sheet, int rowCount, SpanModel spans, Items<Cell> cells)
        {
            HashSet<int> covered = new HashSet<int>();
            Dictionary<int, int[]> anchors = new Dictionary<int, int[]>();
            foreach (int[] span in spans.Spans)
            {
                if (!anchors.ContainsKey(span[0] * Items<Cell>.Width + span[1]))
                {
                    anchors[span[0] * Items<Cell>.Width + span[1]] = span;
                }
                for (int r = span[0]; r < span[0] + span[2]; r++)
                {
                    for (int c = span[1]; c < span[1] + span[3]; c++)
                    {
                        if (r != span[0] || c != span[1])
                        {
                            covered.Add(r * Items<Cell>.Width + c);
                        }
                    }
                }
            }
            for (int r = 0; r < rowCount; r++)
            {
                writer.Write("<tr style=\"" + (cells == null ? "background-color:#e0e0e0;" : "font-size:" + sheet.Rows[r].Font.Size + ";font-weight:" + (sheet.Rows[r].Font.Bold ? "bold" : "normal")) + "\">");
                for (int c = 0; c < sheet.ColumnCount; c++)
                {
                    if (covered.Contains(r * Items<Cell>.Width + c))
                    {
                        continue;
                    }
                    writer.Write("<td style=\"border:1px solid gray;height:20px");
                    Cell cell = cells == null ? new Cell() : cells[r, c];
                    if (!cell.BackColor.IsEmpty)
                    {
                        writer.Write(";background-color:" + ColorTranslator.ToHtml(cell.BackColor));
                    }
                    if (cell.HorizontalAlign != HorizontalAlign.NotSet)
                    {
                        writer.Write(";text-align:" + cell.HorizontalAlign.ToString().ToLower());
                    }
                    writer.Write("\"");
                    int[] anchor;
                    if (anchors.TryGetValue(r * Items<Cell>.Width + c, out anchor))
                    {
                        writer.Write(" rowspan=\"" + anchor[2] + "\" colspan=\"" + anchor[3] + "\"");
                    }
                    writer.Write(">");
                    writer.WriteEncodedText(cell.Text ?? "");
                    writer.Write("</td>");
                }
                writer.Write("</tr>");
            }
        }
    }

    public class CommandBarInfo
    {
        public bool Visible { get; set; }
        public Color BackColor { get; set; }
        public Color ButtonFaceColor { get; set; }
        public Color ButtonHighlightColor { get; set; }
        public Color ButtonShadowColor { get; set; }
        public string ButtonType { get; set; }
    }

    [Serializable]
    public class SheetView
    {
        public SheetView()
        {
            DefaultStyle = new StyleInfo();
            RowHeader = new Header();
            ColumnHeader = new Header();
            Columns = new Items<Column>();
            Rows = new Items<Row>();
            Cells = new Items<Cell>();
            SpanModel = new SpanModel();
            ColumnHeaderSpanModel = new SpanModel();
        }

        int columnCount;
        int rowCount;

        public string SheetName { get; set; }

        public int ColumnCount
        {
            get { return columnCount; }
            set
            {
                if (value == 0)
                {
                    ColumnHeaderSpanModel = new SpanModel();
                }
                columnCount = value;
            }
        }

        public int RowCount
        {
            get { return rowCount; }
            set
            {
                if (value == 0)
                {
                    Cells = new Items<Cell>();
                }
                rowCount = value;
            }
        }

        public bool AutoPostBack { get; set; }
        public int DefaultColumnWidth { get; set; }
        public StyleInfo DefaultStyle { get; private set; }
        public Header RowHeader { get; private set; }
        public Header ColumnHeader { get; private set; }
        public Items<Column> Columns { get; private set; }
        public Items<Row> Rows { get; private set; }
        public Items<Cell> Cells { get; private set; }
        public SpanModel SpanModel { get; private set; }
        public SpanModel ColumnHeaderSpanModel { get; private set; }

        public void SetColumnMerge(int column, Model.MergePolicy policy)
        {
        }
    }

    [Serializable]
    public class Items<T> where T : new()
    {
        public const int Width = 65536;
        Dictionary<int, T> items = new Dictionary<int, T>();

        public T this[int index]
        {
            get
            {
                T item;
                if (!items.TryGetValue(index, out item))
                {
                    items[index] = item = new T();
                }
                return item;
            }
        }

        public T this[int row, int column]
        {
            get { return this[row * Width + column]; }
        }
    }

    [Serializable]
    public class SpanModel
    {
        public List<int[]> Spans = new List<int[]>();

        public void Add(int row, int column, int rowCount, int columnCount)
        {
            Spans.Add(new int[] { row, column, rowCount, columnCount });
        }
    }

    [Serializable]
    public class StyleInfo
    {
        public bool Locked { get; set; }
    }

    [Serializable]
    public class Header
    {
        public Header()
        {
            Visible = true;
            RowCount = 1;
        }

        public bool Visible { get; set; }
        public int RowCount { get; set; }
    }

    [Serializable]
    public class Column
    {
        public int Width { get; set; }
    }

    [Serializable]
    public class Row
    {
        public Row()
        {
            Font = new RowFont();
        }

        public RowFont Font { get; private set; }
    }

    [Serializable]
    public class RowFont
    {
        public FontUnit Size { get; set; }
        public bool Bold { get; set; }
    }

    [Serializable]
    public class Cell
    {
        public string Text { get; set; }
        public object Tag { get; set; }
        public HorizontalAlign HorizontalAlign { get; set; }
        public Color BackColor { get; set; }
    }
}

namespace FarPoint.Web.Spread.Model
{
    public enum MergePolicy
    {
        None
    }
}
