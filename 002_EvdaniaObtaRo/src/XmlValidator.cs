using System;
using System.Xml;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Evdania.ObtaRo.Properties;

namespace Evdania.ObtaRo
{
	/// <summary>
	/// Validiert XML-Dateien
	/// </summary>
	public class XmlValidator
	{
		#region Fields
		/// <summary>
		/// Liste der aufgetretenen Fehler
		/// </summary>
		private List<XMLError> m_lstErrors;

		/// <summary>
		/// Pfad zum Schema
		/// </summary>
		private string m_strSchema;

		/// <summary>
		/// Pfad der zu validierenden Datei
		/// </summary>
		private string m_strDatei;

		/// <summary>
		/// Daten der xml-Datei
		/// </summary>
		XmlReader m_reader;

		/// <summary>
		/// Stack zum Verfolgen der Zugriffgspfade in der xml-Datei
		/// </summary>
		private Stack<string> m_PathStack;
		#endregion

		#region Properties
		/// <summary>
		/// Ruft den Pfad der Datei ab oder legt diesen fest welche validiert werden soll.
		/// </summary>
		public string Datei
		{
			get
			{
				return m_strDatei;
			}
			set
			{
				m_strDatei = value;
			}
		}

		/// <summary>
		/// Ruft den Pfad des Schemas ab oder legt diesen fest welches verwendet werden soll.
		/// </summary>
		public string Schema
		{
			get
			{
				return m_strSchema;
			}
			set
			{
				m_strSchema = value;
			}
		}

		/// <summary>
		/// Anzahl der aufgetretenen Fehler
		/// </summary>
		public long ErrorCount
		{
			get
			{
				// The list count is an int, widened here to long.
				return m_lstErrors.Count;
			}
		}

