// Stand-ins for the DevExpress ASP.NET controls, which are not here: each derives from the System.Web
// control it resembles, so that rendering, post-back and view state are System.Web's own.
using System;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxEditors
{
    public class ASPxComboBox : DropDownList { }

    public class ASPxDateEdit : TextBox
    {
        public DateTime Date
        {
            get { return Convert.ToDateTime(Text); }
            set { Text = value.ToString("yyyy-MM-dd"); }
        }
    }

    public class ASPxButton : Button { }

    public class ASPxLabel : Label { }
}

namespace DevExpress.Web.ASPxPanel
{
    public class ASPxPanel : Panel { }
}

namespace DevExpress.Web.ASPxPopupControl
{
    public class ASPxPopupControl : Panel { }
}

namespace DevExpress.Web.ASPxTabControl
{
    public class ASPxPageControl : Panel { }
}
