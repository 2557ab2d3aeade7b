/*
 * Holds registry key paths and a default converter executable path as public string fields, set to
 * defaults by the constructor and kept in an XML file resolved from the application's startup
 * folder. SaveXMLFile serializes this instance to that file; LoadXMLFile deserializes a new
 * instance from it and copies its fields onto this one. When the file is absent, loading returns
 * early and the defaults stay.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace NORBEVIA.UIProcess
{
	public class RegisterVDrawAssembly
	{
		public string vdproRegKey;
		public string vdconvRegKey;
		public string vdconvRegSubKey;
		public string vdconvDefaultPath;
		public string vdconvAssemVddgnRegKey;
		public string vdconvAssemVdimgRegKey;
		public string vdconvAssemVdxfilesRegKey;
		public string vdconvAssemVdfopenRegKey;

		// 레지스트리 값 xml파일로 정의
		private string path = System.Windows.Forms.Application.StartupPath + "\\..\\ExternalAssemblies\\regAssem.xml";

		public RegisterVDrawAssembly()
		{
			// 레지스트리 키값
			vdproRegKey = @"SOFTWARE\Classes\TypeLib\{68C2910D-885A-4B9D-BA07-ABFE0563A8E9}\5.1\0\win32";
			vdconvRegKey = @"SOFTWARE\MiviTro\UserValues";
			vdconvRegSubKey = @"DrawingConvertAppPath";
			System.Collections.IDictionary environmentVariables = Environment.GetEnvironmentVariables();
			// The executable path is built from the ProgramFiles environment variable, so it
			// follows whatever folder that variable names for the running process.
			vdconvDefaultPath = environmentVariables["ProgramFiles"].ToString() + @"\MiviTro\Converter\1039\vdconv.exe";
			vdconvAssemVddgnRegKey = @"Licenses\149E5655-DE64-4496-BEB4-7A1D4C5F2EB8";
			vdconvAssemVdimgRegKey = @"Licenses\8AF5D033-42C7-47ca-AD30-65BECB01668A";
			vdconvAssemVdxfilesRegKey = @"Licenses\69B78A29-C423-4d40-823E-9017618BE86C";
            vdconvAssemVdfopenRegKey = @"TypeLib\{38C811C0-3DB2-42F7-9E46-2380DBC8356B}\5.0\0\win32";
		}

		/// <summary>
		/// Copies every public field from another instance, which lets LoadXMLFile apply a
		/// deserialized object to this one.
		/// </summary>
		private void SetData(RegisterVDrawAssembly data)
		{
			vdproRegKey = data.vdproRegKey;
			vdconvRegKey = data.vdconvRegKey;
			vdconvRegSubKey = data.vdconvRegSubKey;
			vdconvDefaultPath = data.vdconvDefaultPath;
			vdconvAssemVddgnRegKey = data.vdconvAssemVddgnRegKey;
			vdconvAssemVdimgRegKey = data.vdconvAssemVdimgRegKey;
			vdconvAssemVdxfilesRegKey = data.vdconvAssemVdxfilesRegKey;
			vdconvAssemVdfopenRegKey = data.vdconvAssemVdfopenRegKey;
		}

		/// <summary>
		/// xml화일 저장
		/// </summary>
		public void SaveXMLFile()
		{
			// The target folder is created first so that opening the file for writing does not
			// fail on a missing directory.
			System.IO.DirectoryInfo myDirectory = new System.IO.FileInfo(path).Directory;
			if (!myDirectory.Exists)
				myDirectory.Create();
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(RegisterVDrawAssembly));
			xs.Serialize(ms, this);
			ms.Seek(0, System.IO.SeekOrigin.Begin);
			// FileMode.Create replaces any existing file, so each save fully overwrites earlier
			// contents.
			System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Create);
			ms.WriteTo(fs);
            fs.Close();
			ms.Close();
		}

		/// <summary>
		/// xml화일 로드
		/// </summary>
		public void LoadXMLFile()
		{
			if (!System.IO.File.Exists(path))
				return;
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			System.Xml.XmlDocument document = new XmlDocument();
			// With no resolver, loading does not fetch external DTDs or entities referenced by the
			// file.
			document.XmlResolver = null;
			document.Load(path);
			document.Save(ms);
			ms.Seek(0, System.IO.SeekOrigin.Begin);
			System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(RegisterVDrawAssembly));
			// Deserialization begins from a freshly constructed instance, so fields missing from
			// the file keep the constructor's defaults.
			RegisterVDrawAssembly rvdRA = (RegisterVDrawAssembly)xs.Deserialize(ms);
			SetData(rvdRA);
			ms.Close();
		}
	}
}
