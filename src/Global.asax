<%-- Stands in for the larger program's sign-in, which sets the session's institution code: here it comes from web.config. --%>
<%@ Application Language="C#" %>
<script runat="server">
    void Session_Start(object sender, EventArgs e)
    {
        Session["InsCode"] = System.Configuration.ConfigurationManager.AppSettings["InsCode"];
    }
</script>
