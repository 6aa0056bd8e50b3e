using System;
using System.Windows.Forms;

namespace Evdania.ObtaRo.Beispiel
{
	/// <summary>
	/// Beispielprogramm: Schema und XML-Datei auswählen, validieren und das Ergebnis anzeigen.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			XmlValidator validator = new XmlValidator();
			// Ein optionales Argument belegt das Schemafeld vor.
			if (args.Length > 0)
			{
				validator.Schema = args[0];
			}
			validator.ShowGUI();
		}
	}
}
