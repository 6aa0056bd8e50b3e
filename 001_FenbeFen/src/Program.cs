/*
 * Entry point of the license tool. It exits with 11 if the .exe.config file is missing. Otherwise
 * it creates the shared CheckStatus and Lizenz instances, keys Lizenz with the first argument or
 * "Invalid" when started without arguments, and runs the main form. The exit code is retCode,
 * which stays -1 unless a page sets it. Collected debug messages are appended to Logging.txt after
 * the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using FenbeFen.Properties;
using System.Threading;

namespace FenbeFen
{
  static class Program
  {
    internal static int retCode = -1;
    internal static CheckStatus State = null;
    internal static Lizenz Lizenz = null;
    internal static bool StandAlone = false;
    internal static List<string> DebugMeldungen = new List<string>();

    /// <summary>
    /// Der Haupteinstiegspunkt für die Anwendung.
    /// </summary>
    [STAThread]
    static int Main(string[] args)
    {
      // Registered before any form exists, so exceptions left unhandled in the Windows Forms
      // message loop are shown and written to Logging.txt.
      Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      FileInfo fileInfoConfig = new FileInfo(Application.ExecutablePath + ".config");
      if (!fileInfoConfig.Exists)
      {
        MessageBox.Show(string.Format(Resources.ConfigExistiertNicht, fileInfoConfig.FullName),
          Resources.UeberschriftMeldungen, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return 11;
      }

      try
      {
        State = new CheckStatus();
        Lizenz = new Lizenz();
        if (args.Length > 0)
        {
          Lizenz.SetKey(args[0]);
          DebugMeldungen.Add("Aufruf mit Argument: " + args[0]);
        }
        else
        {
          StandAlone = true;
          DebugMeldungen.Add("Aufruf ohne Argumente");
          Lizenz.SetKey("Invalid");
        }
      }
      catch (Exception ex)
      {
        // A failure here is only shown; the form is still started, and State or Lizenz may then be
        // null.
        MessageBox.Show(ex.Message, Resources.UeberschriftMeldungen);
      }

      Application.Run(new FrmMain());

      // Runs only after Application.Run returns, that is once the main form has closed.
      DebugMeldungSchreiben();

      return retCode;
    }

    /// <summary>
    /// Appends the time and the collected debug messages to Logging.txt, beside the errors that
    /// Application_ThreadException logs.
    /// </summary>
    private static void DebugMeldungSchreiben()
    {
      using (StreamWriter sw = new StreamWriter(Application.UserAppDataPath + @"\Logging.txt", true))
      {
        sw.WriteLine();
        sw.WriteLine(DateTime.Now.ToString());
        foreach (string meldung in DebugMeldungen)
        {
          sw.WriteLine(meldung);
        }
      }
    }    

    private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
    {
      MessageBox.Show(e.Exception.Message, Resources.UeberschriftMeldungen);

      // log the error
      using (StreamWriter sw = new StreamWriter(Application.UserAppDataPath + @"\Logging.txt", true))
      {
        sw.WriteLine();
        sw.WriteLine(DateTime.Now.ToString());
        sw.WriteLine(e.Exception.Message);
        sw.WriteLine(e.Exception.StackTrace);
      }
    }
  }
}
