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
		static void Main()
		{
			Application.EnableVisualStyles();
			new XmlValidator().ShowGUI();
		}
	}
}
