/*
 * Keeps track of which license file the program uses and what state it is in, working in a
 * per-program folder under the common application data directory. Refresh rebuilds that folder
 * from ProgrammBezeichnung and ProgrammVersion. It then reads two marker files to choose a status:
 * "liclocation" names a license file elsewhere, such as on a share, and "lizenzanforderung" marks
 * a pending request. The other methods create or delete these markers and copy license files
 * around. They keep a ".demo" copy of the local license as the delivery state and write an ".old"
 * backup before overwriting. They share m_Lizenzpfad and m_Lizenzdatei, so Refresh or the property
 * setters must run first; most failures come back as a message string, empty on success.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using FenbeFen.Properties;

namespace FenbeFen
{
    public class CheckStatus
    {
        /// <summary>
        /// Refresh assigns every value except SystemdatumManipuliert and NurZuruecksetzen, and this
        /// class never sets those two.
        /// </summary>
        public enum EStatus
        {
            LizenzFehlerhaft,
            LicLocationFehlerhaft,
            DemoLizenz,
            NetzLizenzAngefordert,
            EinzelLizenzAngefordert,
            NetzLizenzvorhanden,
            EinzelLizenzVorhanden,
            SystemdatumManipuliert,
            NurZuruecksetzen
        }

        /// <summary>
        /// Folder ending in a backslash, because marker and license file names are appended to it
        /// without a separator.
        /// </summary>
        private string m_Lizenzpfad;
        private EStatus m_Status;
        private string m_ErrorMessage;
        /// <summary>
        /// Full path of the license in use: either the path read from liclocation or the local file
        /// m_Lizenzpfad + NameLizenzdatei.
        /// </summary>
        private string m_Lizenzdatei;
        private string m_NameLizenzdatei;
        private string m_ProgrammBezeichnung;
        private string m_ProgrammVersion;

        /// <summary>
        /// Info level that asks WNetGetUniversalName for a UNIVERSAL_NAME_INFO result.
        /// </summary>
        private const int UNIVERSAL_NAME_INFO_LEVEL = 1;
        private const int REMOTE_NAME_INFO_LEVEL = 2;
        /// <summary>
        /// Win32 code the first sizing call in GetUniversalName must return, because it passes a
        /// buffer size of zero.
        /// </summary>
        private const int ERROR_MORE_DATA = 234;
        private const int NOERROR = 0;

        /// <summary>
        /// Win32 networking call that turns a path on a mapped drive into its UNC form and returns
        /// a Win32 error code; lpBufferSize is both read and written.
        /// </summary>
        [DllImport("mpr.dll")]
        [return: MarshalAs(UnmanagedType.U4)]
        private static extern int WNetGetUniversalName(
          string lpLocalPath,
          [MarshalAs(UnmanagedType.U4)] int dwInfoLevel,
          IntPtr lpBuffer,
          [MarshalAs(UnmanagedType.U4)] ref int lpBufferSize);

        #region Public methods ---------------------------------------------------------------

        public CheckStatus()
        {
        }

        public string Lizenzpfad { get { return m_Lizenzpfad; } set { m_Lizenzpfad = value; } }
        public CheckStatus.EStatus Status { get { return m_Status; } set { m_Status = value; } }
        public string ErrorMessage { get { return m_ErrorMessage; } set { m_ErrorMessage = value; } }
        public string Lizenzdatei { get { return m_Lizenzdatei; } set { m_Lizenzdatei = value; } }
        public string NameLizenzdatei { get { return m_NameLizenzdatei; } set { m_NameLizenzdatei = value; } }
        public string ProgrammBezeichnung { get { return m_ProgrammBezeichnung; } set { m_ProgrammBezeichnung = value; } }
        public string ProgrammVersion { get { return m_ProgrammVersion; } set { m_ProgrammVersion = value; } }

        /// <summary>
        /// Erstelle die Datei 'liclocation' und weise diese der Lizenz zu
        /// </summary>
        public string WriteLicLocation(string lizenzdatei, bool anforderung)
        {
            // Writes lizenzdatei as the single line of liclocation, which makes Refresh treat it
            // as a network license. With anforderung set, only the in-memory status changes; no
            // lizenzanforderung file is written.
            string fileLicLocation = m_Lizenzpfad + "liclocation";
            m_Lizenzdatei = lizenzdatei;
            using (StreamWriter sw = new StreamWriter(fileLicLocation))
            {
                sw.WriteLine(lizenzdatei);
                if (anforderung)
                {
                    m_Status = EStatus.NetzLizenzAngefordert;
                }
            }

            // A .demo copy is made only if none exists yet, so it keeps the local license as it
            // was on the first call and is never overwritten here.
            string fileName = m_Lizenzpfad + NameLizenzdatei;
            string demofile = fileName + ".demo";
            if (File.Exists(fileName) && !File.Exists(demofile))
            {
                File.Copy(fileName, demofile);
            }

            // With neither a local license nor a demo copy, the liclocation just written is
            // removed again; the message from DeleteLicLocation is replaced by this one.
            if (!File.Exists(demofile))
            {
                DeleteLicLocation();
                return string.Format(Resources.DemolizenzVerschwunden, demofile);
            }

            // A target that does not exist yet, for example a new file on a share, starts out as a
            // copy of the demo license.
            if (!File.Exists(lizenzdatei))
            {
                File.Copy(demofile, lizenzdatei);
            }

            if (File.Exists(fileName))
            {
                // Overwrites any earlier .old backup.
                File.Copy(fileName, fileName + ".old", true);
            }

            return string.Empty;
        }

        /// <summary>
        /// Lösche die Datei 'liclocation' und weise dem nicht vorhandenen Liznezwort die Auswerte-Lizenz zu
        /// </summary>
        public string DeleteLicLocation()
        {
            // After the marker is gone the local license becomes current again, and it is restored
            // from the demo copy if it is missing.
            string fileName = m_Lizenzpfad + "liclocation";
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            m_Lizenzdatei = m_Lizenzpfad + NameLizenzdatei;
            if (!File.Exists(m_Lizenzdatei))
            {
                // The demo path uses Program.State's folder rather than m_Lizenzpfad; the two are
                // the same when this instance is Program.State.
                string demoFile = Program.State.Lizenzpfad + NameLizenzdatei + ".demo";
                if (!File.Exists(demoFile))
                {
                    return string.Format(Resources.DemolizenzVerschwunden, demoFile);
                }

                File.Copy(demoFile, m_Lizenzdatei);
            }

            return string.Empty;
        }

        /// <summary>
        /// Setze die Lizenz (Netzwerklizenz) in den Zustand des Auslieferzustandes zurück
        /// </summary>
        public string ResetLizenzdatei()
        {
            string demofile = Program.State.Lizenzpfad + NameLizenzdatei + ".demo";
            if (!File.Exists(demofile))
            {
                return string.Format(Resources.DemolizenzVerschwunden, demofile);
            }

            // Overwrites whatever m_Lizenzdatei points at, which can be the network file named in
            // liclocation.
            File.Copy(demofile, m_Lizenzdatei, true);
            return string.Empty;
        }

        public void WriteAnforderung()
        {
            // An empty file whose mere presence makes Refresh report a requested license;
            // CreateText replaces any existing file.
            string fileAnforderung = m_Lizenzpfad + "lizenzanforderung";
            using (File.CreateText(fileAnforderung))
            {
                // write nothing
            };
        }

        public void ClearAnforderung()
        {
            string fileAnforderung = m_Lizenzpfad + "lizenzanforderung";
            if (File.Exists(fileAnforderung))
            {
                File.Delete(fileAnforderung);
            }
        }

        public string LizenzdateiVerwenden(string lizenzdatei)
        {
            // The current license is backed up as .old, then replaced by the given file and
            // checked. If the code is invalid, the new file stays in place and the message is
            // returned.
            if (File.Exists(m_Lizenzdatei))
            {
                File.Copy(m_Lizenzdatei, m_Lizenzdatei + ".old", true);
            }

            File.Copy(lizenzdatei, m_Lizenzdatei, true);

            Lizenz lz = new Lizenz();
            LizenzStatus lzStatus = lz.CheckLizenzstatus(m_Lizenzdatei);
            if (!lzStatus.CodeOk)
            {
                return string.Format(Resources.CodeUngueltig, m_Lizenzdatei);
            }

            return string.Empty;
        }

        public string ReadNetzwerkDirectory()
        {
            // Returns the folder part of the path stored in liclocation, for example
            // "\\srv\share\lic.dat" gives "\\srv\share". It returns "" when the file is missing or
            // its first line is empty.
            string fileLicLocation = m_Lizenzpfad + "liclocation";
            string verzeichnis = "";
            if (File.Exists(fileLicLocation))
            {
                using (StreamReader sr = new StreamReader(fileLicLocation))
                {
                    string dateiname = sr.ReadLine();
                    if (dateiname == null || dateiname.Length == 0)
                    {
                        return verzeichnis;
                    }
                    // The folder keeps the form in which it was written (a UNC path stays one).
                    verzeichnis = dateiname.Substring(0, dateiname.LastIndexOfAny(new char[] { '\\', '/' }));
                }
            }

            return verzeichnis;
        }

        public bool ExistLicLocation()
        {
            string fileLicLocation = m_Lizenzpfad + "liclocation";
            return File.Exists(fileLicLocation);
        }

        public void Refresh()
        {
            // liclocation prüfen
            Lizenz lz = new Lizenz();
            // Status is chosen in this order: empty liclocation, pending request, missing or bad
            // license, demo, present. Example: liclocation names an existing file, there is no
            // request file, the code is valid and it is not a demo, which gives
            // NetzLizenzvorhanden.
            bool bUseLicLocation = false;
            m_ErrorMessage = "";
            // Example: ProgramData\Evdania\<ProgrammBezeichnung>\<ProgrammVersion>\. Both
            // properties must be set before Refresh, and the trailing backslash is needed because
            // file names are appended directly.
            m_Lizenzpfad = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Evdania\" + ProgrammBezeichnung + @"\" + ProgrammVersion + @"\";

            string fileLicLocation = m_Lizenzpfad + "liclocation";
            if (File.Exists(fileLicLocation))
            {
                bUseLicLocation = true;
                m_Lizenzdatei = "";

                using (StreamReader sr = new StreamReader(fileLicLocation))
                {
                    m_Lizenzdatei = sr.ReadLine();
                    // A missing first line (null) or an empty one stops here, before the request
                    // and the license file are looked at.
                    if (m_Lizenzdatei == null || m_Lizenzdatei.Length == 0)
                    {
                        m_Status = EStatus.LicLocationFehlerhaft;
                        return;
                    }
                }
            }
            else
            {
                m_Lizenzdatei = m_Lizenzpfad + NameLizenzdatei;
            }

            // lizenzanforderung prüfen
            string fileLizenzanforderung = m_Lizenzpfad + "lizenzanforderung";
            // A pending request wins and returns before the license file is even checked for
            // existence.
            if (File.Exists(fileLizenzanforderung))
            {
                if (bUseLicLocation)
                {
                    m_Status = EStatus.NetzLizenzAngefordert;
                }
                else
                {
                    m_Status = EStatus.EinzelLizenzAngefordert;
                }
                return;
            }

            // lizenzdatei prüfen
            if (File.Exists(m_Lizenzdatei))
            {
                // Provisional value that the checksum and demo checks below may replace.
                if (bUseLicLocation)
                {
                    m_Status = EStatus.NetzLizenzvorhanden;
                }
                else
                {
                    m_Status = EStatus.EinzelLizenzVorhanden;
                }

                // Checksumme prüfen
                LizenzStatus lzStatus = lz.CheckLizenzstatus(m_Lizenzdatei);
                if (!lzStatus.CodeOk)
                {
                    m_Status = EStatus.LizenzFehlerhaft;
                    return;
                }

                // Demoversion prüfen
                if (lzStatus.Demo)
                {
                    m_Status = EStatus.DemoLizenz;
                    return;
                }
            }
            else
            {
                // A missing file gives LizenzFehlerhaft in both the local and the liclocation
                // case.
                m_Status = EStatus.LizenzFehlerhaft;
            }
        }

        #endregion ---------------------------------------------------------------------------

        #region Private methods ---------------------------------------------------------------
       
        /// <summary>
        /// Returns the UNC form of a path. A path that already looks like \\server\… and exists is
        /// returned unchanged without the API call. Any other path goes to WNetGetUniversalName,
        /// and every error code is thrown as a Win32Exception, for example on a plain local drive.
        /// </summary>
        internal static string GetUniversalName(string localPath, bool isDirectory)
        {
            string networkPath = null;

            // Universal name Format: \\servername\share\path\file

            IntPtr lpBuffer = IntPtr.Zero;
            // Matches two backslashes, at least one character and another backslash at the start.
            Regex r = new Regex(@"^\\\\.+\\");
            if (r.IsMatch(localPath))
            {
                // A UNC-looking path that does not exist falls through to the API call.
                if ((isDirectory && Directory.Exists(localPath)) || (!isDirectory && File.Exists(localPath)))
                {
                    return localPath;
                }
            }

            try
            {
                int bufferSize = 0;

                // Obtain the buffer size
                int nRet = WNetGetUniversalName(localPath, UNIVERSAL_NAME_INFO_LEVEL, new IntPtr(IntPtr.Size), ref bufferSize);

                if (nRet != ERROR_MORE_DATA)
                {
                    throw new Win32Exception(nRet);
                }

                // Allocate the buffer
                lpBuffer = Marshal.AllocCoTaskMem(bufferSize);

                // Obtain the remote name
                nRet = WNetGetUniversalName(localPath, UNIVERSAL_NAME_INFO_LEVEL, lpBuffer, ref bufferSize);
                if (nRet != NOERROR)
                {
                    throw new Win32Exception(nRet);
                }

                // Load the string from the allocated buffer
                networkPath = Marshal.PtrToStringAnsi(new IntPtr(lpBuffer.ToInt64() + IntPtr.Size));
            }
            finally
            {
                // Free the buffer
                Marshal.FreeCoTaskMem(lpBuffer);
            }

            return networkPath;
        }

        #endregion ---------------------------------------------------------------------------

    }
}
