using System;
using System.Net;
using System.Net.Mail;
using System.Text;

/// <summary>
/// One e-mail message sent through an SMTP server. Send reports a failure through GetLastError
/// instead of throwing.
/// </summary>
internal class ExportWriter
{
	private string host;
	private int port;
	private int timeout;
	private bool useSsl;
	private string userName;
	private string password;
	private DownloadMode serverKind;
	private string sender;
	private string senderName;
	private string replyTo;
	// Callers that do not set it sign in whenever a user name is given.
	private bool useAuthentication = true;
	private string toAddress;
	private string subject;
	private string body;
	private bool htmlBody;
	private string attachment;
	private string lastError = string.Empty;

	public void SetHost(string value)
	{
		host = value;
	}

	public void SetPort(int value)
	{
		port = value;
	}

	/// <summary>
	/// Milliseconds; 0 or less keeps the client's own timeout.
	/// </summary>
	public void SetTimeout(int value)
	{
		timeout = value;
	}

	public void SetUseSsl(bool value)
	{
		useSsl = value;
	}

	public void SetUserName(string value)
	{
		userName = value;
	}

	public void SetPassword(string value)
	{
		password = value;
	}

	public void SetServerKind(DownloadMode value)
	{
		serverKind = value;
	}

	public void SetSender(string value)
	{
		sender = value;
	}

	public void SetSenderName(string value)
	{
		senderName = value;
	}

	public void SetReplyTo(string value)
	{
		replyTo = value;
	}

	public void SetUseAuthentication(bool value)
	{
		useAuthentication = value;
	}

	/// <summary>
	/// One address or several separated by ';'.
	/// </summary>
	public void SetToAddress(string value)
	{
		toAddress = value;
	}

	public string GetToAddress()
	{
		return toAddress;
	}

	public void SetSubject(string value)
	{
		subject = value;
	}

	public void SetBody(string value)
	{
		body = value;
	}

	public void SetHtmlBody(bool value)
	{
		htmlBody = value;
	}

	public void SetAttachment(string path)
	{
		attachment = path;
	}

	/// <summary>
	/// Only an SMTP account signs in (SMTP AUTH, when a user name is given and authentication is
	/// on); SSL turns on STARTTLS. Any error, a refused connection included, returns false with the
	/// innermost message.
	/// </summary>
	public bool Send()
	{
		try
		{
			using (MailMessage message = new MailMessage())
			using (SmtpClient client = new SmtpClient(host, port))
			{
				if (timeout > 0)
				{
					client.Timeout = timeout;
				}
				client.EnableSsl = useSsl;
				if (useAuthentication && serverKind == DownloadMode.None && !string.IsNullOrEmpty(userName))
				{
					client.Credentials = new NetworkCredential(userName, password);
				}
				message.From = new MailAddress(sender, senderName);
				if (!string.IsNullOrEmpty(replyTo))
				{
					message.ReplyToList.Add(replyTo);
				}
				foreach (string address in (toAddress ?? string.Empty).Split(';'))
				{
					if (address.Trim().Length > 0)
					{
						message.To.Add(address.Trim());
					}
				}
				message.SubjectEncoding = Encoding.UTF8;
				message.Subject = subject;
				message.BodyEncoding = Encoding.UTF8;
				message.Body = body;
				message.IsBodyHtml = htmlBody;
				if (!string.IsNullOrEmpty(attachment))
				{
					message.Attachments.Add(new Attachment(attachment));
				}
				client.Send(message);
			}
		}
		catch (Exception ex)
		{
			lastError = ex.GetBaseException().Message;
			return false;
		}
		return true;
	}

	public string GetLastError()
	{
		return lastError;
	}
}
