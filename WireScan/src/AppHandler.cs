using System.Text;
using System.Net.Mail;

namespace WireScan
{
  public static class AppHandler
  {
    /// <summary>
    /// A flag read by callers; SendMailMessage does not check it.
    /// </summary>
    public static bool EmailDisable           { get; set; }         // disable the sending of the e-mail

    /// <summary>
    /// One string holding several addresses, split on whitespace by EmailHandler.
    /// </summary>
    public static string EmailRecipient       { get; set; }         // who gets the e-mail
    public static string EmailSender          { get; set; }         // sender's e-mail address
    public static string EmailDisplayName     { get; set; }         // display name of the sender
    /// <summary>
    /// Not used by SendMailMessage, so no copy is sent from there.
    /// </summary>
    public static string EmailCopy            { get; set; }         // e-mails that will also receive a copy
    public static MailPriority EmailPriority  { get; set; }         // e-mail priority level  
    public static Encoding EmailEncoding      { get; set; } = Encoding.UTF8; // e-mail send encoding (Mono's mail writer needs one)
    public static string EmailSMTP            { get; set; }         // name of the SMTP server
    public static string EmailUserName        { get; set; }         // SMTP GW username
    public static string EmailPassword        { get; set; }         // SMTP GW password
    public static int EmailSMTPport           { get; set; }         // SMTP dedicated port
    /// <summary>
    /// Cleared at the start of every send, so it only reflects the most recent attempt.
    /// </summary>
    public static string EmailError           { get; set; }         // last error message from the mail server
  } // AppHandler
}
