using Microsoft.AspNet.FriendlyUrls.Resolvers;
using System;
using System.Web;
using System.Web.Routing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Web
{
    public partial class ViewSwitcher : System.Web.UI.UserControl
    {
        protected string CurrentView { get; private set; }
        protected string AlternateView { get; private set; }
        protected string SwitchUrl { get; private set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Determine the current and alternate view
            var isMobileView = WebFormsFriendlyUrlResolver.IsMobileView(new System.Web.HttpContextWrapper(Context));
            CurrentView = isMobileView ? "Mobile" : "Desktop";
            AlternateView = isMobileView ? "Desktop" : "Mobile";
            var switchViewRouteName = "AspNet.FriendlyUrls.SwitchView";

            // Only show the view switcher controls if the switch view route is registered
            var switchViewRoute = RouteTable.Routes[switchViewRouteName];
            // When the FriendlyUrls switch-view route is not registered, the control hides itself.
            // Otherwise GetRouteUrl would have no route to build a link from.
            if (switchViewRoute == null)
            {
                Visible = false;
                return;
            }

            // Link to switch to the alternate view, persisting the return URL
            var switchUrl = GetRouteUrl(switchViewRouteName, new { newView = AlternateView, removeFriendly = true });
            // RawUrl is URL-encoded so that its own query string stays inside the single ReturnUrl
            // parameter. Appending with "?" assumes the route URL has no query of its own.
            switchUrl += "?ReturnUrl=" + HttpUtility.UrlEncode(Request.RawUrl);
            SwitchUrl = switchUrl;
        }
    }
}
