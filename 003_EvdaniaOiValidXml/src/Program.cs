/*
 * Validates an XML file against a schema, both named on the command line as /schema: and /xml:,
 * and reports the outcome through the process exit code. A help request, a missing switch or a
 * missing file shows a message and exits with -1. If validation fails, FormQuest asks whether to
 * go on; only a No answer exits with 100, and every other outcome exits with 0.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Evdania.ObtaRo;

namespace Evdania.OiValidXml
{
    public enum ERetVals { unexpected = -1, noerror = 0, errorsoccured = 100 };

    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Beispielaufruf:
            // OiValidXml.exe /schema:..\..\RessourceComponent.xsd /xml:..\..\Structure.xml 
            
            ArgParser argParser = new ArgParser(args, "/-", ':');

            // Keys are compared case-sensitively, so "/?", "-?", "/help" and "-help" are
            // recognized.
            if (argParser.Exists("?") || argParser.Exists("help"))
            {
                MessageBox.Show("Syntax : " + Path.GetFileName(Application.ExecutablePath)
                    + " /schema:<schemadatei> /xml:<xmldatei>");

                // Environment.Exit ends the process here, so the later checks never run in this
                // case.
                Environment.Exit((int)ERetVals.unexpected);
            }

            if (!argParser.Exists("schema"))
            {
                MessageBox.Show("Syntax : " + Path.GetFileName(Application.ExecutablePath)
                    + " /schema:<schemadatei> /xml:<xmldatei>");

                Environment.Exit((int)ERetVals.unexpected);
            }

            if (!argParser.Exists("xml"))
            {
                MessageBox.Show("Syntax : " + Path.GetFileName(Application.ExecutablePath)
                    + " /schema:<schemadatei> /xml:<xmldatei>");

                Environment.Exit((int)ERetVals.unexpected);
            }

            // A switch given without a value, such as "/schema", yields an empty path, which the
            // File.Exists check below rejects.
            string strSchemaDatei = argParser["schema"].Value;
            string strXmlDatei = argParser["xml"].Value;
            
            if (!File.Exists(strSchemaDatei))
            {
                MessageBox.Show("Die Schemadatei '" + strSchemaDatei + 
                    "' existiert nicht!");

                Environment.Exit((int)ERetVals.unexpected);
            }

            if (!File.Exists(strXmlDatei))
            {
                MessageBox.Show("Die XML-Datei '" + strXmlDatei + 
                    "' existiert nicht!");

                Environment.Exit((int)ERetVals.unexpected);
            }

            XmlValidator xv = new XmlValidator(strSchemaDatei, strXmlDatei);

            bool succ = xv.Validate();

            if (!succ)
            {
                // SetCompatibleTextRenderingDefault must run before the first form is created,
                // hence its place ahead of FormQuest.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                FormQuest fq = new FormQuest(xv);
                // Run blocks until the dialog closes; any result other than No, including closing
                // the window without a button, falls through to exit code 0.
                Application.Run(fq);

                if (fq.DialogResult == DialogResult.No)
                {
                    Environment.Exit((int)ERetVals.errorsoccured);
                }
            }

            Environment.Exit((int)ERetVals.noerror);
        }
    }
}
