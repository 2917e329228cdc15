// Stands in for the Telerik.Web.Mvc library: only the members that the site calls.
using System.Web.Mvc;

namespace Telerik.Web.Mvc
{
    /// <summary>
    /// On an Ajax request, sends the GridModel of the action's view result as JSON grid data;
    /// every other result is left alone.
    /// </summary>
    public class GridActionAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            var viewResult = filterContext.Result as ViewResultBase;
            var model = viewResult == null ? null : viewResult.ViewData.Model as GridModel;

            if (model != null && filterContext.HttpContext.Request.IsAjaxRequest())
            {
                filterContext.Result = new JsonResult { Data = new { data = model.Data, total = model.Total } };
            }
        }
    }
}
