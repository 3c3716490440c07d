using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Jalbevo.GeoBlock
{
    /// <summary>
    /// Represents a MaxMind GeoCity database file. It supports general info like version, creation date, real filename etc.
    /// </summary>
    public class GeoDatabase : IComparable
    {
        /// <summary>
        /// a string constant holding 32 nulls
        /// </summary>
        public const string EMPTY_MD5 = "00000000000000000000000000000000";
        /// <summary>
        /// Length in bytes of a segment
        /// </summary>
        public const int SEGMENT_RECORD_LENGTH = 3;
        /// <summary>
        /// The maximum length of a structure
        /// </summary>
        public const int STRUCTURE_INFO_MAX_SIZE = 20;
        /// <summary>
        /// The maximum length of a database description
        /// </summary>
        public const int DATABASE_INFO_MAX_SIZE = 100;
        public const int STANDARD_RECORD_LENGTH = 3;
        public const int FULL_RECORD_LENGTH = 100;
        /// <summary>
        /// legacy GeoCity REV0 version (city "edition")
        /// </summary>
        public const int CITY_EDITION_REV0 = 6;
        /// <summary>
        /// Newer GeoCity REV1 version (city edition)
        /// </summary>
        public const int CITY_EDITION_REV1 = 2;
        
        private string _Path;
        private DateTime _date;
        private int _segments = 0;
        private string _dbInfo=String.Empty;
        private int _dbType = -1;
        private string _md5checksum = EMPTY_MD5;

        /// <summary>
        /// Create a new GeoDatabase representation based on the file given by path
        /// </summary>
        /// <param name="path">File path of the database file</param>
        public GeoDatabase(string path)
        {
            _Path = path;
            InitDatabase();
        }
        /// <summary>
        /// reads and sets the needed data from the database file
        /// </summary>
        private void InitDatabase()
        {
            // The file is read backwards from its end to find the structure marker; if no marker
            // is found within STRUCTURE_INFO_MAX_SIZE steps, _dbType stays -1 and the edition
            // check below throws.
            using (FileStream fs = File.OpenRead(_Path))
            {
                fs.Seek(-SEGMENT_RECORD_LENGTH, SeekOrigin.End);
                Byte[] array = new byte[SEGMENT_RECORD_LENGTH];
                // find structure info
                for (int i = 0; i < STRUCTURE_INFO_MAX_SIZE; i++)
                {
                    fs.Read(array, 0, SEGMENT_RECORD_LENGTH);
                    if (array[0] == 255 && array[1] == 255 && array[2] == 255)
                    {
                        // we've found it.
                        Int64 pos = fs.Position;
                        // Step back over the marker and one more segment so the info scan starts
                        // just before the marker.
                        fs.Seek(-SEGMENT_RECORD_LENGTH * 2, SeekOrigin.Current);

                        for (int j = 0; j < DATABASE_INFO_MAX_SIZE; j++)
                        {
                            fs.Read(array, 0, SEGMENT_RECORD_LENGTH);
                            if (array[0] == 0 && array[1] == 0 && array[2] == 0)
                            {
                                // j counts the bytes stepped back since the scan began, which is
                                // used as the description length read right after the zero bytes.
                                byte[] buf = new byte[j];
                                fs.Read(buf, 0, j);
                                _dbInfo = Encoding.ASCII.GetString(buf);
                                break;
                            }
                            // Same one-byte backward step as the outer scan, now searching for the
                            // three zero bytes that open the description.
                            fs.Seek(-SEGMENT_RECORD_LENGTH - 1, SeekOrigin.Current);
                        }
                        // The edition byte sits right after the 0xFF marker, so reading resumes at
                        // the saved position.
                        fs.Seek(pos, SeekOrigin.Begin);
                        _dbType = fs.ReadByte();
                        break;
                    }
                    // Each 3-byte read moves forward by 3, so stepping back 4 net moves the scan
                    // one byte towards the start of the file.
                    fs.Seek(-SEGMENT_RECORD_LENGTH - 1, SeekOrigin.Current);
                }
                // adjust type number... not sure if it's accurate
                if (_dbType >= 106) _dbType -= 105;
                // Only the two city editions are accepted; any other edition, including the -1
                // left when no marker was found, throws.
                if (_dbType == CITY_EDITION_REV0 || _dbType == CITY_EDITION_REV1)
                {
                    Byte[] buf = new byte[SEGMENT_RECORD_LENGTH];
                    fs.Read(buf, 0, SEGMENT_RECORD_LENGTH);
                    _segments = 0;
                    for (int j = 0; j < SEGMENT_RECORD_LENGTH; j++)
                    {
                        // Segment count is a 3-byte little-endian value: bytes 0x10, 0x27, 0x00
                        // give 0x002710 = 10000.
                        _segments += (buf[j] & 0xFF) << (j * 8);
                    }
                }
                else
                {
                    throw new Exception("Illegal database edition or format");
                }

                // calculate checksum of the whole file
                fs.Seek(0, SeekOrigin.Begin);
                // The checksum covers the whole file and is the key DataBases uses, so two copies
                // of the same file count as one database.
                _md5checksum = ToHex(MD5.Create().ComputeHash(fs));

                // Fallback when the description holds no whitespace followed by at least 8 more
                // characters.
                _date = DateTime.Now;
                // if the Info string contains a datestring
                // then we take the parse-date, else thewile creation date
                for (int i = 0; i < _dbInfo.Length - 8; i++)
                {
                    if (Char.IsWhiteSpace(_dbInfo[i]))
                    {
                        // The 8 characters after the first whitespace are taken as the date, e.g.
                        // " 20080401" gives 1 April 2008.
                        string datum = _dbInfo.Substring(i + 1, 8);
                        try
                        {
                            _date = DateTime.ParseExact(datum, "yyyyMMdd", null);
                            break;
                        }
                        catch (Exception)
                        {
                            // Only the first whitespace is tried; if its 8 characters are not a
                            // yyyyMMdd date, the file's creation time is used instead.
                            _date = File.GetCreationTime(_Path);
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Converts a byte array into a hex string representation
        /// </summary>
        /// <param name="array">array to be converted</param>
        /// <returns>hex string of the array</returns>
        public static string ToHex(byte[] array)
        {
            string ret = String.Empty;
            foreach (byte b in array)
            {
                ret += b.ToString("x2");
            }
            return ret;
        }

        /// <summary>
        /// Creation date of the database file
        /// </summary>
        public DateTime Date
        {
            get
            {
                return _date;
            }
        }

        /// <summary>
        /// Number of stored segments (i.e. unique network descriptions) in database file
        /// </summary>
        public int TotalRecords
        {
            get
            {
                return _segments;
            }
        }

        /// <summary>
        /// Checksum (md5) of the database file
        /// </summary>
        public string Checksum
        {
            get
            {
                return _md5checksum;
            }
        }

        /// <summary>
        /// Path of the database file
        /// </summary>
        public string FilePath { get { return _Path; } }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            GeoDatabase comp = (GeoDatabase)obj;
            // Arguments are reversed so sorting puts the newest database first.
            return comp.Date.CompareTo(Date);
        }

        #endregion
    }
}
