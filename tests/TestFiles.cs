using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Jalbevo.GeoBlock.Tests
{
    internal static class TestFiles
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "geoblock-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A GeoCity file: description, 0xFF marker, edition byte and a 3-byte record count of 10000.
        /// </summary>
        public static string WriteGeoCity(string path, string date, byte edition = GeoDatabase.CITY_EDITION_REV1)
        {
            List<byte> bytes = new List<byte>(Encoding.ASCII.GetBytes("somedata\0\0\0GEO-133 " + date + " Build 1"));
            bytes.AddRange(new byte[] { 0xFF, 0xFF, 0xFF, edition, 0x10, 0x27, 0x00 });
            File.WriteAllBytes(path, bytes.ToArray());
            return path;
        }

        /// <summary>
        /// Writes the metabase stand-in's file and points the stand-in at it.
        /// </summary>
        public static string UseMetabase(string folder, params string[] lines)
        {
            string file = Path.Combine(folder, "metabase.txt");
            File.WriteAllLines(file, lines);
            Environment.SetEnvironmentVariable("IIS_METABASE_FILE", file);
            return file;
        }
    }
}