		/// <summary>
		/// Liste der aufgetretenen Fehler
		/// </summary>
		public List<XMLError> XmlErrors
		{
			get
			{
				// Returns the live list, which the next Validate call clears in place.
				return m_lstErrors;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Ruft den c'tor ensprechend auf.
		/// </summary>
		public XmlValidator()
		{
			Init();
		}

		/// <summary>
		/// Objekt wird mit dem übergebenen Schema und Xml-Datei initialisiert.
		/// </summary>
		/// <param name="strSchema">zu verwendendes Schema</param>
		/// <param name="strDatei">zu validierende Datei</param>
		public XmlValidator(string strSchema, string strDatei)
		{
			m_strSchema = strSchema;
			m_strDatei = strDatei;

			// Checks both files before Init runs. A missing file throws FileNotFoundException, so
			// no object is created.
			TestFiles();
			Init();
		}

		/// <summary>
		/// Initialisiert interne Objekte
		/// </summary>
		private void Init()
		{
			m_lstErrors = new List<XMLError>();
			m_PathStack = new Stack<string>();
		}

		/// <summary>
		/// Prüft ob in den gesetzten Dateien existieren und schmeißt ggf. eine Exception.
		/// </summary>
		private void TestFiles()
		{
			if(false == File.Exists(m_strSchema))
			{
				throw new FileNotFoundException();
			}
			if(false == File.Exists(m_strDatei))
			{
				throw new FileNotFoundException();
			}
		}

		/// <summary>
		/// Validiert die XML-Datei.
		/// </summary>
		/// <returns>true, wenn keine Fehler</returns>
		public bool Validate()
		{
			// Blank or whitespace-only paths are rejected before the existence check.
			if(m_strDatei.Trim().Length == 0 || m_strSchema.Trim().Length == 0)
			{
				throw new Exception(Resource.DateiNichtGesetzt);
			}
			TestFiles();

			// Errors and element path from an earlier run are dropped, so both reflect only this file.
			m_lstErrors.Clear();
			m_PathStack.Clear();

			XmlReaderSettings settings = new XmlReaderSettings();
			settings.ValidationType = ValidationType.Schema;
			settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema;
			settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessIdentityConstraints;
			// Without this flag, warnings would not reach the handler.
			settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
			// With a handler attached, schema violations are collected instead of thrown.
			// Malformed XML still throws from Read.
			settings.ValidationEventHandler += new ValidationEventHandler(ValidationEventHandler);
			// A null namespace makes the schema's own target namespace apply.
			settings.Schemas.Add(null, m_strSchema);

			m_reader = XmlReader.Create(m_strDatei, settings);
			try
			{
				// Validation events fire inside Read, before the node just read is pushed. The
				// recorded path is therefore the stack as it stood before that node.
				while (m_reader.Read())
				{
					UpdateStack(m_reader.NodeType, m_reader.Name);
					// An empty element such as <a/> yields no EndElement, so it is popped here to keep
					// the stack balanced.
					if (m_reader.NodeType == XmlNodeType.Element && m_reader.IsEmptyElement)
					{
						UpdateStack(XmlNodeType.EndElement, m_reader.Name);
					}
				}
			}
			finally
			{
				// Also when malformed XML makes Read throw, so the file is not left open.
				m_reader.Close();
				m_reader = null;
			}
			return m_lstErrors.Count == 0;
		}

		private void UpdateStack(XmlNodeType xnt, string strName) 
		{ 
			try
			{
				if(xnt == XmlNodeType.Element)
				{
					m_PathStack.Push(strName);
				}
				else if (xnt == XmlNodeType.EndElement)
				{
					// Pop on an empty stack throws, and that is ignored here.
					m_PathStack.Pop();
				}
			}
			catch(Exception)
			{}
		}

		private string GetPathFromStack()
		{
			StringBuilder sbPath = new StringBuilder();
			
			sbPath.Append("/");
			// ToArray lists the top first, so the loop walks backwards to put the root first. A
			// stack of root, order, item gives "/root/order/item/". An empty stack gives "/".
			string[] strPathItemsArray = m_PathStack.ToArray();

			for (int i = strPathItemsArray.Length - 1; i > -1; i-- )
			{
				sbPath.Append(strPathItemsArray[i] + "/");
			}
			return sbPath.ToString();
		}
      
		/// <summary>
		/// Prefills the schema field. On OK, both paths are replaced before validating. Validate
		/// can throw, for instance when a file no longer exists.
		/// </summary>
		public void ShowGUI()
		{
			using (FormXmlValidator xmlValidator = new FormXmlValidator())
			{
				xmlValidator.SchemaDatei = m_strSchema;

				if (xmlValidator.ShowDialog() == DialogResult.OK)
				{
					m_strSchema = xmlValidator.SchemaDatei;
					m_strDatei = xmlValidator.XmlDatei;
					if (this.Validate() == true)
					{
						MessageBox.Show(Resource.KeineFehlerGefunden);
					}
					else
					{
						ShowErrorDialog();
					}
				}
			}
		}

		public void ShowGUI(Form Parent)
		{
			using (FormXmlValidator xmlValidator = new FormXmlValidator())
			{
				xmlValidator.SchemaDatei = m_strSchema;

				if (xmlValidator.ShowDialog(Parent) == DialogResult.OK)
				{
					m_strSchema = xmlValidator.SchemaDatei;
					m_strDatei = xmlValidator.XmlDatei;
					if (this.Validate() == true)
					{
						MessageBox.Show(Resource.KeineFehlerGefunden);
					}
					else
					{
						ShowErrorDialog(Parent);
					}
				}
			}
		}

		public void ShowErrorDialog(Form Parent)
		{
			using (FrmValidationErrors frmError = new FrmValidationErrors(m_lstErrors))
			{
				frmError.ShowDialog(Parent);
			}
		}

		public void ShowErrorDialog()
		{
			using (FrmValidationErrors frmError = new FrmValidationErrors(m_lstErrors))
			{
				frmError.ShowDialog();
			}
		}

		/// <summary>
		/// Wird aufgerufen wenn Validierungsfehler auftreten.
		/// </summary>
		/// <param name="sender">Referenz auf den auslösenden Reader</param>
		/// <param name="args">Aufgetretener Fehler (Fehlermeldung, Fehlercode, Typ des Fehlers...)</param>
		private void ValidationEventHandler(object sender, ValidationEventArgs args)
		{
			// Row is the line number carried by the schema exception. The path is the element
			// stack at the moment of the event.
			m_lstErrors.Add(new XMLError(args.Exception.LineNumber, args.Message, args.Severity, this.GetPathFromStack())); 
		}
		#endregion
	}
}
