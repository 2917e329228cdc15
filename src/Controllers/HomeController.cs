/*
 * Serves the home page and feeds a Telerik grid with a fixed in-memory list of three clients
 * rather than data loaded from storage.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using OnlineEnrollment.ViewModels;
using Telerik.Web.Mvc;

namespace OnlineEnrollment.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// The GridAction attribute lets Telerik handle the grid request, so the GridModel returned
        /// below reaches the grid as bound data.
        /// </summary>
        [GridAction]
        public ActionResult _FirstLook()
        {
            List<ClientViewModel> model = new List<ClientViewModel>();
            // This first client sets no BirthDate, so it stays null in the grid.
            model.Add(new ClientViewModel
            {
                ClientId = 1,
                FirstName = "Jordan",
                LastName = "Test1"
            });
            model.Add(new ClientViewModel
            {
                ClientId = 2,
                FirstName = "Casey",
                LastName = "Test2",
                BirthDate = new DateTime(1978, 9, 20)
            });
            model.Add(new ClientViewModel
            {
                ClientId = 3,
                FirstName = "Morgan",
                LastName = "Test3",
                BirthDate = new DateTime(1980, 5, 25)
            });

            // GridModel wraps the list in the form the grid binds to.
            return View(new GridModel(model));
        }
    }
}
