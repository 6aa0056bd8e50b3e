using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evdania.Tests
{
  /// <summary>
  /// Answers the dialogs that a test's action opens, as a user would.
  /// </summary>
  static class Dialoge
  {
    /// <summary>
    /// Runs the action while a timer answers what it opens: a message box with the button whose
    /// text starts with antwort, else OK (its text is returned, in order), any other modal dialog through
    /// behandeln.
    /// </summary>
    public static List<string> Bedienen(Action aktion, string antwort = "OK", Action<Form> behandeln = null)
    {
      List<string> texte = new List<string>();
      HashSet<Form> erledigt = new HashSet<Form>();
      Timer timer = new Timer();
      timer.Interval = 100;
      timer.Tick += (s, e) =>
      {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
        {
          if (erledigt.Contains(f) || !f.Visible || !f.Modal)
            continue;
          if (f.GetType().Name == "MessageBoxForm")
          {
            // Mono places a message box's buttons when it first draws it. A box without the
            // answer's button is confirmed with OK.
            List<Button> knoepfe = Alle(f).OfType<Button>().ToList();
            Button knopf = knoepfe.FirstOrDefault(b => b.Text.Replace("&", "").StartsWith(antwort)) ?? knoepfe.FirstOrDefault(b => b.Text == "OK");
            if (knopf == null)
              continue;
            erledigt.Add(f);
            // Mono's message box draws its text itself and keeps it in a field.
            FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            texte.Add((string)fi.GetValue(f));
            knopf.PerformClick();
          }
          else if (behandeln != null)
          {
            erledigt.Add(f);
            behandeln(f);
          }
        }
      };
      timer.Start();
      try
      {
        aktion();
      }
      finally
      {
        timer.Stop();
        timer.Dispose();
      }
      return texte;
    }

    public static IEnumerable<Control> Alle(Control c)
    {
      foreach (Control kind in c.Controls)
      {
        yield return kind;
        foreach (Control enkel in Alle(kind))
          yield return enkel;
      }
    }

    /// <summary>
    /// Enters the path in Mono's file dialog and confirms it.
    /// </summary>
    public static void DateiWaehlen(Form dialog, string pfad)
    {
      Alle(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = pfad;
      Alle(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
    }

    /// <summary>
    /// Runs a program of the test's folder with Mono and returns its exit code. Where it shows a
    /// message box first, Return is sent to it through the display (xdotool).
    /// </summary>
    public static int Ausfuehren(string exe, string argumente, bool meldung = false)
    {
      string pfad = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
      using (Process p = Process.Start(new ProcessStartInfo("mono", "\"" + pfad + "\" " + argumente) { UseShellExecute = false }))
      {
        for (int i = 0; i < 60 && !p.WaitForExit(1000); i++)
        {
          if (meldung && i >= 2)
            Process.Start(new ProcessStartInfo("xdotool", "key Return") { UseShellExecute = false }).WaitForExit();
        }
        return p.ExitCode;
      }
    }
  }
}
