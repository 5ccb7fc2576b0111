/*
 * YahooMailClient is an SMTP client fixed to one host on port 587 with SSL enabled. It
 * authenticates through YahooCredentials, which reads AppSettings.MailUser and MailPwd on every
 * request, so later changes to them take effect.
 */
using System.Net;
using System.Net.Mail;

namespace VelleMex
{
    public class YahooMailClient : SmtpClient
    {
        public YahooMailClient() : 
            base("smtp.mail.example", 587)
        {
            EnableSsl = true;
            Credentials = new YahooCredentials();
        }
    }


    public class YahooCredentials : ICredentialsByHost
    {
        public NetworkCredential GetCredential(string host, int port, string authenticationType)
        {
            return new NetworkCredential(AppSettings.MailUser, AppSettings.MailPwd);
        }
    }
}
