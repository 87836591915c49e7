/*
 * Numbered keys for application parameters covering the version, mail server settings, log and
 * service addresses, and company details, with explicit consecutive values from 0 to 17.
 */
namespace Brarevel.Interfaces
{
   public enum ParametrEnum
    {
        VERSION=0,
        SMTPHost=1,
        SMTPUser=2,
        SMTPPassword=3,
        SMTPPort=4,
        SMTPSSL=5,
        MAILFORLOG=6,
        REDMINEURL=7,
        REDMINEUSER=8,
        REDMINEPASSWORD=9,
        FIRMA_NAZWA=10,
        FIRMA_ADRES=11,
        FIRMA_KODMIASTO=12,
        FIRMA_WWW=13,
        FIRMA_EMAIL=14,
        MAILLOG=15,
        MAILSERWIS=16,
        FIRMA_SKLEP=17
        }
}
