using System;
using System.IO;
using System.Net;

namespace DormeNix.Tests
{
    /// <summary>
    /// The root server stand-in, started once with its own data file, and on demand with that
    /// data at another server version.
    /// </summary>
    public static class RootServer
    {
        /// <summary>
        /// Fixed port for the shared server. StartWithVersion takes ports from 52392 up, one per
        /// call.
        /// </summary>
        public const string Url = "http://127.0.0.1:52391";
        private static HttpListener listener;
        private static int nextPort = 52392;

        public static string Start()
        {
            // Started once per process; later calls return the same URL.
            if (listener == null) listener = ElteViaServer.Server.Start(Url + "/", DataFile);
            return Url;
        }

        public static string StartWithVersion(string version)
        {
            string file = Path.GetTempFileName();
            // The version is swapped by exact text match. If the data file spells it differently,
            // the copy keeps 9.5.14.73.
            File.WriteAllText(file, File.ReadAllText(DataFile).Replace("\"version\": \"9.5.14.73\"", "\"version\": \"" + version + "\""));
            string url = "http://127.0.0.1:" + nextPort++;
            ElteViaServer.Server.Start(url + "/", file);
            return url;
        }

        private static string DataFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"); }
        }
    }
}
