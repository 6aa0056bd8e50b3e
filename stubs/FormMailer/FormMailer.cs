// Stand-in for the licence server's form mailer (asp/mail.asp), which cannot be had here. An HTTP
// server on 127.0.0.1 that takes the URL-encoded form POST of /asp/mail.asp, records the mail it
// would send (to I_mailto, subject I_subject, every other field as "name: value" lines) in a file
// and answers with an HTML page built from what it received. Any other path answers 404.
// Usage: mono FormMailer.exe [port, default 8765] [mail file, default mails.txt]
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace FormMailer
{
  public static class FormMailer
  {
    static void Main(string[] args)
    {
      int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
      string mailFile = args.Length > 1 ? args[1] : "mails.txt";
      Start(port, mailFile);
      Console.WriteLine("Formular-Mailer auf http://127.0.0.1:{0}/asp/mail.asp, Mails in {1}", port, Path.GetFullPath(mailFile));
      Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Start(int port, string mailFile)
    {
      HttpListener listener = new HttpListener();
      listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
      listener.Start();
      Thread thread = new Thread(() =>
      {
        while (listener.IsListening)
        {
          HttpListenerContext context;
          try
          {
            context = listener.GetContext();
          }
          catch (Exception)
          {
            return;
          }
          Answer(context, mailFile);
        }
      });
      thread.IsBackground = true;
      thread.Start();
      return listener;
    }

    static void Answer(HttpListenerContext context, string mailFile)
    {
      HttpListenerResponse response = context.Response;
      if (context.Request.HttpMethod != "POST" || context.Request.Url.AbsolutePath != "/asp/mail.asp")
      {
        response.StatusCode = 404;
        response.Close();
        return;
      }

      string body;
      using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
      {
        body = reader.ReadToEnd();
      }
      NameValueCollection fields = HttpUtility.ParseQueryString(body);

      StringBuilder mail = new StringBuilder();
      mail.AppendLine("An: " + fields["I_mailto"]);
      mail.AppendLine("Betreff: " + fields["I_subject"]);
      StringBuilder html = new StringBuilder("<html><body><h1>" + HttpUtility.HtmlEncode(fields["I_subject"]) + "</h1><p>Gesendet an "
        + HttpUtility.HtmlEncode(fields["I_mailto"]) + "</p><table>");
      foreach (string name in fields.AllKeys)
      {
        if (name == "I_mailto" || name == "I_subject")
          continue;
        mail.AppendLine(name + ": " + fields[name]);
        html.Append("<tr><td>" + HttpUtility.HtmlEncode(name) + "</td><td>" + HttpUtility.HtmlEncode(fields[name]) + "</td></tr>");
      }
      html.Append("</table></body></html>");
      mail.AppendLine();
      File.AppendAllText(mailFile, mail.ToString(), Encoding.UTF8);

      byte[] answer = Encoding.UTF8.GetBytes(html.ToString());
      response.ContentType = "text/html; charset=utf-8";
      response.ContentLength64 = answer.Length;
      response.OutputStream.Write(answer, 0, answer.Length);
      response.Close();
    }
  }
}
