using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MonS3API;

internal class AppSettings
{
	public AppSettings(ImportController context) { throw new NotImplementedException("SKEL"); }
	public ImportController GetController() { throw new NotImplementedException("SKEL"); }
	public bool Load() { throw new NotImplementedException("SKEL"); }
	public bool SaveMailSettings() { throw new NotImplementedException("SKEL"); }
	public void Edit() { throw new NotImplementedException("SKEL"); }
	public string GetMailError() { throw new NotImplementedException("SKEL"); }
	public string GetMailServer() { throw new NotImplementedException("SKEL"); }
	public void SetMailServer(string value) { throw new NotImplementedException("SKEL"); }
	public int GetMailPort() { throw new NotImplementedException("SKEL"); }
	public void SetMailPort(int value) { throw new NotImplementedException("SKEL"); }
	public DownloadMode GetServerKind() { throw new NotImplementedException("SKEL"); }
	public void SetServerKind(DownloadMode value) { throw new NotImplementedException("SKEL"); }
	public bool GetUseSsl() { throw new NotImplementedException("SKEL"); }
	public void SetUseSsl(bool value) { throw new NotImplementedException("SKEL"); }
	public bool GetUseAuthentication() { throw new NotImplementedException("SKEL"); }
	public void SetUseAuthentication(bool value) { throw new NotImplementedException("SKEL"); }
	public string GetMailLogin() { throw new NotImplementedException("SKEL"); }
	public void SetMailLogin(string value) { throw new NotImplementedException("SKEL"); }
	public string GetServerLogin() { throw new NotImplementedException("SKEL"); }
	public void SetServerLogin(string value) { throw new NotImplementedException("SKEL"); }
	public string GetMailPassword() { throw new NotImplementedException("SKEL"); }
	public void SetMailPassword(string value) { throw new NotImplementedException("SKEL"); }
	public string GetRecipient() { throw new NotImplementedException("SKEL"); }
	public void SetRecipient(string value) { throw new NotImplementedException("SKEL"); }
	public int Timeout() { throw new NotImplementedException("SKEL"); }
	public string SenderName() { throw new NotImplementedException("SKEL"); }
	public void SetSenderName(string value) { throw new NotImplementedException("SKEL"); }
	public void SetEnabled(bool value) { throw new NotImplementedException("SKEL"); }
}
