public partial class Fual_Consumption {
    
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    
    protected global::System.Web.UI.WebControls.Label Label2;
    
    protected global::System.Web.UI.WebControls.Panel Panel2;
    
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    
    protected global::System.Web.UI.WebControls.Label lblvehicleid;
    
    protected global::System.Web.UI.WebControls.TextBox txt_vech;
    
    protected global::System.Web.UI.WebControls.CheckBox vehiclecheck;
    
    protected global::System.Web.UI.WebControls.CheckBoxList vehiclechecklist;
    
    protected global::System.Web.UI.WebControls.Panel Panel6;
    
    protected global::AjaxControlToolkit.PopupControlExtender PopupControlExtender8;
    
    protected global::System.Web.UI.UpdatePanel UpdatePanel9;
    
    protected global::System.Web.UI.WebControls.CheckBox Chkdate;
    
    protected global::System.Web.UI.WebControls.Label lblfromdate;
    
    protected global::System.Web.UI.WebControls.TextBox txtfromdate;
    
    protected global::AjaxControlToolkit.CalendarExtender CalendarExtender2;
    
    protected global::System.Web.UI.WebControls.Label lbltodate;
    
    protected global::System.Web.UI.WebControls.TextBox txttodate;
    
    protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
    
    protected global::System.Web.UI.WebControls.Button btnMainGo;
    
    protected global::System.Web.UI.UpdatePanel btngoUpdatePanel;
    
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    
    protected global::FarPoint.Web.Spread.FpSpread Fp_Fuel;
    
    protected global::System.Web.UI.WebControls.Label errmsg;
    
    protected global::System.Web.UI.UpdatePanel UpdatePanel3;
    
    protected global::System.Web.UI.WebControls.Button btnprintmaster;
    
    protected global::ASP.usercontrols_printmaster_ascx Printcontrol;
    
    protected global::System.Web.UI.UpdatePanel btnprintupdatepanel;
    
    protected global::System.Web.UI.WebControls.CheckBox cbhourwise;
    
    protected global::System.Web.UI.UpdatePanel UpdatePanel4;
    
    protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    
    protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;
    
    protected global::System.Web.UI.UpdateProgress UpdateProgress3;
    
    protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender3;
}
