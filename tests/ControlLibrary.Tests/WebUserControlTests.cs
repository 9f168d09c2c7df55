using System;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace ControlLibrary.Tests
{
    public class WebUserControlTests
    {
        /// <summary>
        /// Runs in the site's own application domain and renders one page there.
        /// </summary>
        public class PageHost : MarshalByRefObject
        {
            public string Render(string page)
            {
                using (var output = new StringWriter())
                {
                    // The query string is empty, and the rendered page is collected in output.
                    HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, "", output));
                    return output.ToString();
                }
            }
        }

        static string Repository(string path)
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks upward to the solution file. If there is none, GetDirectoryName ends at null
            // and Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "ControlLibrary.sln")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return Path.Combine(dir, path);
        }

        [Fact]
        public void PageShowsTheCalendarOfTheCurrentMonth()
        {
            // Laid out as a host site does it: the page and the control's markup in the site, the
            // library (and this host class) in its bin folder.
            var site = Path.Combine(Path.GetTempPath(), "ControlLibrary.Web." + Guid.NewGuid().ToString("N"));
            var bin = Path.Combine(site, "bin");
            Directory.CreateDirectory(bin);
            try
            {
                File.Copy(Repository("examples/Web/Default.aspx"), Path.Combine(site, "Default.aspx"));
                File.Copy(Repository("src/ControlsToExport/WebUserControl.ascx"), Path.Combine(site, "WebUserControl.ascx"));
                // The test assembly is copied too, because the site's domain loads PageHost from
                // bin.
                foreach (var dll in new[] { "ControlLibrary.dll", "Microsoft.Windows.Design.dll", "ControlLibrary.Tests.dll" })
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll), Path.Combine(bin, dll));
                }

                var host = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", site);
                var html = host.Render("Default.aspx");

                // The child's id carries the user control's id as a prefix, which shows the
                // control was rendered inside the page.
                Assert.Contains("id=\"WebUserControl1_Calendar1\"", html);
                var today = DateTime.Today;
                Assert.Contains(today.ToString("MMMM", CultureInfo.CurrentCulture), html);
                Assert.Contains(today.Year.ToString(CultureInfo.InvariantCulture), html);
            }
            finally
            {
                // Runs even when an assertion fails, and removes the whole site.
                Directory.Delete(site, true);
            }
        }
    }
}
