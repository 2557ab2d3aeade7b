/*
 * Tracks which .mgd file the program is bound to and moves data between that file and the database
 * through one shared instance reached via INST. The current folder and bare file name live in two
 * fields; Load, both SaveAs overloads and the NeutralFileFullName setter update them and also
 * change the process working directory to that folder. Save writes through MGDFile.INST.Save to
 * folder\name.mgd and falls back to the SaveAs dialog when no name is set. Both Load overloads
 * clear the database, create one named MGD_DB and fill it through MGDFile.INST.Load.
 * VerifyMgdVersion reads only a file header to report version details.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Collections;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.File
{
    public class MGDFileMgr
    {
        /// <summary>
        /// Private, so the only instance is the one INST creates. Path and name start empty, which
        /// makes the first Save open the SaveAs dialog.
        /// </summary>
        private MGDFileMgr()
        {
            myNeutralFileFullName = string.Empty;

			//20230327 Acquire UserPath
			IDictionary dicName = System.Environment.GetEnvironmentVariables();
			string userProfilePath = dicName["USERPROFILE"].ToString();

			myCrrentFilePath =  string.Empty;
            myCrrentFileName = string.Empty;
        }

        private enum NeutralFileExt
        {
            MGN = 0
        }

        private string myNeutralFileFullName;

        /// <summary>
        /// Folder of the current file. Save and CurrentFullFileName join it to the name with a
        /// backslash.
        /// </summary>
        private string myCrrentFilePath;
        /// <summary>
        /// Bare file name without folder. Save appends ".mgd" itself, so a value that already ends
        /// in that extension would be saved as name.mgd.mgd.
        /// </summary>
        private string myCrrentFileName;

		public string CrrentFilePath
        {
            get
            {
                return myCrrentFilePath;
            }
            set
            {
                myCrrentFilePath = value;
            }
        }

        public string CrrentFileName
        {
            get
            {
                return myCrrentFileName;
            }
            set
            {
                myCrrentFileName = value;
            }
        }




		private static MGDFileMgr instance;
        public static MGDFileMgr INST
        {
            get
            {
                // Created on the first read and reused after that, so every caller sees the same
                // folder and name.
                if (instance == null)
                {
                    instance = new MGDFileMgr();
                }

                return instance;
            }
        }

        public string NeutralFileFullName
        {
            get
            {
                return myNeutralFileFullName;
            }
            // Binds the folder to that file's directory but clears the name, so the next Save goes
            // through the SaveAs dialog. It also changes the process working directory. An empty
            // string makes the FileInfo constructor throw ArgumentException.
            set
            {
                myNeutralFileFullName = value;

                FileInfo tFileInfo = new FileInfo(myNeutralFileFullName);
                myCrrentFileName = string.Empty;
                myCrrentFilePath = tFileInfo.DirectoryName;

                Directory.SetCurrentDirectory(myCrrentFilePath);


            }
        }

        public string CurrentFullFileName
        {
            get
            {
                // CrrentFileName is kept without the ".mgd" extension here.
                return CrrentFilePath + "\\" + CrrentFileName + ".mgd";
            }
        }

        /// <summary>
        /// Strips the extension only when it is .mgd in any letter case. For example, "Plan.MGD"
        /// gives "Plan", while "Plan.bak" is kept whole, so Save would then write "Plan.bak.mgd".
        /// </summary>
        private static string NameWithoutMgdExt(FileInfo fileInfo)
        {
            if (string.Equals(fileInfo.Extension, ".mgd", StringComparison.OrdinalIgnoreCase))
                return Path.GetFileNameWithoutExtension(fileInfo.Name);
            return fileInfo.Name;
        }



		/// <summary>
		/// Every save returns false at once when DBManager reports no database. Otherwise this
		/// method returns true only when MGDFile.INST.Save finished without throwing.
		/// </summary>
		public bool Save()
        {
            //20150804 return when not found DB
            if (false == DBManager.Instance.DBExist())
            {
                return false; //20150804 return when not found DB
            }

            Cursor preCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            bool retVal = false;
            // With no folder or no name there is no target, so the dialog path is taken. SaveAs
            // sets both fields before calling back into this method.
            if ((CrrentFilePath == string.Empty) || (myCrrentFileName == null) || (myCrrentFileName.Length < 1))
            {
                retVal = this.SaveAs();
                Cursor.Current = preCursor;
                return retVal;
            }

			FileStream fileStream = null;
            BinaryWriter binaryWriter = null;
            try
            {
                string fileName = CrrentFilePath + "\\" + CrrentFileName + ".mgd";
                // An existing file is opened for writing in place, and a missing one is created.
                // FileShare.None keeps other handles off the file while it is being written.
                if (System.IO.File.Exists(fileName) == true)
                {
                    fileStream = new FileStream(fileName, FileMode.Open,
                                                FileAccess.Write, FileShare.None);
                }
                else
                {
                    fileStream = new FileStream(fileName, FileMode.Create,
                                                FileAccess.Write, FileShare.None);
                }

                binaryWriter = new BinaryWriter(fileStream);
				
				MGDFile.INST.Save(binaryWriter);
                // Both the true result and the new database file name are reached only when
                // MGDFile.INST.Save returns without throwing.
                retVal = true;
                //20150804 need to update DB

                DBManager.Instance.FileName = fileName;

            }
            catch (Exception e)
            {
                // Errors are shown to the user instead of being rethrown, and the method then
                // returns false.
                Cursor.Current = preCursor;
                MessageBox.Show(e.Source + e.Message);
            }
            finally
            {
                Cursor.Current = preCursor;
                // The writer is flushed before it is closed so buffered bytes reach the file.
                // Closing the stream afterwards has no effect if the writer already closed it.
                if (binaryWriter != null)
                {
                    binaryWriter.Flush();
                    binaryWriter.Close();
                }
				if (fileStream != null)
				{
					fileStream.Close();

				}
			}

            return retVal;
        }

        /// <summary>
        /// Asks the user for a target file, records its folder and name, and then hands the writing
        /// to Save. Returns false when the user cancels.
        /// </summary>
        public bool SaveAs()
        {
            //20150804 return when not found DB
            if (false == DBManager.Instance.DBExist())
            {
                return false; //20150804 return when not found DB
            }

            Cursor preCursor = Cursor.Current;

            bool retVal = false;
            SaveFileDialog fDlg = new SaveFileDialog();

            fDlg.Filter = "NORBEVIA/DrawingShop File(*.mgd)|*.mgd|All File(*.*)|*.*||";
            fDlg.DefaultExt = "mgd";
            fDlg.FilterIndex = 1;
            fDlg.Title = "Save or Save as...";
            fDlg.InitialDirectory = CrrentFilePath;
            fDlg.FileName = CrrentFileName;
            fDlg.RestoreDirectory = true;
			if (fDlg.ShowDialog() == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                FileInfo tFileInfo = new FileInfo(fDlg.FileName);
                // Drops the last four characters whatever they are, so "Plan.mgd" becomes "Plan".
                // With DefaultExt set, the dialog adds ".mgd" first to a name typed without an
                // extension.
                myCrrentFileName = tFileInfo.Name.Substring(0, tFileInfo.Name.Length - 4);
                myCrrentFilePath = tFileInfo.DirectoryName;


				Directory.SetCurrentDirectory(myCrrentFilePath);

                // Both fields are now set, so Save writes directly instead of reopening this
                // dialog.
                retVal = Save();


				Cursor.Current = preCursor;
				DBManager.Instance.FileName = fDlg.FileName;
            }

            return retVal;
        }

		/// <summary>
		/// Variant without a dialog: the target comes from the argument, and
		/// DBManager.Instance.FileName is set before Save runs.
		/// </summary>
		public bool SaveAs(string fileName)
		{
            //20150804 return when not found DB
            if (false == DBManager.Instance.DBExist())
            {
                return false; //20150804 return when not found DB
            }

			FileInfo tFileInfo = new FileInfo(fileName);
			// The name is stored without its ".mgd" extension, which Save appends.
			myCrrentFileName = NameWithoutMgdExt(tFileInfo);
			myCrrentFilePath = tFileInfo.DirectoryName;


			Directory.SetCurrentDirectory(myCrrentFilePath);

			DBManager.Instance.FileName = fileName;
			return Save();
	}

        /// <summary>
        /// Lets the user pick an .mgd file and loads it into a new database. The two flags are
        /// passed unchanged to MGDFile.INST.Load. Returns false on cancel, when MGDFile reports
        /// failure, or after an exception has been shown.
        /// </summary>
        public bool Load(bool isRCOnly, bool isSteelOnly)
        {
            bool retVal = false;
            FileStream fileStream = null;
            BinaryReader binaryReader = null;
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "DShop File(*.mgd)|*.mgd|All File(*.*)|*.*";
                dlg.DefaultExt = "mgd";
                dlg.FilterIndex = 1;
                dlg.Title = "Please select a MGD file";
                dlg.InitialDirectory = CrrentFilePath;
                dlg.RestoreDirectory = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    FileInfo tFileInfo = new FileInfo(dlg.FileName);
                    myCrrentFileName = NameWithoutMgdExt(tFileInfo);
                    myCrrentFilePath = tFileInfo.DirectoryName;
                    Directory.SetCurrentDirectory(myCrrentFilePath);

                    // The existing database is dropped and MGD_DB is created before the file is
                    // opened. If reading then fails, the previous data is gone, and the folder and
                    // name already point at the chosen file.
                    DBManager.Instance.RemoveAllDB();
                    DBManager.Instance.CreateDB("MGD_DB");

                    // Opened read-only with FileShare.Read, so other readers may open the file at
                    // the same time but writers may not.
                    fileStream = new FileStream(tFileInfo.FullName, FileMode.Open,
                       FileAccess.Read, FileShare.Read);
                    binaryReader = new BinaryReader(fileStream);
                    retVal = MGDFile.INST.Load(binaryReader, isRCOnly, isSteelOnly);
                    //20150825 need to update DB
                    if (true == retVal)
                    {
                        DBManager.Instance.FileName = dlg.FileName;
                    }

                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Source + e.Message);
            }
            finally
            {
                if (binaryReader != null)
                    binaryReader.Close();
                if (fileStream != null)
                    fileStream.Close();
            }

            return retVal;
        }

        /// <summary>
        /// Follows the same steps as the dialog overload, but the path comes from the argument. A
        /// missing file makes the FileStream constructor throw FileNotFoundException, which is
        /// shown to the user and leads to false, with the database already cleared.
        /// </summary>
        public bool Load(string fileName, bool isRCOnly, bool isSteelOnly)
        {
            bool retVal = false;
            FileStream fileStream = null;
            BinaryReader binaryReader = null;
            try
            {
                FileInfo tFileInfo = new FileInfo(fileName);
                myCrrentFileName = NameWithoutMgdExt(tFileInfo);
                myCrrentFilePath = tFileInfo.DirectoryName;
                Directory.SetCurrentDirectory(myCrrentFilePath);

                DBManager.Instance.RemoveAllDB();
                DBManager.Instance.CreateDB("MGD_DB");

                fileStream = new FileStream(tFileInfo.FullName, FileMode.Open,
                   FileAccess.Read, FileShare.Read);
                binaryReader = new BinaryReader(fileStream);
                // The result of MGDFile.INST.Load is returned.
                retVal = MGDFile.INST.Load(binaryReader, isRCOnly, isSteelOnly);
                //20150825 need to update DB
                if (true == retVal)
                {
                    DBManager.Instance.FileName = fileName;
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Source + e.Message);
            }
            finally
            {
                if (binaryReader != null)
                    binaryReader.Close();
                if (fileStream != null)
                    fileStream.Close();
            }

            return retVal;
        }

		//20230327 Version Check 
		public bool VerifyMgdVersion(out List<KeyValuePair<string, string>> headerList)
		{
			// Reads only the header of a user-chosen file and fills headerList with five labelled
			// entries in this order: Name, Version, FileType, File Version, Localization. The
			// database, folder and name are left untouched. On cancel, a missing file, a null
			// header or an exception, the list stays empty and false is returned.
			headerList = new List<KeyValuePair<string, string>>();
			bool retVal = false;
			FileStream fileStream = null;
			BinaryReader binaryReader = null;
			try
			{
				OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "NORBEVIA/DrawingShop File(*.mgd)|*.mgd|All File(*.*)|*.*||";
                dlg.DefaultExt = "mgd";
                dlg.FilterIndex = 1;
				dlg.Title = "Please select a MGD file";
				dlg.InitialDirectory = CrrentFilePath;
				dlg.RestoreDirectory = true;
				if (dlg.ShowDialog() == DialogResult.OK && System.IO.File.Exists(dlg.FileName))
				{
					fileStream = new FileStream(dlg.FileName, FileMode.Open,
					   FileAccess.Read, FileShare.Read);
					binaryReader = new BinaryReader(fileStream);


					MGGFIleHdr fileHAader = MGGFIleHdr.Read(binaryReader, true);
					if (fileHAader != null)
					{
						KeyValuePair<string,string> data = new KeyValuePair<string,string>("Name", fileHAader.SoftName);
						headerList.Add(data);

						int major = (fileHAader.SoftVersion >> 24);
						int minor = fileHAader.SoftVersion - (major << 24) >> 16;
						int build = fileHAader.SoftVersion - (major << 24) - (minor << 16) >> 8;
						int revision = fileHAader.SoftVersion - (major << 24) - (minor << 16) - (build << 8);
						data = new KeyValuePair<string, string>("Version", string.Format("{0}.{1}.{2}.{3}" ,major, minor, build, revision));
						headerList.Add(data);

						// Only a FileType of exactly 0 reports Commercial; any other value reports
						// Trial.
						string localeFlag = fileHAader.FileType == 0 ? "Commercial" : "Trial";
						data = new KeyValuePair<string, string>("FileType", localeFlag);
						headerList.Add(data);

						data = new KeyValuePair<string, string>("File Version", fileHAader.FileVersion.ToString());
						headerList.Add(data);

						string strVersion = string.Empty;
						// Reserve1 is matched against the two named LocalType members; any other
						// value reports NONE.
						switch (fileHAader.Reserve1)
						{
							case (int)FileVersion.LocalType.JAPAN: strVersion = "Japan"; break;
							case (int)FileVersion.LocalType.TAIWAN: strVersion = "Taiwan"; break;
							default: strVersion = "NONE"; break;

						}
						data = new KeyValuePair<string, string>("Localization", strVersion);
						headerList.Add(data);

						retVal = true;
					}
				}


			}
			catch (Exception e)
			{
				MessageBox.Show(e.Source + e.Message);
			}
			finally
			{
				if (binaryReader != null)
					binaryReader.Close();
				if (fileStream != null)
					fileStream.Close();
			}

			return retVal;
		}
    }
}//end of namespace
