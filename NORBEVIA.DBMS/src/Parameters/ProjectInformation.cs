/*
 * Holds a project's descriptive record, made of nine paired-string entries plus a free-text
 * comment, and moves it to and from a binary stream. Read and Write handle the fields in one fixed
 * sequence: the nine entries from ProjName through HomePage, then the comment as a length-prefixed
 * string, then two 32-bit integers. A change to the sequence in one method must be mirrored in the
 * other, or previously written data will no longer line up.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Parameters

{
	/// <summary>
	/// ProjectInformation의 요약 설명입니다.
	/// </summary>
	public class ProjectInformation
	{
		/*
		---------------------
		CProjectInformation
		---------------------
		프로젝트의 기본정보

		*/
		#region Fields
		// 프로젝트 이름
		protected TwoStringStruc m_strProjName;
		// 설계자 성명
		protected TwoStringStruc m_strDesigner;
		// 소속 기관
		protected TwoStringStruc m_strCompany;
		/// <summary>
		/// Fourth entry in the serialized order, read and written between Company and Address.
		/// </summary>
		protected TwoStringStruc m_strRegistNum;
		// 주소
		protected TwoStringStruc m_strAddress;
		// 전화번호
		protected TwoStringStruc m_strTelephone;
		// Fax.
		protected TwoStringStruc m_strFax;
		// Email
		protected TwoStringStruc m_strEmail;
		// Home Page
		protected TwoStringStruc m_strHomePage;
		// 비고
		protected string m_strComment;
		#endregion

		///<summary>
		///<para>생성자이다.</para>
		///</summary>
		public ProjectInformation()
		{
			// Runs Initialize so a newly built instance starts with non-null entries and an empty
			// comment.
			Initialize();
		}

		public ProjectInformation(ProjectInformation projectinformation)
		{
		}

		///<summary>
		///<para>값들을 초기화시킨다.</para>
		///</summary>
		///<returns>void</returns>
		public void Initialize()
		{
			// Each entry is created only when missing, so calling Initialize again keeps the
			// existing entry objects and their contents, while the comment below is reset on every
			// call.
			if(m_strProjName == null) m_strProjName = new TwoStringStruc();
			if(m_strDesigner == null) m_strDesigner = new TwoStringStruc();
			if(m_strCompany == null) m_strCompany = new TwoStringStruc(); 
			if(m_strRegistNum == null) m_strRegistNum = new TwoStringStruc();
			if(m_strAddress == null) m_strAddress = new TwoStringStruc();
			if(m_strTelephone == null) m_strTelephone = new TwoStringStruc();
			if(m_strFax == null) m_strFax = new TwoStringStruc();
			if(m_strEmail == null) m_strEmail = new TwoStringStruc();
			if(m_strHomePage == null) m_strHomePage = new TwoStringStruc();
			
			// 비고
			m_strComment = string.Empty;
		}

		// 프로젝트 이름
		public TwoStringStruc ProjName
		{ 
			get { return m_strProjName; }
			set {m_strProjName = value;}
		}

		// 설계자 성명
		public TwoStringStruc Designer
		{ 
			get { return m_strDesigner; }
			set {m_strDesigner = value;}
		}

		// 소속 기관
		public TwoStringStruc Company
		{ 
			get { return m_strCompany; }
			set {m_strCompany = value;}
		}

		public TwoStringStruc RegistNum
		{ 
			get { return m_strRegistNum; }
			set {m_strRegistNum = value;}
		}

		// 주소
		public TwoStringStruc Address
		{ 
			get { return m_strAddress ; }
			set {m_strAddress = value;}
		}

		// 전화번호
		public TwoStringStruc Telephone
		{ 
			get { return m_strTelephone; }
			set {m_strTelephone = value;}
		}

		// Fax.
		public TwoStringStruc Fax
		{ 
			get { return m_strFax; }
			set {m_strFax = value;}
		}

		// Email
		public TwoStringStruc Email
		{ 
			get { return m_strEmail; }
			set {m_strEmail = value;}
		}

		// Home Page
		public TwoStringStruc HomePage
		{ 
			get { return m_strHomePage; }
			set {m_strHomePage = value;}
		}

		// 비고
		public string Comment
		{ 
			get { return m_strComment; }
			set {m_strComment = value;}
		}

		public static ProjectInformation Read(BinaryReader myBinaryReader)
		{
			// The default constructor fills every field first, and each one is then replaced by
			// the value read from the stream.
			ProjectInformation pi = new ProjectInformation();
			pi.m_strProjName = TwoStringStruc.Read(myBinaryReader);
			pi.m_strDesigner = TwoStringStruc.Read(myBinaryReader);
			pi.m_strCompany = TwoStringStruc.Read(myBinaryReader);
			pi.m_strRegistNum = TwoStringStruc.Read(myBinaryReader); 
			pi.m_strAddress = TwoStringStruc.Read(myBinaryReader);
			pi.m_strTelephone = TwoStringStruc.Read(myBinaryReader);
			pi.m_strFax = TwoStringStruc.Read(myBinaryReader);
			pi.m_strEmail = TwoStringStruc.Read(myBinaryReader);
			pi.m_strHomePage = TwoStringStruc.Read(myBinaryReader);
			// ReadString consumes the length-prefixed string that BinaryWriter.Write(string)
			// produces in Write.
			pi.m_strComment = myBinaryReader.ReadString();		
			// Both integers are read and discarded; they pair with the two zeros Write emits, so
			// the reader ends up positioned past this record.
			myBinaryReader.ReadInt32();//just has been added for hold memory 
			myBinaryReader.ReadInt32();

			return pi;
		}

		public void Write(BinaryWriter myBinaryWriter)
		{
			// Entries go out in the same order Read takes them in.
			m_strProjName.Write(myBinaryWriter);
			m_strDesigner.Write(myBinaryWriter);
			m_strCompany.Write(myBinaryWriter);
			m_strRegistNum.Write(myBinaryWriter);
			m_strAddress.Write(myBinaryWriter);
			m_strTelephone.Write(myBinaryWriter);
			m_strFax.Write(myBinaryWriter);
			m_strEmail.Write(myBinaryWriter);
			m_strHomePage.Write(myBinaryWriter);
			// After this string come two zeros; the literal 0 is an int, so each call writes four
			// bytes, matching the two ReadInt32 calls in Read.
			myBinaryWriter.Write(m_strComment);
			//just has been added for hold memory
			myBinaryWriter.Write(0);
			myBinaryWriter.Write(0);
		}
	}
}
