using System.Data;
using System.Web.UI.WebControls;

namespace FuelMgmtReports
{
    public class InsDet
    {
        public static void DefInsID(string insCode, ref Label label)
        {
            DataSet ds = new DAccess2().selectDataSet("select institution_name from institution where college_code='" + insCode.Replace("'", "''") + "'");
            if (ds.Tables[0].Rows.Count > 0)
            {
                label.Text = ds.Tables[0].Rows[0]["institution_name"] + " - " + label.Text;
            }
        }
    }
}
