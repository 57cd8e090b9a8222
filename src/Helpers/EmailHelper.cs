/*
 * Wraps one SmtpClient and one MailMessage per instance to send HTML mail. Each constructor
 * configures the client from the SmtpUser, SmtpPassword, SmtpHost and SmtpPort environment
 * variables with SSL on, and two of them also set the first To recipient, one of those the sender
 * as well. Callers append HTML to Body and set Subject, and SendMail copies both into the message
 * only at send time. Recipients stay on the message between sends, and Dispose releases both
 * objects, so an instance cannot send after it.
 */
using System;
using System.Net.Mail;
using System.Net;
using System.Text;
using System.Resources;

namespace BrideRen.Helpers
{
    // EmailHelper class builds and sends HTML notification emails.
    public class EmailHelper : IDisposable
    {
        private string strHost;
        private string strPort;
        private string strUsername;
        private string strPassword;

        /// <summary>
        /// Both objects live as long as the instance, so repeated SendMail calls reuse the same
        /// connection settings and recipients.
        /// </summary>
        private SmtpClient smtpClient;
        private MailMessage message;

        public string? Subject { get; set; }
        /// <summary>
        /// Rendered with ToString only inside SendMail, so text appended after a send is added to
        /// what the next send carries.
        /// </summary>
        public StringBuilder? Body { get; set; }

        /// <summary>
        /// Adds no recipient; ToAddress must be called before SendMail, since SmtpClient.Send
        /// rejects a message with no recipients.
        /// </summary>
        public EmailHelper()
        {
            smtpClient = new SmtpClient();

            smtpClient.EnableSsl = true;
            smtpClient.UseDefaultCredentials = false;
            smtpClient.Credentials = new NetworkCredential(Environment.GetEnvironmentVariable("SmtpUser"),
                                                           Environment.GetEnvironmentVariable("SmtpPassword"));
            smtpClient.Host = Environment.GetEnvironmentVariable("SmtpHost");
            // A missing SmtpPort variable converts to 0 and a non-numeric one throws
            // FormatException here.
            smtpClient.Port = Convert.ToInt32(Environment.GetEnvironmentVariable("SmtpPort"));
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

            message = new MailMessage();
            message.From = new MailAddress("admin@mailer.example");
            message.IsBodyHtml = true;

            // Initialize StringBuilder
            Body = new StringBuilder();
            Subject = "";

        }

        /// <summary>
        /// Same client setup as the default constructor; pToEmail must be a well-formed address or
        /// adding it throws FormatException.
        /// </summary>
        public EmailHelper(string pToEmail, string pSubject)
        {
            smtpClient = new SmtpClient();

            smtpClient.EnableSsl = true;
            smtpClient.UseDefaultCredentials = false;
            smtpClient.Credentials = new NetworkCredential(Environment.GetEnvironmentVariable("SmtpUser"), 
                                                           Environment.GetEnvironmentVariable("SmtpPassword"));
            smtpClient.Host = Environment.GetEnvironmentVariable("SmtpHost");
            smtpClient.Port = Convert.ToInt32(Environment.GetEnvironmentVariable("SmtpPort"));
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

            message = new MailMessage();
            message.From = new MailAddress("admin@mailer.example");
            message.IsBodyHtml = true;

            // Initialize StringBuilder
            Body = new StringBuilder();
            Subject = pSubject;

            message.To.Add(pToEmail);

        }

        public EmailHelper(string pToEmail, string pSubject, string pFromEmail)
        {
            smtpClient = new SmtpClient();

            smtpClient.EnableSsl = true;
            smtpClient.UseDefaultCredentials = false;
            smtpClient.Credentials = new NetworkCredential(Environment.GetEnvironmentVariable("SmtpUser"), 
                                                           Environment.GetEnvironmentVariable("SmtpPassword"));
            smtpClient.Host = Environment.GetEnvironmentVariable("SmtpHost");
            smtpClient.Port = Convert.ToInt32(Environment.GetEnvironmentVariable("SmtpPort"));
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

            message = new MailMessage();
            message.From = new MailAddress(pFromEmail);
            message.IsBodyHtml = true;

            // Initialize StringBuilder
            Body = new StringBuilder();
            Subject = pSubject;

            message.To.Add(pToEmail);

        }

        /// <summary>
        /// Clearing first means this replaces the recipient list, leaving exactly one To address
        /// rather than adding another.
        /// </summary>
        public void ToAddress(string pEmail)
        {
            message.To.Clear();
            message.To.Add(pEmail);
        }


        public void FromAddress(string pEmail)
        {
            message.From = new MailAddress(pEmail);
        }


        /// <summary>
        /// Also replaces rather than appends, so only the last blind-copy address set is used.
        /// </summary>
        public void BccAddress(string pEmail)
        {
            message.Bcc.Clear();
            message.Bcc.Add(pEmail);
        }


        public void SendMail()
        {
            message.Subject = Subject;
            message.Body = Body.ToString();
            smtpClient.Send(message);
        }

        /// <summary>
        /// Releases the message and the SMTP connection once the caller has done sending.
        /// </summary>
        public void Dispose()
        {
            message.Dispose();
            smtpClient.Dispose();
        }


    }
}
