/*
 * Extends Razor view lookup with a fallback to views under /Areas/Shared/Views. The fallback
 * applies only when the normal search fails, TempData holds a "Base" key and the route carries an
 * area token. Both lookups build the fallback path from the route's controller name. The
 * partial-view lookup also checks the disk and can drop to a Shared folder, while the full-view
 * lookup does not.
 */
using System.Web;
using System.Web.Mvc;
using System.IO;

namespace OnlineEnrollment.Shared
{
    public class AcumenRazorViewEngine : RazorViewEngine
    {
        public AcumenRazorViewEngine()
        {
            // Sets the cache the base engine uses to remember resolved view locations.
            ViewLocationCache = new DefaultViewLocationCache();
        }

        public AcumenRazorViewEngine(IViewPageActivator viewPageActivator)
            : base(viewPageActivator)
        {
            ViewLocationCache = new DefaultViewLocationCache();
        }

        public override ViewEngineResult FindPartialView(ControllerContext controllerContext, string partialViewName, bool useCache)
        {
            var returnResult = base.FindPartialView(controllerContext, partialViewName, useCache);

            // A successful base result is returned unchanged, and the fallback runs only when
            // TempData carries "Base".
            if ((returnResult.View == null) && (controllerContext.Controller.TempData.ContainsKey("Base")))
            {
                // This assumes the route values include a controller entry.
                var controllerName = controllerContext.RouteData.Values["controller"].ToString();

                if (controllerContext.RouteData.DataTokens["area"] != null)
                {
                    // For example, controller "Client" and partial "_List" give
                    // "/Areas/Shared/Views/Client/_List.cshtml".
                    var virtualPath = string.Format("/Areas/Shared/Views/{0}/{1}.cshtml", controllerName, partialViewName);
                    // If that file is missing on disk, the path becomes
                    // "/Areas/Shared/Views/Shared/_List.cshtml".
                    if (System.IO.File.Exists(controllerContext.HttpContext.Server.MapPath(virtualPath)) == false)
                        virtualPath = string.Format("/Areas/Shared/Views/Shared/{1}.cshtml", controllerName, partialViewName);

                    var view = CreatePartialView(controllerContext, virtualPath);

                    if (view != null)
                    {
                        // Replacing the result hands the caller the found view; otherwise the base
                        // engine's original result is returned.
                        returnResult = new ViewEngineResult(view, this);
                    }
                }
            }

            return returnResult;
        }

        public override ViewEngineResult FindView(ControllerContext controllerContext, string viewName, string masterName, bool useCache)
        {
            var returnResult = base.FindView(controllerContext, viewName, masterName, useCache);

            if ((returnResult.View == null) && (controllerContext.Controller.TempData.ContainsKey("Base")))
            {
                var controllerName = controllerContext.RouteData.Values["controller"].ToString();

                if (controllerContext.RouteData.DataTokens["area"] != null)
                {
                    // The controller-specific path is tried directly with masterName passed
                    // through, with no disk check or Shared fallback.
                    var virtualPath = string.Format("/Areas/Shared/Views/{0}/{1}.cshtml", controllerName, viewName);
                    var view = CreateView(controllerContext, virtualPath, masterName);

                    if (view != null)
                    {
                        returnResult = new ViewEngineResult(view, this);
                    }
                }
            }

            return returnResult;
        }
    }
}
