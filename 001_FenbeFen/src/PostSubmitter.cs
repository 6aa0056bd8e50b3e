/*
 * Sends a set of form fields to one URL as an HTTP POST with a URL-encoded body, and returns
 * either the response text or an error message. Fields are collected with Add and sent only when
 * Post runs; the bool passed by reference tells the caller which of the two the returned string
 * is.
 */
using System;
using System.Web;
using System.Net;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace FenbeFen
{
    public class PostSubmitter
    {
        private string m_Url;
        /// <summary>
        /// Keyed by field name; adding the same name twice keeps only the last value.
        /// </summary>
        private Dictionary<string, string> m_Values = new Dictionary<string, string>();

        public void Add(string feld, string wert)
        {
            m_Values[feld] = wert;
        }

        public PostSubmitter(string url)
        {
            this.m_Url = url;
        }

        public string Post(ref bool ok)
        {
            StringBuilder sb = new StringBuilder();
            ok = false;

            // Keys are appended as given and only the values are URL-encoded; for example, the
            // value "a b" is sent as a+b, giving pairs like Name=a+b&Telefon=123.
            foreach (KeyValuePair<string, string> kvp in m_Values)
            {
                if (sb.Length != 0)
                    sb.Append("&");

                sb.Append(kvp.Key);
                sb.Append("=");
                sb.Append(HttpUtility.UrlEncode(kvp.Value));
            }

            string query = sb.ToString();

            HttpWebRequest req = WebRequest.Create(m_Url) as HttpWebRequest;
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            // ContentLength has to match the bytes written below; the encoded values are ASCII, so
            // with ASCII keys the character count equals the UTF-8 byte count.
            req.ContentLength = query.Length;
            req.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.0; WOW64; SLCC1; .NET CLR 2.0.50727; Media Center PC 5.0; .NET CLR 1.1.4322; InfoPath.2; .NET CLR 3.5.21022; .NET CLR 3.5.30729; .NET CLR 3.0.30618)";
            req.Referer = "http://www.lizenzserver.example/lizenzmail.htm";
            req.Accept = "*/*";
            req.KeepAlive = true;

            // A process-wide setting: this and every later request are sent without an Expect:
            // 100-continue header, so the body goes out without waiting for the server's go-ahead.
            ServicePointManager.Expect100Continue = false;

            try
            {
                using (Stream stm = req.GetRequestStream())
                {
                    UTF8Encoding utfenc = new UTF8Encoding();
                    byte[] b = utfenc.GetBytes(query);
                    stm.Write(b, 0, b.Length);
                    stm.Flush();
                    stm.Close();
                }
            }
            catch (Exception ex)
            {
                // A failure while sending the body returns the exception message, with ok still
                // false.
                return ex.Message;
            }

            string ergebnis = string.Empty;
            try
            {
                using (HttpWebResponse wr = req.GetResponse() as HttpWebResponse)
                {
                    using (StreamReader sr = new StreamReader(wr.GetResponseStream()))
                    {
                        ergebnis = sr.ReadToEnd();
                        // ok becomes true only after the whole response body has been read.
                        ok = true;
                    }
                }
            }
            catch (WebException webex)
            {
                // On a 404 the message names the URL that was actually requested, which can differ
                // from m_Url after a redirect.
                // The error response is closed, so that its connection is given back.
                using (HttpWebResponse response = webex.Response as HttpWebResponse)
                {
                    if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                        ergebnis = string.Format(Properties.Resources.WebFormularNotFound, response.ResponseUri);
                    else
                        ergebnis = webex.Message;
                }
            }

            return ergebnis;
        }

    }
}
