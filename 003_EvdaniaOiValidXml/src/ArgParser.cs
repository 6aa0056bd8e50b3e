/*
 * Turns command-line arguments into named key/value pairs plus a list of plain arguments. The main
 * constructor works in two passes: first it expands "@file" arguments into the file's lines,
 * strips the leading delimiter from switch-style arguments and collects them, sending everything
 * else to SimpleArgs; then it cuts each switch at its first value delimiter and stores key and
 * value in a VVPairs collection. Callers query the pairs through Exists and the two indexers, and
 * Dispose releases the collection.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Evdania.OiValidXml
{
    /// <summary>
    /// Parsing the commandline like /key:value
    /// </summary>
    public class ArgParser : IDisposable
    {
        #region data
        /// <summary>
        /// An argument starting with this prefix names a file whose lines are read as further
        /// arguments.
        /// </summary>
        const string FILE_SPECIFIER = "@";
        VVPairs _pairs = new VVPairs();
		#endregion
        
        #region constructor
        public ArgParser(string[] args, string strArgDelimiter, char valueDelimiter)
            : this(args, strArgDelimiter, valueDelimiter.ToString())
        {
        }

        public ArgParser(string[] args, char chrArgDelimiter, char valueDelimiter)
            : this(args, chrArgDelimiter.ToString(), valueDelimiter.ToString())
        {
        }

        /// <summary>
        /// Pairs each argument, minus its first character, with the next argument as its value
        /// unless that one begins with '-', in which case the value stays empty; a consumed value
        /// advances i past it. Example: "-in a.txt -v" gives in=a.txt and v="".
        /// </summary>
        public ArgParser(string[] args, ArgumentMode mode)
        {
            if (args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    
                    string k = string.Empty;
                    string v = string.Empty;
                    
                    k = args[i].Substring(1);
                    
                    if ((i + 1) < args.Length)
                    {
                        if (args[i + 1].IndexOf('-') != 0)
                        {
                            v = args[i + 1];
                            i++;
                        }
                    }

                    _pairs.Add(k, v);
                }
            }
        }

        public ArgParser(string[] args) // uses / or - as delimiter and : as separator
            : this(args, "/-", ":")
        {
        }

        /// <summary>
        /// Every character of the two strings acts as a delimiter on its own, so "/-" accepts both
        /// "/schema" and "-schema".
        /// </summary>
        public ArgParser(string[] args, string strArgDelimiter, string strValueDelimiter)
        {
            char[] argDelimiter = strArgDelimiter.ToCharArray();
            char[] valueDelimiter = strValueDelimiter.ToCharArray();

            if (args.Length > 0)
            {
                List<string> parameters = new List<string>();

                foreach (string arg in args)
                {
                    // A file that does not exist is skipped without error, so its arguments are
                    // simply absent.
                    if (arg.IndexOf(FILE_SPECIFIER) == 0)
                    {
                        string fileName = arg.Substring(1);

                        if (File.Exists(fileName))
                        {
                            ParseFile(fileName, argDelimiter, parameters);
                        }
                    }
                    else
                    {
                        // Switch arguments are stored without their first character for the split
                        // below; anything else is kept as a plain argument.
                        if (arg.Trim().IndexOfAny(argDelimiter) == 0)
                        {
                            parameters.Add(arg.Substring(1));
                        }
                        else
                        {
                            _simpleArgs.Add(arg);
                        }
                    }
                }

                foreach (string parameter in parameters)
                {
                    if (parameter.Length > 0)
                    {
                        // Splits at the first value delimiter: "schema:a.xsd" gives key "schema"
                        // and value "a.xsd"; "a:b:c" gives key "a" and value "b:c".
                        int i = parameter.IndexOfAny(valueDelimiter);

                        string key = string.Empty;
                        string val = string.Empty;

                        // A parameter with no delimiter, or one starting with it, becomes a key
                        // with an empty value, e.g. "help" or ":x".
                        if (i > 0)
                        {
                            key = parameter.Substring(0, i);

                            // Guards "k:" with nothing after the delimiter, which leaves the value
                            // empty.
                            if ((i + 1) < parameter.Length)
                            {
                                val = parameter.Substring(i + 1);
                            }
                        }
                        else
                        {
                            key = parameter;
                        }

                        // Repeated keys overwrite: "/xml:a /xml:b" leaves xml=b.
                        _pairs.Add(key, val);
                    }
                }
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Test to see if variable is in
        /// commandline args, same as true/false 
        /// </summary>
        /// <param name="variable"></param>
        /// <returns></returns>
        public bool Exists(string variable)
        {
            // Linear scan with ordinal, case-sensitive comparison, so "Schema" does not match
            // "schema".
            foreach (VVPair pair in _pairs)
            {
                if (pair.Variable == variable)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads the whole file and sorts each line the same way as a command-line argument,
        /// appending switches to the caller's list.
        /// </summary>
        private void ParseFile(string fileName, char[] argDelimiter, 
            List<string> parameters)
        {
            StreamReader sr = new StreamReader(fileName);

            string config = sr.ReadToEnd();
            // The Trim below also drops the '\r' left by CRLF line endings.
            string[] lines = config.Split(new char[] { '\n' });
            sr.Close();

            foreach (string line in lines)
            {
                string argument = line.Trim();
                
                if (argument.IndexOfAny(argDelimiter) == 0)
                {
                    parameters.Add(argument.Substring(1));
                }
                else
                {
                    // Blank lines land here as empty strings.
                    _simpleArgs.Add(argument);
                }
            }
        }
        #endregion

        #region property
        /// <summary>
        /// Indexer for class
        /// </summary>
        public VVPair this[string variable]
        {
            get
            {
                // An unknown name yields a new VVPair from VVPairs rather than null.
                return _pairs[variable];
            }
        }

        public VVPair this[int index]
        {
            get
            {
                return _pairs[index];
            }
        }


        /// <summary>
        /// Initialized at its declaration, so it exists before any constructor body or ParseFile
        /// adds to it.
        /// </summary>
        private List<string> _simpleArgs = new List<string>();
        public List<string> SimpleArgs
        {
            get
            {
                return _simpleArgs;
            }
        }
        #endregion

        #region IDispozable Member

        public void Dispose()
        {
            // The field is nulled, so Exists and the indexers throw NullReferenceException after
            // disposal.
            _pairs.Dispose();
            _pairs = null;
        }

        #endregion

        #region enumerations
        public enum ArgumentMode
        {
            Front
        }
        #endregion
    }
}
