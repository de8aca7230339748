// Stand-in for the portal's sign-in, which is not here: puts ?LoginUserId= into Session["LoginUserId"].
using System.Web;

namespace Stubs
{
    public class LoginModule : IHttpModule
    {
        public void Init(HttpApplication app)
        {
            app.PostAcquireRequestState += (sender, e) =>
            {
                string userId = app.Request.QueryString["LoginUserId"];
                if (userId != null && app.Context.Session != null)
                    app.Context.Session["LoginUserId"] = userId;
            };
        }

        public void Dispose() { }
    }
}
