using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using FarPoint.Web.Spread;

public partial class Usercontrols_PrintMaster : System.Web.UI.UserControl
{
    public void loadspreaddetails(FpSpread spread, string pagename, string title)
    {
        lbltitle.Text = title;
        lblpage.Text = pagename;
        tblprint.Rows.Clear();
        SheetView sheet = spread.Sheets[0];
        for (int r = 0; r < sheet.RowCount; r++)
        {
            TableRow row = new TableRow();
            for (int c = 0; c < sheet.ColumnCount; c++)
            {
                TableCell cell = new TableCell();
                cell.Text = Server.HtmlEncode(sheet.Cells[r, c].Text);
                row.Cells.Add(cell);
            }
            tblprint.Rows.Add(row);
        }
        ScriptManager.RegisterStartupScript(this, GetType(), "print", "window.print();", true);
    }
}
