/*
 * Tests AcumenRazorViewEngine's view lookup and the global exception filters without a web server.
 * Each test gets a hand-built ControllerContext whose fake server maps virtual paths into a temp
 * folder of its own. Files can be created there before a lookup runs. Flags on the context control
 * whether TempData holds Base and whether the route carries the Admin area. These decide whether
 * the engine falls back to /Areas/Shared paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Caching;
using System.Web.Mvc;
using System.Web.Routing;
using OnlineEnrollment.Controllers;
using OnlineEnrollment.Shared;
using Xunit;

namespace OnlineEnrollment.Tests
{
    public class UnitTests
    {
        /// <summary>
        /// Each instance gets a fresh GUID folder, so a file written for one test is not seen by
        /// another. The leading slash is trimmed because Path.Combine would treat a rooted second
        /// part as absolute and drop Root.
        /// </summary>
        class Server : HttpServerUtilityBase
        {
            public string Root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            public override string MapPath(string path) { return Path.Combine(Root, path.TrimStart('/')); }
        }

        /// <summary>
        /// Members of HttpResponseBase throw by default. These overrides give code under test a
        /// response it can clear and set status flags on.
        /// </summary>
        class Response : HttpResponseBase
        {
            public override void Clear() { }
            public override int StatusCode { get; set; }
            public override bool TrySkipIisCustomErrors { get; set; }
        }

        class Context : HttpContextBase
        {
            Server server = new Server();
            Response response = new Response();
            /// <summary>
            /// Gives the view engine's location cache a real cache to store results in.
            /// </summary>
            public override Cache Cache { get { return HttpRuntime.Cache; } }
            public override HttpServerUtilityBase Server { get { return server; } }
            public override HttpResponseBase Response { get { return response; } }
            /// <summary>
            /// The error-view test relies on custom errors reading as enabled.
            /// </summary>
            public override bool IsCustomErrorEnabled { get { return true; } }
        }

        /// <summary>
        /// Builds a Home/Index context. withBase sets TempData Base to true, and inArea adds the
        /// Admin area token. existingFile writes an empty file at that virtual path under the temp
        /// root.
        /// </summary>
        static ControllerContext Request(bool withBase, bool inArea, string existingFile = null)
        {
            var context = new Context();
            if (existingFile != null)
            {
                var path = context.Server.MapPath(existingFile);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, "");
            }
            var routeData = new RouteData();
            routeData.Values["controller"] = "Home";
            routeData.Values["action"] = "Index";
            if (inArea) routeData.DataTokens["area"] = "Admin";
            var controller = new HomeController();
            if (withBase) controller.TempData["Base"] = true;
            return new ControllerContext(context, routeData, controller);
        }

        static string PathOf(ViewEngineResult result)
        {
            // A failed lookup has no View, so null here means nothing was found.
            return result.View == null ? null : ((RazorView)result.View).ViewPath;
        }

        /// <summary>
        /// If the controller-folder partial exists, it is returned. Otherwise the Shared folder
        /// path is expected, even though no file was written there.
        /// </summary>
        [Theory]
        [InlineData("/Areas/Shared/Views/Home/_Grid.cshtml", "/Areas/Shared/Views/Home/_Grid.cshtml")]
        [InlineData(null, "/Areas/Shared/Views/Shared/_Grid.cshtml")]
        public void PartialFallsBackToControllerFolderThenShared(string existingFile, string expected)
        {
            var result = new AcumenRazorViewEngine().FindPartialView(Request(true, true, existingFile), "_Grid", false);
            Assert.Equal(expected, PathOf(result));
        }

        [Fact]
        public void FullViewFallsBackToControllerFolderUnchecked()
        {
            // No Edit file is created, yet the controller-folder path is expected. The layout name
            // and view-start flag are expected to pass through.
            var result = new AcumenRazorViewEngine().FindView(Request(true, true), "Edit", "_Layout", false);
            Assert.Equal("/Areas/Shared/Views/Home/Edit.cshtml", PathOf(result));
            Assert.Equal("_Layout", ((RazorView)result.View).LayoutPath);
            Assert.True(((RazorView)result.View).RunViewStartPages);
        }

        /// <summary>
        /// Each case drops one of the two conditions. Both lookups are then expected to find
        /// nothing, even with the partial's file present.
        /// </summary>
        [Theory]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void NoFallbackWithoutBaseOrArea(bool withBase, bool inArea)
        {
            var engine = new AcumenRazorViewEngine();
            Assert.Null(engine.FindPartialView(Request(withBase, inArea, "/Areas/Shared/Views/Home/_Grid.cshtml"), "_Grid", false).View);
            Assert.Null(engine.FindView(Request(withBase, inArea), "Edit", null, false).View);
        }

        [Fact]
        public void GlobalFilterShowsErrorViewWhenCustomErrorsAreOn()
        {
            var filters = new GlobalFilterCollection();
            MvcApplication.RegisterGlobalFilters(filters);
            var context = new ExceptionContext(Request(false, false), new InvalidOperationException());

            // Runs every exception filter that RegisterGlobalFilters added, in order, against the
            // same context.
            foreach (var filter in filters.Select(f => f.Instance).OfType<IExceptionFilter>()) filter.OnException(context);

            Assert.Equal("Error", ((ViewResult)context.Result).ViewName);
        }
    }
}
