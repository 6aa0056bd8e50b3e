using System.Xml.Schema;
using Evdania.ObtaRo.Properties;

namespace Evdania.ObtaRo
{
	/// <summary>
	/// Enthält Infos zu einem Xml-Fehler
	/// </summary>
	public class XMLError
	{
		#region Fields
		/// <summary>
		/// Holds one validation result. The constructor stores values without checks, so null
		/// strings reach the list view, clipboard and CSV as they are.
		/// </summary>
		private string m_strXPath;
		private string m_strError;
		/// <summary>
		/// Stored as long, although the validator passes an int line number.
		/// </summary>
		private long m_lRow;
		private XmlSeverityType m_severity;
		#endregion
		#region Properties

		/// <summary>
		/// XPath bezeichnet das definierte Tag in der Xml-Datei
		/// </summary>
		public string XPath
		{
			get
			{
				return m_strXPath;
			}
			set
			{
				m_strXPath = value;
			}
		}

		/// <summary>
		/// Kernaussage des Fehlers
		/// </summary>
		public string ErrorMsg
		{
			get
			{
				return m_strError;
			}
			set
			{
				m_strError = value;
			}
		}

		/// <summary>
		/// Zeilennummer im Xml-Dokument
		/// </summary>
		public long Row
		{
			get
			{
				return m_lRow;
			}
			set
			{
				m_lRow = value;
			}
		}

		/// <summary>
		/// (1) Warnung oder (0) Fehler
		/// </summary>
		public XmlSeverityType Severity
		{
			get
			{
				return m_severity;
			}
			set
			{
				m_severity = value;
			}
		}

		/// <summary>
		/// (1) Warnung oder (0) Fehler
		/// </summary>
		public string SeverityDescription
		{
			get
			{
				// Any severity other than Error is shown as a warning.
				if(m_severity != XmlSeverityType.Error)
				{
					return Resource.Warnung;
				}
				return Resource.Fehler;
			}
		}
		#endregion

		/// <summary>
		/// C'tor
		/// </summary>
		/// <param name="lRow">Zeilennummer im Xml-Dokument auf die sich der Fehler bezieht</param>
		/// <param name="strError">Kernaussage des Fehlers als Text</param>
		/// <param name="severity">Warnung oder Fehler</param>
		/// <param name="strXPath">XPath bezeichnet das definierte Tag in der Xml-Datei</param>
		public XMLError(long lRow, string strError, XmlSeverityType severity, string strXPath)
		{
			m_strXPath = strXPath;
			m_lRow = lRow;
			m_strError = strError;
			m_severity = severity;
		}
	}
}
