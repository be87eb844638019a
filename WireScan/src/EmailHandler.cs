/*
 * Sends one e-mail built from the static settings in AppHandler. It carries either the caller's
 * subject and body, or a fixed message with the profile load report file attached. Success is
 * reported by the return value, and any failure text is left in AppHandler.EmailError, which is
 * cleared at the start of each attempt.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;

namespace WireScan
{
  public sealed class EmailHandler
  {
    // how long to wait until it times out, if we don't get a response; 30 secs (30,000 msec)
    const int SendTimeout = 30000;
          
    static char[] charSeparators = { };
    static string[] result;

    // send an e-mail message
    public static bool SendMailMessage(string subjectLine, string messageBody, bool sendAttachment)
    {
      try
      {
        using (MailMessage mail = new MailMessage())
        {

        // load the e-mail recipients into an address array
        AppHandler.EmailError = "";
        result = AppHandler.EmailRecipient.Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < result.Length; i++)
        {
          mail.To.Add(new MailAddress(result[i]));
        }
        if (mail.To.Count == 0)
        {
          AppHandler.EmailError = "No recipient list.";
          return false;
        }
        if (!sendAttachment)
        {
          mail.Body = messageBody;
          mail.Subject = subjectLine;
        }
                
        mail.From = new MailAddress(AppHandler.EmailSender, AppHandler.EmailDisplayName);
        mail.Priority = AppHandler.EmailPriority;
        mail.BodyEncoding = AppHandler.EmailEncoding;
        using (SmtpClient smtpServer = new SmtpClient(AppHandler.EmailSMTP, AppHandler.EmailSMTPport))
        {
        smtpServer.Timeout = SendTimeout;
        smtpServer.UseDefaultCredentials = false;
        smtpServer.Credentials = new NetworkCredential(AppHandler.EmailUserName, AppHandler.EmailPassword);

        // When an attachment is requested, subjectLine and messageBody are ignored. If the report
        // file is missing, the notice is still sent and true is returned, but EmailError holds the
        // notice text.
        if (sendAttachment)
        {
          if (File.Exists(Program._profileReportPath))
          {
            Attachment attach = new Attachment(Program._profileReportPath);
            mail.Attachments.Add(attach);

            // clear the message body if there's an attachment
            mail.Body = "See attached file for Profile load report";
            mail.Subject = "Profile Load Report";
          }

          // cannot find the file ... notify support
          else
          {
            mail.Body = "Profile load report " + Program._profileReportPath + " could not be found.";
            mail.Subject = "Profile Load Report MISSING";
            AppHandler.EmailError = mail.Body;
          }
        }

        // finally, send it.
        smtpServer.Send(mail);
        return true;
        }
        }
      }
      catch (Exception ex)
      {
        // A malformed address, an unreachable server or no reply within SendTimeout all end here,
        // with the exception text kept for the caller.
        AppHandler.EmailError = ex.Message;
        return false;
      }
    }
  }
}
