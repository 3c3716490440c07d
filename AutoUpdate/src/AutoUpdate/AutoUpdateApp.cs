/*
 * Reads service settings from the IIS metabase and sends a signed SOAP request that returns a
 * download location for the binary database. It then downloads that file to a temporary path and
 * attaches it only when its checksum matches none of the databases listed by DataBases. Main
 * creates the event source if needed, opens the static log and runs one update. Run writes to that
 * log, so the log must be assigned before Run is called. Errors during download or attach are
 * logged inside Run; errors from earlier steps reach Main's handler.
 */
using System;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Net;
using Microsoft.Web.Services2.Security;
using Microsoft.Web.Services2.Security.Tokens;
using Jalbevo.GeoBlock.Service;
using DatabaseFormat=Jalbevo.GeoBlock.Service.DatabaseFormat;

namespace Jalbevo.GeoBlock.AutoUpdate
{
    internal class AutoUpdateApp
    {
        /// <summary>
        /// The four settings properties below each read a fresh value from this metabase entry on
        /// every access, using custom property names.
        /// </summary>
        private DirectoryEntry _entry = new DirectoryEntry("IIS://localhost/w3svc");
        private const string EventSourceName = "GeoBlockUpdate";
        static EventLog _log;

        string ServiceUrl
        {
            get { return _entry.Properties["GeoBlockServiceURL"].Value.ToString(); }
        }

        string UserName
        {
            get { return _entry.Properties["GeoBlockServiceLogin"].Value.ToString(); }
        }

        string AccessKey
        {
            get { return _entry.Properties["GeoBlockServiceAccessCode"].Value.ToString(); }
        }

        string DatabasePath
        {
            get { return _entry.Properties["GeoBlockServiceFolder"].Value.ToString(); }
        }

        void Run()
        {
            DataBases bases = new DataBases();
			WhereIsWse service = new WhereIsWse();
            service.Url = ServiceUrl;
            // SendNone keeps the access key out of the message; it serves only as key material for
            // the signature added next.
            UsernameToken token = new UsernameToken(UserName, AccessKey, PasswordOption.SendNone);
            service.RequestSoapContext.Security.Tokens.Add(token);
            MessageSignature signature = new MessageSignature(token);
            signature.SignatureOptions = SignatureOptions.IncludeSoapBody;
            service.RequestSoapContext.Security.Elements.Add(signature);

            // The returned string is used directly as the URL for the download below.
            string url = service.GetAllRecords(DatabaseFormat.Binary, 0);
            // GetTempFileName creates an empty file, which DownloadFile then overwrites. The
            // delete after the catch removes it whether the attach succeeded, was skipped or
            // threw.
            string tempFile = Path.GetTempFileName();
            try
            {
                using (WebClient client = new WebClient())
                    client.DownloadFile(url, tempFile);
                var newBase = new GeoDatabase(tempFile);
                bool exists = false;
                foreach (GeoDatabase oldBase in bases.AllBases)
                {
                    if (newBase.Checksum == oldBase.Checksum)
                    {
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    if (!Directory.Exists(DatabasePath))
                        Directory.CreateDirectory(DatabasePath);
                    // ToFileTime is a count of 100-nanosecond ticks, so a later run normally names
                    // its copy with a larger number than earlier runs.
                    string path = Path.Combine(DatabasePath, DateTime.Now.ToFileTime().ToString());
                    File.Copy(tempFile, path, true);
                    _log.WriteEntry("Attaching new database dated " + newBase.Date.ToShortDateString(), EventLogEntryType.Information);
                    // The database is attached from its permanent copy, not the temporary file,
                    // because the temporary file is deleted at the end of Run.
                    bases.ActiveDatabase = bases.AttachDatabase(path);
                }
                else
                {
                    _log.WriteEntry("No new updates", EventLogEntryType.Information);
                }
            }
            catch (Exception e)
            {
                _log.WriteEntry(e.Message, EventLogEntryType.Error);
            }
            File.Delete(tempFile);
        }

        [STAThread]
        private static void Main(string[] args)
        {
            if (!EventLog.SourceExists(EventSourceName))
            {
                EventLog.CreateEventSource(EventSourceName, "Application");
            }
            using (_log = new EventLog())
            {
                _log.Source = EventSourceName;
                try
                {
                    _log.WriteEntry("Autoupdate Started", EventLogEntryType.Information);
                    new AutoUpdateApp().Run();
                    _log.WriteEntry("Autoupdate Finished", EventLogEntryType.Information);
                }
                catch (Exception e)
                {
					_log.WriteEntry(e.Message, EventLogEntryType.Error);
                }
            }
        }
    }
}
