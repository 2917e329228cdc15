// Stands in for the Telerik.Web.Mvc library: only the members that the site calls.
using System.Collections;
using System.Linq;

namespace Telerik.Web.Mvc
{
    /// <summary>
    /// The rows of a grid and their count.
    /// </summary>
    public class GridModel
    {
        public GridModel(IEnumerable data)
        {
            Data = data;
            Total = data.Cast<object>().Count();
        }

        public IEnumerable Data { get; set; }
        public int Total { get; set; }
    }
}
