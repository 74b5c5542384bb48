/*
 * Registers the one route at startup, so an empty path such as / opens the Grid controller's
 * GridFeatures action.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace SyncfusionMvcApplication90
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Grid", action = "GridFeatures", id = UrlParameter.Optional });
        }
    }
}
