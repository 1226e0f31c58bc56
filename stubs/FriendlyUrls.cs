// Stand-in for Microsoft.AspNet.FriendlyUrls (no registry here serves it): extensionless URLs for
// the site's pages, the switch-view route, and the .Mobile master twin in the mobile view.
using Microsoft.AspNet.FriendlyUrls.Resolvers;
using System.Web;
using System.Web.Compilation;
using System.Web.Hosting;
using System.Web.Routing;
using System.Web.UI;

namespace Microsoft.AspNet.FriendlyUrls
{
    /// <summary>
    /// The library's RedirectMode also has Temporary and Permanent; this stub has only Off, and
    /// EnableFriendlyUrls ignores its settings argument.
    /// </summary>
    public enum RedirectMode { Off }

    public class FriendlyUrlSettings
    {
        public RedirectMode AutoRedirectMode { get; set; }
    }

    public static class RouteCollectionExtensions
    {
        public static void EnableFriendlyUrls(this RouteCollection routes, FriendlyUrlSettings settings)
        {
            routes.Add("AspNet.FriendlyUrls.SwitchView", new Route("__FriendlyUrls_SwitchView/{newView}", new RouteValueDictionary { { "removeFriendly", true } }, new SwitchViewHandler()));
            routes.Add(new FriendlyUrlRoute());
        }
    }

    /// <summary>Serves ~/Name.aspx at ~/Name, with the .Mobile twin of its master in the mobile view.</summary>
    class FriendlyUrlRoute : RouteBase, IRouteHandler
    {
        public override RouteData GetRouteData(HttpContextBase httpContext)
        {
            // Only the exact request path plus .aspx is matched here. The library also serves a
            // page for a longer path, passing the rest of the path to it as URL segments.
            var path = httpContext.Request.AppRelativeCurrentExecutionFilePath + ".aspx";
            return HostingEnvironment.VirtualPathProvider.FileExists(path) ? new RouteData(this, this) { Values = { { "path", path } } } : null;
        }

        public override VirtualPathData GetVirtualPath(RequestContext requestContext, RouteValueDictionary values) => null;

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            var page = (Page)BuildManager.CreateInstanceFromVirtualPath((string)requestContext.RouteData.Values["path"], typeof(Page));
            page.PreInit += (sender, e) =>
            {
                var mobile = page.MasterPageFile?.Replace(".Master", ".Mobile.Master");
                if (mobile != null && WebFormsFriendlyUrlResolver.IsMobileView(requestContext.HttpContext) && HostingEnvironment.VirtualPathProvider.FileExists(mobile)) page.MasterPageFile = mobile;
            };
            return page;
        }
    }

    /// <summary>Keeps the chosen view in a cookie and goes back to ReturnUrl.</summary>
    class SwitchViewHandler : IRouteHandler, IHttpHandler
    {
        string view;

        public IHttpHandler GetHttpHandler(RequestContext requestContext) => new SwitchViewHandler { view = (string)requestContext.RouteData.Values["newView"] };

        public bool IsReusable => false;

        public void ProcessRequest(HttpContext context)
        {
            context.Response.Cookies.Add(new HttpCookie(WebFormsFriendlyUrlResolver.ViewCookie, view));
            context.Response.Redirect(context.Request.QueryString["ReturnUrl"]);
        }
    }
}

namespace Microsoft.AspNet.FriendlyUrls.Resolvers
{
    public static class WebFormsFriendlyUrlResolver
    {
        internal const string ViewCookie = "__FriendlyUrls_View";

        public static bool IsMobileView(HttpContextBase httpContext)
        {
            var cookie = httpContext.Request.Cookies[ViewCookie];
            return cookie != null ? cookie.Value == "Mobile" : httpContext.Request.Browser.IsMobileDevice;
        }
    }
}
