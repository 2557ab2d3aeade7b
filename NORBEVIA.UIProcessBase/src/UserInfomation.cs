/*
 * Keeps a user name, company, telephone and e-mail as an XML-serialized UserInfomation in a data
 * folder beside the startup folder. SaveData builds an instance and serializes it to that file.
 * LoadData deserializes the file into the caller's ref strings and leaves them unchanged when the
 * file is absent. Errors thrown inside either try block go to MessageBoxEx.Show.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using System.Windows.Forms;

using NORBEVIA.Resource;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// Summary ‚Ì‐à–¾Ú×
	/// </summary>
	public class UserInfomation
	{
		private string _user;
		private string _company;
		private string _telephone;
		private string _email;

		public string User
		{
			get { return _user; }
			set { _user = value; }
		}
		public string Company
		{
			get { return _company; }
			set { _company = value; }
		}
		public string Telephone
		{
			get { return _telephone; }
			set { _telephone = value; }
		}
		public string EMail
		{
			get { return _email; }
			set { _email = value; }
		}

		/// <summary>
		/// XmlSerializer needs this parameterless constructor, and it also sets the default user
		/// 'anonym'.
		/// </summary>
		public UserInfomation()
		{
			_user = "anonym";
			_company = string.Empty;
			_telephone = string.Empty;
			_email = string.Empty;
		}

		public UserInfomation(string user, string comp, string tel, string mail)
		{
			_user = user;
			_company = comp;
			_telephone = tel;
			_email = mail;
		}

		static string FileName
		{
			get
			{
				DirectoryInfo di = new DirectoryInfo(Application.StartupPath);
				// Goes up one level from the startup folder into a sibling data folder.
				return di.FullName + @"\..\data\UserInfomation.xml";
			}
		}

		public static void SaveData(string user, string comp, string tel, string mail)
		{
			UserInfomation II = new UserInfomation(user, comp, tel, mail);

			MemoryStream  ms = new MemoryStream();
			// FileMode.Create truncates the file on opening, and the serialized bytes reach it
			// only after serialization to memory succeeds.
			FileStream    fs = new FileStream(FileName, FileMode.Create);

			try
			{
				XmlSerializer xmlSer = new XmlSerializer(typeof(UserInfomation));
				xmlSer.Serialize(ms, II);

				ms.Seek(0, SeekOrigin.Begin);
				ms.WriteTo(fs);
			}
			catch(Exception _e)
			{
				MessageBoxEx.Show(string.Format(TC._K("SAVE_ERROR_N_{0}_N_N{1}"), _e.Message, _e.StackTrace));
			}
			finally
			{
				fs.Close();
				ms.Close();
			}
		}
		
		public static void LoadData( ref string user, ref string comp, ref string tel, ref string mail )
		{
			FileInfo fInfo = new FileInfo(FileName);

			if(!fInfo.Exists)
			{
				return ; //. Š´“x‚Ì‹N“®
			}

			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, external resources referenced by the document are not fetched.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(FileName);

			MemoryStream streamRXML = new MemoryStream();
			try
			{
				// The document is copied to memory and rewound so that XmlSerializer reads it from
				// the start.
				xmlDoc.Save(streamRXML);
				streamRXML.Seek(0, SeekOrigin.Begin);

				string strElName = xmlDoc.DocumentElement.Name;
				XmlSerializer xmlSer = new XmlSerializer(typeof(UserInfomation));

				UserInfomation II = new UserInfomation();
				II = (UserInfomation)xmlSer.Deserialize(streamRXML);
				user = II.User;
				comp = II.Company;
				tel  = II.Telephone;
				mail = II.EMail;
			}
			catch(Exception _e)
			{
				MessageBoxEx.Show(string.Format(TC._K("LOAD_ERROR_N_{0}_N_N_{1}"), _e.Message, _e.StackTrace));
			}
			finally
			{
				streamRXML.Close();
			}
		}
	}
}
