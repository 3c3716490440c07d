using System;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Xunit;

namespace Jalbevo.GeoBlock.Tests
{
    public class GeoBlockTests
    {
        private readonly string _folder = TestFiles.NewFolder();

        [Fact]
        public void GeoDatabaseReadsDateRecordCountAndChecksum()
        {
            string path = TestFiles.WriteGeoCity(Path.Combine(_folder, "a.dat"), "20081201");
            GeoDatabase db = new GeoDatabase(path);
            Assert.Equal(new DateTime(2008, 12, 1), db.Date);
            // The three count bytes 0x10 0x27 0x00, read low byte first, give 0x2710 = 10000.
            Assert.Equal(10000, db.TotalRecords);
            // The expected checksum is the MD5 of the whole file as lowercase hex without dashes.
            string md5 = BitConverter.ToString(MD5.Create().ComputeHash(File.ReadAllBytes(path))).Replace("-", "").ToLowerInvariant();
            Assert.Equal(md5, db.Checksum);
        }

        [Fact]
        public void GeoDatabaseRejectsAnotherEdition()
        {
            // Edition byte 1 is written in place of CITY_EDITION_REV1.
            string path = TestFiles.WriteGeoCity(Path.Combine(_folder, "country.dat"), "20081201", 1);
            // Assert.Throws matches the exact type, so a subclass of Exception would fail this
            // test.
            Exception e = Assert.Throws<Exception>(() => new GeoDatabase(path));
            Assert.Equal("Illegal database edition or format", e.Message);
        }

        [Fact]
        public void AttachedBasesListNewestFirstAndTheActiveOneIsReadBack()
        {
            TestFiles.UseMetabase(_folder, "GeoBlockDatabases=", "GeoBlockActiveDb=");
            DataBases bases = new DataBases();
            // The older base is attached first, so the newest-first order checked below comes from
            // the dates and not from the order of attaching.
            GeoDatabase older = bases.AttachDatabase(TestFiles.WriteGeoCity(Path.Combine(_folder, "older.dat"), "20081201"));
            GeoDatabase newer = bases.AttachDatabase(TestFiles.WriteGeoCity(Path.Combine(_folder, "newer.dat"), "20090105"));
            bases.ActiveDatabase = older;

            DataBases reloaded = new DataBases();
            Assert.Equal(new[] { newer.FilePath, older.FilePath }, reloaded.AllBases.Select(b => b.FilePath));
            Assert.Equal(older.FilePath, reloaded.ActiveDatabase.FilePath);
        }

        [Fact]
        public void DetachingTheActiveBaseClearsGeoBlockActiveDb()
        {
            TestFiles.UseMetabase(_folder, "GeoBlockDatabases=", "GeoBlockActiveDb=");
            DataBases bases = new DataBases();
            bases.ActiveDatabase = bases.AttachDatabase(TestFiles.WriteGeoCity(Path.Combine(_folder, "a.dat"), "20081201"));
            bases.DetachDatabase(bases.ActiveDatabase);

            DirectoryEntry entry = new DirectoryEntry("IIS://localhost/w3svc");
            // GeoBlockActiveDb stays as a single "GeoBlockActiveDb=" line, so Value gives the
            // empty string. GeoBlockDatabases has no line left, so Value gives null.
            Assert.Equal("", entry.Properties["GeoBlockActiveDb"].Value);
            Assert.Null(entry.Properties["GeoBlockDatabases"].Value);
        }

        [Fact]
        public void LoadDropsAPathThatIsNoDatabaseAndKeepsTheActiveOne()
        {
            string junk = Path.Combine(_folder, "junk.dat");
            File.WriteAllText(junk, new string('x', 100));
            string listed = TestFiles.WriteGeoCity(Path.Combine(_folder, "listed.dat"), "20081201");
            string active = TestFiles.WriteGeoCity(Path.Combine(_folder, "active.dat"), "20090105");
            // The junk path is listed first, and the active file is not listed at all.
            TestFiles.UseMetabase(_folder, "GeoBlockDatabases=" + junk, "GeoBlockDatabases=" + listed, "GeoBlockActiveDb=" + active);

            DataBases bases = new DataBases();
            // Junk is dropped and the active base joins the list, newest first: 20090105 comes
            // before 20081201.
            Assert.Equal(new[] { active, listed }, bases.AllBases.Select(b => b.FilePath));
            Assert.Equal(active, bases.ActiveDatabase.FilePath);
            // Two saved lines make Value an object array. It is sorted here because the saved
            // order is not what is checked; "active.dat" sorts before "listed.dat".
            object[] saved = (object[])new DirectoryEntry("IIS://localhost/w3svc").Properties["GeoBlockDatabases"].Value;
            Assert.Equal(new[] { active, listed }, saved.Cast<string>().OrderBy(p => p));

            // A metabase that holds no GeoBlockActiveDb yet, as on the first run.
            TestFiles.UseMetabase(_folder, "GeoBlockDatabases=" + listed);
            Assert.Null(new DataBases().ActiveDatabase);
        }
    }
}
