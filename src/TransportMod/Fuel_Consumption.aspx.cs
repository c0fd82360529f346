/*
 * Builds a fuel consumption report in a FarPoint spread. Changing either date box reloads the
 * vehicle checklist with the vehicles that have enabled report rows in that range, and the
 * select-all checkbox and the list keep the summary text box in step with each other. The Go
 * button makes three passes, one per fixed islearning_lab/type pair. Each pass loads that pair's
 * header definitions and report rows, then appends one spread row per report row, finding each
 * value's column through the columname map. Rows and the column map build up across all three
 * passes within one click, and the Print button hands the filled spread to the print user control.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web.Services;
using FuelMgmtReports;
using System.Collections.Generic;
public partial class Fual_Consumption : System.Web.UI.Page
{
    /// <summary>
    /// Used both as a branch switch in btnMainGo and as the istimesetting2 filter in its per-row
    /// query, so any reassignment inside that loop changes the queries that follow.
    /// </summary>
    string hourwise = "0";
    Institution institute = new Institution();
    /// <summary>
    /// Maps column header text to a spread column index. A new page object serves each request, so
    /// this starts empty on every Go click and is filled during that click's first pass that has
    /// report rows.
    /// </summary>
    Hashtable columname = new Hashtable();
    DataSet ds = new DataSet();
    /// <summary>
    /// Runs the SQL text built in this class and returns the result as a DataSet. A batch of
    /// several SELECTs yields one table per SELECT, in order.
    /// </summary>
    DAccess2 dAccess = new DAccess2();
    protected void Page_Load(object sender, System.EventArgs e)
    {
        errmsg.Visible = false;
        if (!IsPostBack)
        {
            errmsg.Visible = false;
            // Starts the spread with no columns, rows or visible headers. btnMainGo sizes and
            // fills it later.
            Fp_Fuel.Sheets[0].ColumnCount = 0;
            Fp_Fuel.CommandBar.Visible = false;
            Fp_Fuel.Sheets[0].AutoPostBack = true;
            Fp_Fuel.Sheets[0].DefaultStyle.Locked = true;
            Fp_Fuel.Sheets[0].DefaultColumnWidth = 100;
            Fp_Fuel.Sheets[0].RowHeader.Visible = false;
            Fp_Fuel.Sheets[0].ColumnHeader.Visible = false;
            Fp_Fuel.Sheets[0].RowCount = 0;
            InsDet.DefInsID(Session["InsCode"].ToString(), ref Label2);
            // Both boxes default to today in dd/MM/yyyy, the format that btnMainGo and both date
            // handlers expect when they read these boxes.
            txtfromdate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            txttodate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            hourwise = "0";
        }
    }
    #region Vehicle Department

    /// <summary>
    /// Selects or clears every vehicle to match the select-all box and sets the summary text to the
    /// full count or "--Select--". Any exception is swallowed, so the list is left as far as the
    /// loop got.
    /// </summary>
    protected void vehiclecheck_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            if (vehiclecheck.Checked == true)
            {
                for (int c_count = 0; c_count < vehiclechecklist.Items.Count; c_count++)
                {
                    vehiclechecklist.Items[c_count].Selected = true;
                }
                txt_vech.Text = "Vehicle - (" + (vehiclechecklist.Items.Count) + ")";
            }
            else
            {
                for (int c_count = 0; c_count < vehiclechecklist.Items.Count; c_count++)
                {
                    vehiclechecklist.Items[c_count].Selected = false;
                }
                txt_vech.Text = "--Select--";
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Counts the selected vehicles and checks the select-all box only when every item is selected.
    /// For example, with 5 items and 3 selected, the text becomes "Vehicle (3)" and the box stays
    /// unchecked; with none selected, the text stays "--Select--".
    /// </summary>
    protected void vehiclechecklist_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            vehiclecheck.Checked = false;
            int commcount = 0;
            txt_vech.Text = "--Select--";
            for (int i = 0; i < vehiclechecklist.Items.Count; i++)
            {
                if (vehiclechecklist.Items[i].Selected == true)
                {
                    commcount = commcount + 1;
                }
            }
            if (commcount > 0)
            {
                if (commcount == vehiclechecklist.Items.Count)
                {
                    vehiclecheck.Checked = true;
                }
                txt_vech.Text = "Vehicle " + "(" + commcount.ToString() + ")";
            }
        }
        catch (Exception ex)
        {
        }
    }

    #endregion
    /// <summary>
    /// Fills the spread from the chosen vehicles and date range. Any exception ends the whole
    /// report and shows its message in errmsg.
    /// </summary>
    protected void btnMainGo_Click(object sender, EventArgs e)
    {
        try
        {

            // Yields the selected values joined by "','", so wrapping the result in ('...') gives
            // an IN list. Values 7 and 9 become 7','9 and then ('7','9'). With nothing selected,
            // the list is ('').
            string vehicleid = GetSelectedItemsValueAsString(vehiclechecklist);
            string fromdate = txtfromdate.Text;
            string[] sdate = fromdate.Split('/');
            // Rearranges dd/MM/yyyy into MM/dd/yyyy before Convert.ToDateTime, which parses under
            // the current culture. The date is then written back as yyyy/MM/dd for the SQL
            // BETWEEN.
            fromdate = sdate[1] + "/" + sdate[0] + "/" + sdate[2];
            DateTime dt1;
            dt1 = Convert.ToDateTime(fromdate);
            fromdate = dt1.ToString("yyyy/MM/dd");
            string todate = txttodate.Text;
            string[] sdate1 = todate.Split('/');
            todate = sdate1[1] + "/" + sdate1[0] + "/" + sdate1[2];
            DateTime dt2;
            dt2 = Convert.ToDateTime(todate);
            todate = dt2.ToString("yyyy/MM/dd");
            // Each pass pairs ss[commcount] (the islearning_lab value) with the type code chosen
            // below at the same index. Rows from all three passes are appended to the same sheet.
            string[] ss = new string[3] { "1", "2", "3" };
            int commcount = 0;
            for (commcount = 0; commcount < ss.Length; commcount++)
            {
                string ssval = "1000000000000321";
                if (commcount == 0)
                {
                    ssval = "1000000000000321";
                }
                if (commcount == 1)
                {
                    ssval = "1000000000000322";
                }
                if (commcount == 2)
                {
                    ssval = "1000000000000323";
                }

                // Two SELECTs in one batch: Tables[0] holds this institution's header definitions
                // for the current islearning_lab value, and Tables[1] holds the enabled report
                // rows for the selected vehicles, dates and type. A pass with no Tables[1] rows
                // adds nothing.
                string Cmd_pk = "SELECT distinct itemheader_code,itemheader_name,hourwisefeed_pk ,value,col_order   FROM  hourwisefeed_master where islearning_lab ='" + ss[commcount] + "' and college_code='" + SqlText(Session["InsCode"]) + "'   select   date, vehicle_fk,vehicle_name,milage, type FROM   dbo.Fuel_Consumption_Report where  (vehicle_fk in ('" + vehicleid + "')) and date  BETWEEN '" + fromdate + "' and '" + todate + "' and    flag='1' and IsEnabled = 1 and type='" + ssval + "' order by col_order";

                ds = dAccess.selectDataSet(Cmd_pk);
                if (ds.Tables[1].Rows.Count > 0)
                {
                    DataSet ds1 = new DataSet();
                    // Copy is needed because a DataTable can belong to only one DataSet, and
                    // Tables[1] still belongs to ds.
                    ds1.Tables.Add(ds.Tables[1].Copy());

                    string strcol = string.Empty;
                    Fp_Fuel.CommandBar.Visible = false;
                    // The fixed layout is built only once per click, on the first pass with report
                    // rows. Later passes reuse the Date, Vehicle Id, Vehicle No, Month and Total
                    // indexes set here.
                    if (columname.Count == 0)
                    {
                        Fp_Fuel.Sheets[0].ColumnCount = 0;
                        // Columns 0 to 3 are fixed, header columns start at 4, and Total sits
                        // right after them. With 3 headers, they occupy columns 4 to 6, Total is
                        // column 7, and ColumnCount is 18.
                        Fp_Fuel.Sheets[0].ColumnCount = 15 + ds.Tables[0].Rows.Count;
                        Fp_Fuel.Sheets[0].RowCount = 0;
                        Fp_Fuel.Visible = false;
                        strcol = "Date";
                        columname.Add(strcol, 0);
                        strcol = "Vehicle Id";
                        columname.Add(strcol, 1);
                        strcol = "Vehicle No";
                        columname.Add(strcol, 2);
                        strcol = "Month";
                        columname.Add(strcol, 3);
                        strcol = "Total";
                        // Total is fixed from the first pass's header count. The block below
                        // reassigns only header-name entries, so Total does not move on later
                        // passes.
                        columname.Add(strcol, ds.Tables[0].Rows.Count + 4);

                        Fp_Fuel.Sheets[0].Columns[0].Width = 100;
                        Fp_Fuel.Sheets[0].Columns[1].Width = 350;
                        Fp_Fuel.Sheets[0].Columns[2].Width = 150;
                        Fp_Fuel.Sheets[0].Columns[3].Width = 150;
                        int d = 4;
                        // Each fixed column's header cell spans all three header rows.
                        Fp_Fuel.Sheets[0].ColumnHeaderSpanModel.Add(0, 0, 3, 1);
                        Fp_Fuel.Sheets[0].ColumnHeaderSpanModel.Add(0, 1, 3, 1);
                        Fp_Fuel.Sheets[0].ColumnHeaderSpanModel.Add(0, 2, 3, 1);
                        Fp_Fuel.Sheets[0].ColumnHeaderSpanModel.Add(0, 3, 3, 1);
                        Fp_Fuel.Sheets[0].ColumnHeaderSpanModel.Add(0, ds.Tables[0].Rows.Count + 4, 3, 1);
                        for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {

                            Fp_Fuel.Sheets[0].Columns[d].Width = 100;
                            Fp_Fuel.Sheets[0].ColumnHeaderSpanModel.Add(1, d, 1, ds.Tables[0].Rows.Count);
                            // The key is the name plus the loop index, e.g. "Fuel (0)". The index
                            // keeps keys distinct here, where Hashtable.Add would throw on a
                            // repeated key.
                            strcol = ds.Tables[0].Rows[j]["itemheader_name"].ToString() + ' ' + '(' + j + ')';
                            columname.Add(strcol, d);
                            d++;

                        }

                        Fp_Fuel.Sheets[0].Columns[ds.Tables[0].Rows.Count + 4].Width = 100;
                        Fp_Fuel.Sheets[0].ColumnHeader.Visible = true;
                        Fp_Fuel.Sheets[0].ColumnHeader.RowCount = 3;
                    }
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        errmsg.Visible = false;
                        Fp_Fuel.Sheets[0].ColumnCount = 15 + ds.Tables[0].Rows.Count;
                        Fp_Fuel.Sheets[0].ColumnHeader.RowCount = 3;

                        Fp_Fuel.Sheets[0].Columns[0].Width = 100;
                        Fp_Fuel.Sheets[0].Columns[1].Width = 350;
                        Fp_Fuel.Sheets[0].Columns[2].Width = 150;
                        Fp_Fuel.Sheets[0].Columns[3].Width = 150;
                        int d = 4;
                        // Maps each plain header name to its column for the current pass, using
                        // the indexer so existing keys are overwritten rather than throwing. If a
                        // name repeats, its last position wins. These plain names are the keys
                        // looked up when values are placed.
                        for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                        {

                            Fp_Fuel.Sheets[0].Columns[d].Width = 100;
                            Fp_Fuel.Sheets[0].ColumnHeaderSpanModel.Add(1, d, 1, ds.Tables[0].Rows.Count);
                            strcol = ds.Tables[0].Rows[j]["itemheader_name"].ToString();
                            columname[strcol] = d;
                            d++;

                        }

                        Fp_Fuel.Sheets[0].Columns[ds.Tables[0].Rows.Count + 4].Width = 100;
                        Fp_Fuel.Sheets[0].ColumnHeader.Visible = true;
                        Fp_Fuel.Sheets[0].ColumnHeader.RowCount = 3;

                        // strrowcol holds the fixed column indexes as text, and they are converted
                        // back with Convert.ToInt32 wherever a cell is addressed.
                        string[] strheader = new string[20];
                        string[] strrowcol = new string[4];
                        DataSet ds2 = new DataSet();
                        string strhead = string.Empty;
                        int columindex = 0;
                        int span = 0;

                        for (int i = 0; i < ds1.Tables[0].Rows.Count; i++)
                        {
                            // Loads the header values recorded for one vehicle on one date and
                            // type, limited to master headers of this pass that carry both flags
                            // and whose istimesetting2 matches hourwise. The date comes from
                            // SqlText, so a DateTime is formatted under the current culture.
                            Cmd_pk = "SELECT hourwisefeed_pk,itemheader_name,itemheader_code,value,hostelcode, typename, deptcode,batchcode,semesterno FROM  Fuel_Consumption_Report where vehicle_fk='" + SqlText(ds1.Tables[0].Rows[i]["vehicle_fk"]) + "' and date = '" + SqlText(ds1.Tables[0].Rows[i]["date"]) + "'  And  type='" + ssval + "'  and hourwisefeed_pk in (select hourwisefeed_pk from   hourwisefeed_master where islearning_lab ='" + ss[commcount] + "' and istimesetting2='" + SqlText(hourwise) + "'  and heraderflag='1' and valueflag='1') and college_code='" + SqlText(Session["InsCode"]) + "' Order by hourwisefeed_pk";
                            ds2 = dAccess.selectDataSet(Cmd_pk);
                            // This sort applies only to DefaultView. The loop below reads Rows
                            // directly, so values are visited in hourwisefeed_pk order.
                            ds2.Tables[0].DefaultView.Sort = "value ASC";

                            // The query returns the column as "date"; DataRow lookup matches
                            // "Date" because column names are matched case-insensitively when no
                            // two columns differ only by case.
                            DateTime dtrep = Convert.ToDateTime(ds1.Tables[0].Rows[i]["Date"]);
                            string date = dtrep.ToString("dd/MM/yyyy");
                            string Month = dtrep.ToString("MM");
                            string Year = dtrep.ToString("yyyy");

                            strheader[0] = date;
                            strheader[1] = ds1.Tables[0].Rows[i]["vehicle_fk"].ToString();
                            strheader[2] = ds1.Tables[0].Rows[i]["vehicle_name"].ToString();
                            strheader[3] = Month;
                            strrowcol[0] = columname["Date"].ToString();
                            strrowcol[1] = columname["Vehicle Id"].ToString();
                            strrowcol[2] = columname["Vehicle No"].ToString();
                            strrowcol[3] = columname["Month"].ToString();

                            // Appends a row without resetting earlier ones, so a vehicle/date
                            // present in several passes appears once per pass.
                            Fp_Fuel.Sheets[0].RowCount++;
                            Fp_Fuel.Sheets[0].Cells[Fp_Fuel.Sheets[0].RowCount - 1, Convert.ToInt32(strrowcol[0])].Text = strheader[0];
                            Fp_Fuel.Sheets[0].Cells[Fp_Fuel.Sheets[0].RowCount - 1, Convert.ToInt32(strrowcol[1])].Text = strheader[1];
                            Fp_Fuel.Sheets[0].Cells[Fp_Fuel.Sheets[0].RowCount - 1, Convert.ToInt32(strrowcol[2])].Text = strheader[2];

                            Fp_Fuel.Sheets[0].Cells[Fp_Fuel.Sheets[0].RowCount - 1, Convert.ToInt32(columname["Month"])].Text = strheader[3];
                            // The Total column shows the row's milage value, not a sum of the
                            // header cells.
                            Fp_Fuel.Sheets[0].Cells[Fp_Fuel.Sheets[0].RowCount - 1, Convert.ToInt32(columname["Total"])].Text = ds1.Tables[0].Rows[i]["milage"].ToString();
                            Fp_Fuel.Sheets[0].Cells[Fp_Fuel.Sheets[0].RowCount - 1, Convert.ToInt32(columname["Month"])].HorizontalAlign = HorizontalAlign.Center;
                            Fp_Fuel.Sheets[0].Cells[Fp_Fuel.Sheets[0].RowCount - 1, Convert.ToInt32(columname["Total"])].HorizontalAlign = HorizontalAlign.Center;
                            Fp_Fuel.Sheets[0].Rows[Fp_Fuel.Sheets[0].RowCount - 1].Font.Size = 8;
                            Fp_Fuel.Sheets[0].Rows[Fp_Fuel.Sheets[0].RowCount - 1].Font.Bold = true;
                            for (int m = 0; m < ds2.Tables[0].Rows.Count; m++)
                            {
                                // Header names containing any of these diesel/petrol spellings,
                                // compared in lower case, are all placed under the single column
                                // keyed "Diesel Filled in Litres". All other names are used
                                // exactly as stored.
                                if (ds2.Tables[0].Rows[m]["itemheader_name"].ToString().ToLower().Contains("diesel, petrol") || ds2.Tables[0].Rows[m]["itemheader_name"].ToString().ToLower().Contains("diesel,petrol"))
                                {
                                    strhead = "Diesel Filled in Litres";
                                }
                                else if (ds2.Tables[0].Rows[m]["itemheader_name"].ToString().ToLower().Contains("diesel/petrol") || ds2.Tables[0].Rows[m]["itemheader_name"].ToString().ToLower().Contains("diesel /petrol"))
                                {
                                    strhead = "Diesel Filled in Litres";
                                }
                                else if (ds2.Tables[0].Rows[m]["itemheader_name"].ToString().ToLower().Contains("diesel / petrol"))
                                {
                                    strhead = "Diesel Filled in Litres";
                                }
                                else
                                {
                                    strhead = ds2.Tables[0].Rows[m]["itemheader_name"].ToString();
                                }

                                // A name with no entry in columname returns null, which
                                // Convert.ToInt32 turns into 0, so that value is written into
                                // column 0.
                                columindex = Convert.ToInt32(columname[strhead]);
                                // Runs only while hourwise holds "1". It rebuilds hourwise from
                                // hostelcode and then appends a code chosen by typename, so later
                                // rows and the next per-row query see that new text.
                                if (hourwise == "1")
                                {
                                    hourwise = ds2.Tables[0].Rows[m]["hostelcode"].ToString();
                                    // In pass 2 the dept code is appended whatever the typename.
                                    // With hostelcode H1 and deptcode D2 the result is "H1,D2";
                                    // with an empty hostelcode it is just "D2".
                                    if (ds2.Tables[0].Rows[m]["typename"].ToString() == "dept" || ss[commcount] == "2")
                                    {
                                        if (hourwise.Trim() == "")
                                        {
                                            hourwise = ds2.Tables[0].Rows[m]["deptcode"].ToString();
                                        }
                                        else
                                        {
                                            hourwise = hourwise + "," + ds2.Tables[0].Rows[m]["deptcode"].ToString();
                                        }
                                    }
                                    if (ds2.Tables[0].Rows[m]["typename"].ToString() == "sem")
                                    {
                                        if (hourwise.Trim() == "")
                                        {
                                            hourwise = ds2.Tables[0].Rows[m]["semesterno"].ToString();
                                        }
                                        else
                                        {
                                            hourwise = hourwise + "," + ds2.Tables[0].Rows[m]["semesterno"].ToString();
                                        }
                                    }

                                    // Batch codes are appended only outside pass 2, mirroring the
                                    // dept rule above.
                                    if (ds2.Tables[0].Rows[m]["typename"].ToString() == "batch" && ss[commcount] != "2")
                                    {
                                        if (hourwise.Trim() == "")
                                        {
                                            hourwise = ds2.Tables[0].Rows[m]["batchcode"].ToString();
                                        }
                                        else
                                        {
                                            hourwise = hourwise + "," + ds2.Tables[0].Rows[m]["batchcode"].ToString();
                                        }
                                    }

                                    // The built text is stored as the cell's Tag, not shown as
                                    // text.
                                    Fp_Fuel.Sheets[0].Cells[Fp_Fuel.Sheets[0].RowCount - 1, columindex].Tag = hourwise;
                                    // The span is the distance from the Month column to the
                                    // value's column. A value in column 6 gives 6 − 3 = 3.
                                    span = Convert.ToInt32(columname[strhead]) - Convert.ToInt32(strrowcol[3]);
                                    // Session keeps the last placed header and its column after
                                    // the request ends.
                                    Session["strhead"] = strhead;
                                    Session["columindex"] = columindex;

                                    Fp_Fuel.Sheets[0].SpanModel.Add(0, Convert.ToInt32(strrowcol[3]), 1, span);
                                    // Writes hostelcode and typename into the Month column of the
                                    // sheet's first two rows, spanned across to the value's
                                    // column. This replaces the month text of those rows.
                                    Fp_Fuel.Sheets[0].Cells[0, Convert.ToInt32(strrowcol[3])].Text = ds2.Tables[0].Rows[m]["hostelcode"].ToString();
                                    Fp_Fuel.Sheets[0].SpanModel.Add(1, Convert.ToInt32(strrowcol[3]), 1, span);
                                    Fp_Fuel.Sheets[0].Cells[1, Convert.ToInt32(strrowcol[3])].Text = ds2.Tables[0].Rows[m]["typename"].ToString();

                                    Fp_Fuel.Sheets[0].Cells[0, Convert.ToInt32(strrowcol[3])].HorizontalAlign = HorizontalAlign.Center;
                                    Fp_Fuel.Sheets[0].Cells[1, Convert.ToInt32(strrowcol[3])].HorizontalAlign = HorizontalAlign.Center;
                                }
                                else
                                {
                                    span = Convert.ToInt32(columname[strhead]) - Convert.ToInt32(strrowcol[3]);
                                    columindex = Convert.ToInt32(columname[strhead]);
                                    Session["strhead"] = strhead;
                                    Session["columindex"] = columindex;
                                }

                                Fp_Fuel.Sheets[0].Cells[Fp_Fuel.Sheets[0].RowCount - 1, Convert.ToInt32(columname[strhead])].Text = ds2.Tables[0].Rows[m]["value"].ToString();
                                // When either of the first two rows shows "Staff" in the Month
                                // column, the value cell and those two cells turn crimson.
                                // Otherwise the value cell is light yellow.
                                if (Fp_Fuel.Sheets[0].Cells[0, Convert.ToInt32(strrowcol[3])].Text == "Staff" || Fp_Fuel.Sheets[0].Cells[1, Convert.ToInt32(strrowcol[3])].Text == "Staff")
                                {
                                    if (Fp_Fuel.Sheets[0].Cells[0, Convert.ToInt32(strrowcol[3])].Text == "Staff" || Fp_Fuel.Sheets[0].Cells[1, Convert.ToInt32(strrowcol[3])].Text == "Staff")
                                    {
                                        Fp_Fuel.Sheets[0].Cells[0, Convert.ToInt32(strrowcol[3])].BackColor = Color.Crimson;
                                        Fp_Fuel.Sheets[0].Cells[1, Convert.ToInt32(strrowcol[3])].BackColor = Color.Crimson;
                                    }
                                    Fp_Fuel.Sheets[0].Cells[Fp_Fuel.Sheets[0].RowCount - 1, Convert.ToInt32(columname[strhead])].BackColor = Color.Crimson;
                                }
                                else
                                {
                                    Fp_Fuel.Sheets[0].Cells[Fp_Fuel.Sheets[0].RowCount - 1, Convert.ToInt32(columname[strhead])].BackColor = Color.LightYellow;
                                }
                            }

                            Fp_Fuel.Sheets[0].Cells[Fp_Fuel.Sheets[0].RowCount - 1, 1].HorizontalAlign = HorizontalAlign.Left;
                            Fp_Fuel.Sheets[0].Cells[Fp_Fuel.Sheets[0].RowCount - 1, Convert.ToInt32(columname["Total"])].HorizontalAlign = HorizontalAlign.Center;
                            // Column 12 is coloured by fixed position, not through columname. With
                            // 3 headers, Total is 7 and 12 is one of the spare columns; with 9
                            // headers, 12 is a header column.
                            Fp_Fuel.Sheets[0].Cells[Fp_Fuel.Sheets[0].RowCount - 1, 12].BackColor = Color.GreenYellow;

                            Fp_Fuel.Sheets[0].Rows[Fp_Fuel.Sheets[0].RowCount - 1].Font.Size = 8;
                            Fp_Fuel.Sheets[0].Rows[Fp_Fuel.Sheets[0].RowCount - 1].Font.Bold = true;
                        }
                        Fp_Fuel.Sheets[0].SetColumnMerge(31, FarPoint.Web.Spread.Model.MergePolicy.None);
                        Fp_Fuel.Height = 800;
                        // Commits the sheet changes made in this pass.
                        Fp_Fuel.SaveChanges();
                    }
                    else
                    {
                        errmsg.Visible = true;
                        errmsg.Text = "No Details Found!";
                    }
                }


            }
            // Shown even when no pass found rows, in which case it keeps whatever rows it already
            // had.
            Fp_Fuel.Visible = true;
            Fp_Fuel.SaveChanges();
        }

        catch (Exception ex)
        {
            // Any failure, such as a date without three "/" parts or an unparseable date, ends the
            // click with the exception text shown.
            errmsg.Visible = true;
            errmsg.Text = ex.Message;
        }
    }
    protected void btnprintmaster_Click(object sender, EventArgs e)
    {
        try
        {
            // Passes the current spread, this page's name and the report title to the print
            // control. Failures are swallowed, leaving the print control hidden.
            Printcontrol.loadspreaddetails(Fp_Fuel, "Fuel_Consumption.aspx", "Fuel Consumption Report");
            Printcontrol.Visible = true;
        }
        catch (Exception ex) { }
    }

    /// <summary>
    /// Clears the vehicle selection first, so after a date change the list holds only vehicles with
    /// enabled report rows between the two dates.
    /// </summary>
    protected void txtfromdate_TextChanged(object sender, EventArgs e)
    {
        vehiclecheck.Checked = false;
        vehiclechecklist.Items.Clear();
        txt_vech.Text = "--Select--";
        DateTime dt = new DateTime();
        DateTime dtto = new DateTime();
        try
        {
            // Both boxes must parse as dd/MM/yyyy. A FormatException is caught below, leaving the
            // list empty and showing the message.
            dt = DateTime.ParseExact(txtfromdate.Text, "dd/MM/yyyy", null);
            dtto = DateTime.ParseExact(txttodate.Text, "dd/MM/yyyy", null);
            string Cmd_pk = "select distinct vehicle_fk,vehicle_name "
           + " from Fuel_Consumption_Report where  flag='1' and IsEnabled = 1 and date  BETWEEN '" + dt.Date.ToString("yyyy/MM/dd") + "'  AND  '" + dtto.Date.ToString("yyyy/MM/dd") + "' ";
            // Exceptionsave is set only around this query and cleared after it. If the query
            // throws, the catch runs first and the value stays "1".
            dAccess.Exceptionsave = "1";
            DataSet ds = dAccess.selectDataSet(Cmd_pk);
            if (ds.Tables[0].Rows.Count > 0)
            {
                vehiclechecklist.DataSource = ds;
                vehiclechecklist.DataTextField = "vehicle_name";
                vehiclechecklist.DataValueField = "vehicle_fk";
                vehiclechecklist.DataBind();
            }
            else
            {
                vehiclechecklist.Items.Clear();
                // With no vehicles in range, a single disabled "--Select--" item with value "0" is
                // shown instead.
                vehiclechecklist.Items.Add(new ListItem("--Select--", "0"));
                vehiclechecklist.Items[0].Enabled = false;
            }
            dAccess.Exceptionsave = null;
        }
        catch (Exception ex)
        {
            errmsg.Visible = true;
            errmsg.Text = ex.Message;
        }
    }

    /// <summary>
    /// Same as the from-date handler; both reload the list from the pair of dates whichever box
    /// changed.
    /// </summary>
    protected void txttodate_TextChanged(object sender, EventArgs e)
    {
        vehiclecheck.Checked = false;
        vehiclechecklist.Items.Clear();
        txt_vech.Text = "--Select--";
        DateTime dt = new DateTime();
        DateTime dtto = new DateTime();
        try
        {
            dt = DateTime.ParseExact(txtfromdate.Text, "dd/MM/yyyy", null);
            dtto = DateTime.ParseExact(txttodate.Text, "dd/MM/yyyy", null);
            string Cmd_pk = "select distinct vehicle_fk,vehicle_name "
           + " from Fuel_Consumption_Report where  flag='1' and IsEnabled = 1 and date  BETWEEN '" + dt.Date.ToString("yyyy/MM/dd") + "'  AND  '" + dtto.Date.ToString("yyyy/MM/dd") + "'";
            dAccess.Exceptionsave = "1";
            DataSet ds = dAccess.selectDataSet(Cmd_pk);
            if (ds.Tables[0].Rows.Count > 0)
            {
                vehiclechecklist.DataSource = ds;
                vehiclechecklist.DataTextField = "vehicle_name";
                vehiclechecklist.DataValueField = "vehicle_fk";
                vehiclechecklist.DataBind();
            }
            else
            {
                vehiclechecklist.Items.Clear();
                vehiclechecklist.Items.Add(new ListItem("--Select--", "0"));
                vehiclechecklist.Items[0].Enabled = false;
            }
            dAccess.Exceptionsave = null;
        }
        catch (Exception ex)
        {
            errmsg.Visible = true;
            errmsg.Text = ex.Message;
        }

    }


    /// <summary>
    /// Returns the selected values with each single quote doubled, joined by "','". Values A1 and
    /// B'2 give A1','B''2. An empty selection returns an empty string.
    /// </summary>
    public string GetSelectedItemsValueAsString(ListControl cblSelected)
    {
        List<string> selectedItemsValue = new List<string>();
        for (int i = 0; i < cblSelected.Items.Count; i++)
        {
            if (cblSelected.Items[i].Selected)
            {
                selectedItemsValue.Add(cblSelected.Items[i].Value.Replace("'", "''"));
            }
        }
        return String.Join("','", selectedItemsValue);
    }

    /// <summary>
    /// Converts null or DBNull to an empty string and doubles single quotes so the text stays
    /// inside a quoted SQL literal. For example, O'Hare becomes O''Hare.
    /// </summary>
    private static string SqlText(object value)
    {
        return Convert.ToString(value).Replace("'", "''");
    }

}
