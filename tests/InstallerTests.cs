using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using InstallSupport;
using Xunit;

namespace Jalbevo.GeoBlock.Tests
{
    public class InstallerTests
    {
        private readonly string _taskFile;

        public InstallerTests()
        {
            string folder = TestFiles.NewFolder();
            Environment.SetEnvironmentVariable("TASK_SCHEDULER_FOLDER", folder);
            _taskFile = Path.Combine(folder, "GeoBlock Update.job");
        }

        [Fact]
        public void InstallRegistersADailyTaskAndLeavesAnExistingOne()
        {
            new InstallerSupport().Install(new Hashtable());
            string folder = Path.GetDirectoryName(typeof(InstallerSupport).Assembly.Location);
            Assert.Equal(new[]
            {
                "ApplicationName=" + Path.Combine(folder, "autoupdate.exe"),
                "WorkingDirectory=" + folder,
                "Comment=Jalbevo GeoBlock database auto update task",
                "Trigger=Daily " + DateTime.Now.ToString("yyyy-MM-dd")
            }, File.ReadAllLines(_taskFile));

            // The task file is replaced by a single hand-written line. It must survive the next
            // Install, so Install leaves an existing task as it is.
            File.WriteAllText(_taskFile, "Comment=set by hand");
            new InstallerSupport().Install(new Hashtable());
            Assert.Equal("Comment=set by hand", File.ReadAllText(_taskFile));
        }

        [Fact]
        public void UninstallDeletesTheTaskAndLogsAFailedDelete()
        {
            new InstallerSupport().Install(new Hashtable());
            InstallerSupport installer = new InstallerSupport();
            // LogtoConsole=true makes the install context write its log messages to the console,
            // which is captured below.
            installer.Context = new InstallContext(null, new[] { "LogtoConsole=true" });
            StringWriter console = new StringWriter();
            TextWriter stdout = Console.Out;
            Console.SetOut(console);
            try
            {
                installer.Uninstall(new Hashtable());
                Assert.False(File.Exists(_taskFile));
                Assert.Equal("", console.ToString());
                installer.Uninstall(new Hashtable());
            }
            finally
            {
                Console.SetOut(stdout);
            }
            Assert.Contains("GeoBlock Update", console.ToString());
        }
    }
}
