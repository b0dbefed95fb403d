/*
 * SMTP error codes as ints from 1 to 15 in one unbroken run, with no code for 0.
 */
namespace GalroRa.Wipom.Constants
{
	public static class SmtpLibErrorCode
	{
		public const int SMTP_ERR_INVALID_OBJECT = 1;
		public const int SMTP_ERR_INVALID_FUNC = 2;
		public const int SMTP_ERR_SERVER_NOT_READY = 3;
		public const int SMTP_ERR_UNDEF_STATUS = 4;
		/// <summary>
		/// Codes 5 to 11 follow the order of the commands in an SMTP session: EHLO, AUTH LOGIN,
		/// MAIL FROM, RCPT TO, DATA, QUIT. Codes 12 to 15 cover settings that were left undefined.
		/// </summary>
		public const int SMTP_ERR_COMMAND_EHLO = 5;
		public const int SMTP_ERR_COMMAND_AUTH_LOGIN = 6;
		public const int SMTP_ERR_BAD_LOGIN_PASS = 7;
		public const int SMTP_ERR_COMMAND_MAIL_FROM = 8;
		public const int SMTP_ERR_COMMAND_RCPT_TO = 9;
		public const int SMTP_ERR_COMMAND_DATA = 10;
		public const int SMTP_ERR_COMMAND_QUIT = 11;
		public const int SMTP_ERR_UNDEF_LOGIN = 12;
		public const int SMTP_ERR_UNDEF_PASSWORD = 13;
		public const int SMTP_ERR_UNDEF_MAIL_FROM = 14;
		public const int SMTP_ERR_UNDEF_RECIPIENTS = 15;
	}
}
