/*
 * Builds the header at the start of a data file and moves it through a BinaryReader or
 * BinaryWriter. The constructor fills in current defaults. Read starts from those defaults and
 * overwrites each field in the order Write emits them: two strings, seven ints, two strings.
 * During Read, a newer file version prompts the user, while a nonzero file type or a first
 * reserved value other than 1 shows an error; either refusal returns null and leaves the stream
 * partway through the header. Passing ignoreError as true skips all three checks.
 */
using System.IO;
using System.Windows.Forms;
using System;
using NORBEVIA.Resource;

namespace DBMS.AppDB.File
{
	public class MGGFIleHdr
	{
        /// <summary>
        /// Version stamp given to new headers and compared against on Read; a stored value above it
        /// counts as a newer file.
        /// </summary>
        public static readonly int DBFileVersion = 2017072300;

		public string Head;
		public string SoftName;
		public int		SoftVersion;
		public int		FileVersion;
		public int		FileType;
		public int		Reserve1;
		public int		Reserve2;
		public int		Reserve3;
		public int		Reserve4;
		public string	Reserve5;
		public string	Reserve6;
		public MGGFIleHdr()
		{
			Head = "NORBEVIA/DRAWINGSHOP FILE. MGD FORMAT";
			SoftName = "NORBEVIA/DRAWINGSHOP";
			// 1<<24 plus 1, so the stored value is 16777217.
			SoftVersion = D_VER.Operator(1, 0, 0, 1);
			FileType = 0;
			FileVersion = DBFileVersion;

			// Read rejects anything but 1 here unless ignoreError is set.
			Reserve1 = 1;   // Country code
			Reserve2 = 0;
			Reserve3 = 0;
			Reserve4 = 0;
			Reserve5 = string.Empty;
			Reserve6 = string.Empty;
		}

		static public MGGFIleHdr Read(System.IO.BinaryReader myBinaryReader)
		{
			return Read(myBinaryReader, false);
		}
		static public MGGFIleHdr Read(System.IO.BinaryReader myBinaryReader, bool ignoreError)
		{
			MGGFIleHdr fileHdr = new MGGFIleHdr();
			// Captures the default version, DBFileVersion, before the stored value overwrites the
			// field.
			int prevFileVer = fileHdr.FileVersion;
			fileHdr.Head = myBinaryReader.ReadString();
			fileHdr.SoftName = myBinaryReader.ReadString();
			fileHdr.SoftVersion = myBinaryReader.ReadInt32();
			fileHdr.FileVersion = myBinaryReader.ReadInt32();
			// Only a strictly larger stored version warns; answering Yes keeps reading, No returns
			// null right after the version int.
			if (!ignoreError && fileHdr.FileVersion > prevFileVer)
			{
				// The resource text stores line breaks as a backslash followed by n; they become
				// real newlines for the message box.
				if (MessageBox.Show(D_DB._UPPER_VERSION_FILE.Replace(@"\n", "\n"), TC._K("WARNING"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
					DialogResult.No)
				{
					return null;
				}
			}
			fileHdr.FileType = myBinaryReader.ReadInt32();
			// Only type 0 is accepted; any other value ends the read with null.
			if (!ignoreError && fileHdr.FileType != 0)
			{
				MessageBox.Show(D_DB._ERR_NOT_COMPATIBLE, TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			fileHdr.Reserve1 = myBinaryReader.ReadInt32();
			if (!ignoreError && fileHdr.Reserve1 != 1)
			{
				MessageBox.Show(TC._K("Error_CountryCode"), TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			// These fields are read without checks but must still be consumed so the stream ends
			// exactly after the header.
			fileHdr.Reserve2 = myBinaryReader.ReadInt32();
			fileHdr.Reserve3 = myBinaryReader.ReadInt32();
			fileHdr.Reserve4 = myBinaryReader.ReadInt32();
			fileHdr.Reserve5 = myBinaryReader.ReadString();
			fileHdr.Reserve6 = myBinaryReader.ReadString();

			return fileHdr;
		}

		// FileHdr 쓰기
		public void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			// The order here must match Read field for field, or every later field in the file is
			// misread.
			myBinaryWriter.Write(Head);
			myBinaryWriter.Write(SoftName);
			myBinaryWriter.Write(SoftVersion);
			myBinaryWriter.Write(FileVersion);
			myBinaryWriter.Write(FileType);

			myBinaryWriter.Write(Reserve1);
			myBinaryWriter.Write(Reserve2);
			myBinaryWriter.Write(Reserve3);
			myBinaryWriter.Write(Reserve4);
			myBinaryWriter.Write(Reserve5);
			myBinaryWriter.Write(Reserve6);
		}

	}
}
