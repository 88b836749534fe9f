using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class ExportWriter
{
	public void SetHost(string value) { throw new NotImplementedException("SKEL"); }
	public void SetPort(int value) { throw new NotImplementedException("SKEL"); }
	public void SetTimeout(int value) { throw new NotImplementedException("SKEL"); }
	public void SetUseSsl(bool value) { throw new NotImplementedException("SKEL"); }
	public void SetUserName(string value) { throw new NotImplementedException("SKEL"); }
	public void SetPassword(string value) { throw new NotImplementedException("SKEL"); }
	public void SetServerKind(DownloadMode value) { throw new NotImplementedException("SKEL"); }
	public void SetSender(string value) { throw new NotImplementedException("SKEL"); }
	public void SetSenderName(string value) { throw new NotImplementedException("SKEL"); }
	public void SetReplyTo(string value) { throw new NotImplementedException("SKEL"); }
	public void SetUseAuthentication(bool value) { throw new NotImplementedException("SKEL"); }
	public void SetToAddress(string value) { throw new NotImplementedException("SKEL"); }
	public string GetToAddress() { throw new NotImplementedException("SKEL"); }
	public void SetSubject(string value) { throw new NotImplementedException("SKEL"); }
	public void SetBody(string value) { throw new NotImplementedException("SKEL"); }
	public void SetHtmlBody(bool value) { throw new NotImplementedException("SKEL"); }
	public void SetAttachment(string path) { throw new NotImplementedException("SKEL"); }
	public bool Send() { throw new NotImplementedException("SKEL"); }
	public string GetLastError() { throw new NotImplementedException("SKEL"); }
}
