/*
 * Holds client data for display, including a computed NavigationLink that builds an HTML anchor
 * from the first and last names.
 */
using System;
using OnlineEnrollment;
using OnlineEnrollment.ViewModels;

namespace OnlineEnrollment.ViewModels
{
    public class ClientViewModel
    {
        /// <summary>
        /// For example, "Jordan" and "Test1" give &lt;a href="Index"&gt;Jordan Test1&lt;/a&gt;, and
        /// a null name adds nothing.
        /// </summary>
        public string NavigationLink { get { return @"<a href=""Index"">" + FirstName + " " + LastName + "</a>"; } }

        private string _NavigationLink = string.Empty;
        public int ClientId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
