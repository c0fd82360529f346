using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;

public class DAccess2
{
    public string Exceptionsave;

    public DataSet selectDataSet(string sql)
    {
        DataSet ds = new DataSet();
        try
        {
            using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["SQLCON"].ConnectionString))
            {
                new SqlDataAdapter(sql, con).Fill(ds);
            }
        }
        catch (Exception ex)
        {
            if (Exceptionsave != null)
            {
                File.AppendAllText(HttpContext.Current.Server.MapPath("~/App_Data/exceptions.log"), DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + ex.Message.Replace(Environment.NewLine, " ") + "\t" + sql + Environment.NewLine);
            }
            throw;
        }
        return ds;
    }
}
