// Stand-in for IIS (Microsoft.Web.Administration): not IIS, only enough for the program to run.
// Its sites are the lines "name=State" of iissites.txt beside the program; Start and Stop
// rewrite the site's line there.
using System;
using System.IO;
using System.Linq;

namespace Microsoft.Web.Administration
{
    public enum ObjectState
    {
        Started,
        Stopped
    }

    public class ServerManager
    {
        internal static readonly string SitesFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iissites.txt");

        public SiteCollection Sites { get; } = new SiteCollection();
    }

    public class SiteCollection
    {
        /// <summary>
        /// The site listed under that name, or null.
        /// </summary>
        public Site this[string name]
        {
            get
            {
                return File.Exists(ServerManager.SitesFile) && Site.Lines().Any(l => l.StartsWith(name + "=")) ? new Site(name) : null;
            }
        }
    }

    public class Site
    {
        private readonly string name;

        internal Site(string name)
        {
            this.name = name;
        }

        public void Start()
        {
            SetState(ObjectState.Started);
        }

        public void Stop()
        {
            SetState(ObjectState.Stopped);
        }

        private void SetState(ObjectState state)
        {
            File.WriteAllLines(ServerManager.SitesFile, Lines().Select(l => l.StartsWith(name + "=") ? name + "=" + state : l));
        }

        internal static string[] Lines()
        {
            return File.ReadAllLines(ServerManager.SitesFile);
        }
    }
}
