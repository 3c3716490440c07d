using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Jalbevo.GeoBlock.Tests
{
    public class AutoUpdateTests
    {
        /// <summary>
        /// The folder of the built assembly that holds DataBases; both programs are started from
        /// it, so they have to be copied next to the tests.
        /// </summary>
        private static readonly string OutFolder = Path.GetDirectoryName(typeof(DataBases).Assembly.Location);
        /// <summary>
        /// Every test instance gets its own folder under the temp path, so runs share no metabase,
        /// log or served files.
        /// </summary>
        private readonly string _folder = TestFiles.NewFolder();

        private static Process Mono(string program, string arguments, string metabase, string log)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(OutFolder, program) + "\" " + arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.EnvironmentVariables["IIS_METABASE_FILE"] = metabase;
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + log;
            return Process.Start(start);
        }

        /// <summary>
        /// Waits at most 60 seconds for the updater and fails the test if it runs longer. The
        /// returned text holds every entry in the shared log, those of earlier runs included. Files
        /// are sorted by their numeric name, so "10.log" follows "9.log" rather than "1.log".
        /// </summary>
        private string RunUpdate(string metabase, string log)
        {
            Process update = Mono("autoupdate.exe", "", metabase, log);
            Assert.True(update.WaitForExit(60000));
            return string.Concat(Directory.GetFiles(Path.Combine(log, "Application"), "*.log")
                .OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f))).Select(File.ReadAllText));
        }

        [Fact]
        public void UpdateRunAttachesANewDatabaseOnceAndRejectsAFileThatIsNone()
        {
            // Binding port 0 lets the system pick a free port, which is released at once so that
            // the service can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string served = Directory.CreateDirectory(Path.Combine(_folder, "served")).FullName;
            string store = Path.Combine(_folder, "store");
            string log = Path.Combine(_folder, "log");
            string metabase = TestFiles.UseMetabase(_folder,
                "GeoBlockServiceURL=http://127.0.0.1:" + port + "/WhereIs/WhereIs.asmx",
                "GeoBlockServiceLogin=geoblock", "GeoBlockServiceAccessCode=code",
                "GeoBlockServiceFolder=" + store, "GeoBlockDatabases=", "GeoBlockActiveDb=");
            Process service = Mono("WhereIsService.exe", "\"" + served + "\" " + port, metabase, log);
            try
            {
                // Blocks until the service prints its start line, which comes after
                // listener.Start, so the updater cannot call before the service is listening.
                service.StandardOutput.ReadLine();
                TestFiles.WriteGeoCity(Path.Combine(served, "a.dat"), "20081201");

                string entries = RunUpdate(metabase, log);
                Assert.Contains("Attaching new database dated " + new DateTime(2008, 12, 1).ToShortDateString(), entries);
                // The test process reads the same metabase file, since UseMetabase set
                // IIS_METABASE_FILE here as well.
                GeoDatabase active = new DataBases().ActiveDatabase;
                Assert.Equal(store, Path.GetDirectoryName(active.FilePath));
                Assert.Equal(new DateTime(2008, 12, 1), active.Date);

                Assert.Contains("No new updates", RunUpdate(metabase, log));
                // One file in the store shows that the second run copied nothing.
                Assert.Single(Directory.GetFiles(store));

                string junk = Path.Combine(served, "junk.dat");
                File.WriteAllText(junk, new string('x', 100));
                // Dated a minute ahead so that the junk file is surely the newest, which makes the
                // service hand it out.
                File.SetLastWriteTimeUtc(junk, DateTime.UtcNow.AddMinutes(1));
                string before = File.ReadAllText(metabase);
                Assert.Contains("Illegal database edition or format", RunUpdate(metabase, log));
                // An unchanged metabase text means the rejected file was neither listed nor made
                // active.
                Assert.Equal(before, File.ReadAllText(metabase));
            }
            finally
            {
                // The service loops forever, so it has to be killed, also when an assertion fails.
                service.Kill();
            }
        }
    }
}
