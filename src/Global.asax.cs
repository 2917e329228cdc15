/*
 * Configures the MVC application at startup by installing a single custom Razor view engine,
 * registering areas, adding a global error filter and mapping the default route.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace OnlineEnrollment
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handler resources skip routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // With these defaults "/" resolves to Home/Index, and controller lookup is limited to
            // the OnlineEnrollment.Controllers namespace.
            routes.MapRoute(
                "Default", // Route name
                "{controller}/{action}/{id}", // URL with parameters
                new { controller = "Home", action = "Index", id = UrlParameter.Optional }, // Parameter defaults
                new[] { "OnlineEnrollment.Controllers" }
            );

        }

        protected void Application_Start()
        {
            // Clearing first makes the custom engine the only one consulted for every view.
            ViewEngines.Engines.Clear();
            ViewEngines.Engines.Add(new Shared.AcumenRazorViewEngine());

            AreaRegistration.RegisterAllAreas();

            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
