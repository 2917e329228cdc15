/*
 * Drives the running site over HTTP at a fixed loopback address. One test loads the home page and
 * checks that it holds the Clients table and refers to /Home/_FirstLook. The other two POST to
 * that action, once with the Ajax header and once without. Only the Ajax request is expected to
 * get JSON grid rows back; the plain request is expected to end in a 500 status.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Web.Script.Serialization;
using Xunit;

namespace OnlineEnrollment.Tests
{
    /// <summary>
    /// Runs against the site that the README's test command starts.
    /// </summary>
    public class SiteTests
    {
        const string FirstLook = "http://127.0.0.1:8080/Home/_FirstLook";

        [Fact]
        public void ClientPageHoldsGridThatLoadsFromFirstLook()
        {
            var page = new WebClient().DownloadString("http://127.0.0.1:8080/");
            Assert.Contains("<table id=\"Clients\"", page);
            Assert.Contains("\"/Home/_FirstLook\"", page);
        }

        [Fact]
        public void AjaxPostToFirstLookAnswersGridData()
        {
            var client = new WebClient();
            // IsAjaxRequest looks for this header, and GridActionAttribute swaps the view result
            // for JSON only when it is present.
            client.Headers["X-Requested-With"] = "XMLHttpRequest";
            // UploadString with an empty body sends a POST. JavaScriptSerializer turns the JSON
            // object into a dictionary and its arrays into an ArrayList.
            var grid = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(client.UploadString(FirstLook, ""));
            var data = (ArrayList)grid["data"];
            Assert.Equal(3, grid["total"]);
            Assert.Null(((IDictionary)data[0])["BirthDate"]);
            Assert.Equal("<a href=\"Index\">Casey Test2</a>", ((IDictionary)data[1])["NavigationLink"]);
        }

        [Fact]
        public void PlainRequestToFirstLookFails()
        {
            var error = Assert.Throws<WebException>(() => new WebClient().UploadString(FirstLook, ""));
            // WebClient throws on a non-success status, and the exception's Response still carries
            // that status code.
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)error.Response).StatusCode);
        }
    }
}
