using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evdania.Tests
{
  /// <summary>
  /// Closes the message boxes that a test's action opens and records their texts.
  /// </summary>
  static class Meldungen
  {
    /// <summary>
    /// Runs the action; every message box it opens is answered with the button whose text
    /// starts with antwort and its text is returned in order.
    /// </summary>
    public static List<string> Beantworten(Action aktion, string antwort = "OK")
    {
      List<string> texte = new List<string>();
      Timer timer = new Timer();
      timer.Interval = 100;
      timer.Tick += (s, e) =>
      {
        foreach (Form f in Application.OpenForms)
        {
          if (f.GetType().Name == "MessageBoxForm")
          {
            texte.Add(TextIn(f));
            foreach (Control c in f.Controls)
            {
              if (c is Button && c.Text.StartsWith(antwort))
              {
                ((Button)c).PerformClick();
                return;
              }
            }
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

    static string TextIn(Form f)
    {
      // Mono's message box draws its text itself and keeps it in a field.
      System.Reflection.FieldInfo fi = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
      return fi != null ? (string)fi.GetValue(f) : f.Text;
    }
  }
}
