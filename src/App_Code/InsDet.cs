using System.Data;
using System.Web.UI.WebControls;

namespace FuelMgmtReports
{
    public class InsDet
    {
        public static void DefInsID(string insCode, ref Label label)
        {
            DataSet ds = new DAccess2().selectDataSet("select college_code, institution_name from institution where college_code='" + insCode.Replace("'", "''") + "'");
            if (ds.Tables[0].Rows.Count > 0)
            {
                Institution institute = new Institution();
                institute.college_code = ds.Tables[0].Rows[0]["college_code"].ToString();
                institute.institution_name = ds.Tables[0].Rows[0]["institution_name"].ToString();
                label.Text = institute.institution_name + " - " + label.Text;
            }
        }
    }
}
