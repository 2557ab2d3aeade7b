/*
 * Holds two small records, and moves each of them to and from a binary stream: a set of four plain
 * strings, and a project status made of two flags and two file names. Each class has a static Read
 * that builds a fresh instance and an instance Write. Both walk the fields in one fixed order, so
 * a record written by Write reads back correctly through Read only while that order stays the same
 * on both sides.
 */
using System;
using System.IO;

namespace DBMS.AppDB.DataClass.Parameters
{
	/// <summary>
	/// 4个字符串结构体
	/// </summary>
    public class FourStringStruc
	{
		// 数据
		public string String1;
		public string String2;
		public string String3;
		public string String4;

		#region 构造函数
		/// <summary>
		/// Empty strings rather than null, so a default instance can be passed to Write, which
		/// cannot take null strings.
		/// </summary>
		public FourStringStruc()
		{
            String1 = string.Empty;
            String2 = string.Empty;
            String3 = string.Empty;
            String4 = string.Empty;
		}

        /// <summary>
        /// The arguments are stored as given; a null here makes Write throw ArgumentNullException
        /// from BinaryWriter.
        /// </summary>
        public FourStringStruc(string string1,string string2, string string3, string string4)
		{
			String1 = string1;
            String2 = string2;
            String3 = string3;
            String4 = string4;
		}
		#endregion

		#region 文件输入/输出 动作函数
		// 输入
		public static FourStringStruc Read(BinaryReader myBinaryReader)
		{
            // Each ReadString takes one length-prefixed string; a stream that ends early throws
            // EndOfStreamException and no instance is returned.
            FourStringStruc rStruct = new FourStringStruc();
            rStruct.String1 = myBinaryReader.ReadString();
            rStruct.String2 = myBinaryReader.ReadString();
            rStruct.String3 = myBinaryReader.ReadString();
            rStruct.String4 = myBinaryReader.ReadString();
			return rStruct;
		}

		// 输出
		public void Write(BinaryWriter myBinaryWriter)
		{
            myBinaryWriter.Write(String1);
            myBinaryWriter.Write(String2);
            myBinaryWriter.Write(String3);
            myBinaryWriter.Write(String4);
		}
		#endregion
	}

    /// <summary>
    /// 项目状态
    /// </summary>
    public class ProjectStatus
    {
        private bool _isByMember;
        /// <summary>
        /// 是否按构件计算
        /// </summary>
        public bool IsByMember
        {
            get { return _isByMember; }
            set { _isByMember = value; }
        }

        private bool _isAlignTopBeamSect;
        /// <summary>
        /// 梁截面尺寸顶对齐
        /// </summary>
        public bool IsAlignTopBeamSect
        {
            get { return _isAlignTopBeamSect; }
            set { _isAlignTopBeamSect = value; }
        }

        private string _importFileName;
        /// <summary>
        /// 导入文件名（pkpm）
        /// </summary>
        public string ImportFileName
        {
            get { return _importFileName; }
            set { _importFileName = value; }
        }

        private string _saveFileName;
        /// <summary>
        /// 保存的文件名（pibim）
        /// </summary>
        public string SaveFileName
        {
            get { return _saveFileName; }
            set { _saveFileName = value; }
        }

        /// <summary>
        /// The two flags keep their default of false; only the file names need setting to empty.
        /// </summary>
        public ProjectStatus()
        {
            _importFileName = String.Empty;
            _saveFileName = String.Empty;
        }

        #region 读写
        public static ProjectStatus Read(BinaryReader myBinaryReader)
        {
            ProjectStatus status = new ProjectStatus();
            // Two one-byte booleans, then two strings, exactly the order Write uses.
            status._isByMember = myBinaryReader.ReadBoolean();
            status._isAlignTopBeamSect = myBinaryReader.ReadBoolean();
            status._importFileName = myBinaryReader.ReadString();
            status._saveFileName = myBinaryReader.ReadString();
            return status;
        }
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(_isByMember);
            myBinaryWriter.Write(_isAlignTopBeamSect);
            myBinaryWriter.Write(_importFileName);
            myBinaryWriter.Write(_saveFileName);
        }
        #endregion
    }
}
