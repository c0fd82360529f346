// Stand-in for AjaxControlToolkit, which no registry here serves: only the extenders and members the page's markup sets.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class PopupControlExtender : Control
    {
        public string TargetControlID { get; set; }
        public string PopupControlID { get; set; }
        public string Position { get; set; }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            string target = NamingContainer.FindControl(TargetControlID).ClientID;
            string popup = NamingContainer.FindControl(PopupControlID).ClientID;
            string script = "(function () {"
                + " var key = 'popup_" + popup + "', t = document.getElementById('" + target + "'), p = document.getElementById('" + popup + "');"
                + " function place(open) { window[key] = open; p.style.display = open ? 'block' : 'none'; var r = t.getBoundingClientRect();"
                + " p.style.left = (r.left + window.scrollX) + 'px'; p.style.top = (r.bottom + window.scrollY) + 'px'; p.style.zIndex = 1000; }"
                + " place(window[key] === true);"
                + " t.onclick = function () { place(true); };"
                + " if (window[key + '_click']) return; window[key + '_click'] = true;"
                + " document.addEventListener('click', function (e) { t = document.getElementById('" + target + "'); p = document.getElementById('" + popup + "');"
                + " if (!t.contains(e.target) && !p.contains(e.target)) place(false); });"
                + " })();";
            ScriptManager.RegisterStartupScript(this, GetType(), ClientID, script, true);
        }
    }

    public class CalendarExtender : Control
    {
        public string TargetControlID { get; set; }
        public string Format { get; set; }
    }

    public class ModalPopupExtender : Control
    {
        public string TargetControlID { get; set; }
        public string PopupControlID { get; set; }
    }
}
