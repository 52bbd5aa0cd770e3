using System;
using System.IO;
using System.Net;
using UnityEngine;

/// <summary>
/// Uploads the error report (ReportLog.txt) to the report FTP server over .NET's FTP client. Both
/// calls answer true on success and false on any failure, which they log; the callers go on
/// either way.
/// </summary>
public class FtpManager
{
	/// <summary>
	/// The report server. Every screen that sends a report builds its folder under this address,
	/// which points at this machine.
	/// </summary>
	public const string REPORT_URL = "ftp://127.0.0.1:8228/Report/";

	public FtpManager()
	{
	}

	/// <summary>
	/// Makes the folder at url (e.g. the day's report folder). A folder that already exists makes
	/// the server answer with an error, so false here does not stop the upload that follows.
	/// </summary>
	public bool CreateDirectory(string url, string user, string password)
	{
		try
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
			request.Method = WebRequestMethods.Ftp.MakeDirectory;
			request.Credentials = new NetworkCredential(user, password);

			using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
			{
				return response.StatusCode == FtpStatusCode.PathnameCreated;
			}
		}
		catch (Exception e)
		{
			Debug.LogError("FtpManager::CreateDirectory() Failed : " + url + " : " + e.Message);
			return false;
		}
	}

	/// <summary>
	/// Sends the whole of input as the file at url. bCloseInput closes the input stream once the
	/// upload is over, whether it worked or not.
	/// </summary>
	public bool UploadContent(string url, string user, string password, Stream input, bool bCloseInput = false)
	{
		try
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
			request.Method = WebRequestMethods.Ftp.UploadFile;
			request.Credentials = new NetworkCredential(user, password);
			request.UseBinary = true;

			using (Stream requestStream = request.GetRequestStream())
			{
				input.CopyTo(requestStream);
			}

			using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
			{
				return response.StatusCode == FtpStatusCode.ClosingData || response.StatusCode == FtpStatusCode.FileActionOK;
			}
		}
		catch (Exception e)
		{
			Debug.LogError("FtpManager::UploadContent() Failed : " + url + " : " + e.Message);
			return false;
		}
		finally
		{
			if (bCloseInput)
				input.Close();
		}
	}
}
