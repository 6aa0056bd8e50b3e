/*
 * Holds one name and value pair. The name is fixed at construction, while the value can be
 * replaced. Dispose only drops both references.
 */
using System;

namespace Evdania.OiValidXml
{
    /// <summary>
    /// Name and value of one command-line parameter.
    /// </summary>
    public class VVPair : IDisposable
    {
        #region data
        /// <summary>
        /// Both start empty, so a pair built with the parameterless constructor returns empty
        /// strings, not null, until it is disposed.
        /// </summary>
        string _variable = string.Empty;
        string _value = string.Empty;
        #endregion

        #region constructor
        public VVPair()
        {
        }

        public VVPair(string variable, string value)
        {
            _variable = variable;
            _value = value;
        }
        #endregion

        #region property
        public string Variable
        {
            get
            {
                return _variable;
            }
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        #endregion

        #region IDisposable Member

        /// <summary>
        /// After Dispose both properties return null; nothing else is released.
        /// </summary>
        public void Dispose()
        {
            _variable = null;
            _value = null;
        }

        #endregion
    }
}
