/*
 * Defines a wall element: an HzEntity whose Kind is EntityKindEnum.WX and that carries an extra
 * WallKey. The constructors forward to the matching HzEntity constructor and then force the kind
 * to WX. Read and Write add WallKey after all the base fields.
 */
using DBMS.AppDB.DataClass.Model.Enums;



namespace DBMS.AppDB.DataClass.Model
{
	public class WallEle : HzEntity
	{
		// Begin Spr Retaining Wall Nodes 확장요소
		protected int m_iWallKey;
		public int WallKey
		{
			get{ return m_iWallKey; }
			set{ m_iWallKey = value; }
		}
		// End Spr Retaining Wall Nodes 확장요소

		#region WallEle
		public WallEle()
		{
			// HzEntity's default constructor has already run the override of Initialize, which set
			// WX, so this assignment repeats it.
			m_iKind = EntityKindEnum.WX;
		}
		public WallEle( int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID )
		:base( iNodeIDL, iNodeIDR, iSecID, iAxisID )
		{
			m_iKind = EntityKindEnum.WX;
		}
		public WallEle( int iNum, int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID )
		:base( iNum, iNodeIDL, iNodeIDR, iSecID, iAxisID )
		{
			m_iKind = EntityKindEnum.WX;
		}
		public WallEle( int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc )
		:base( iNodeIDL, iNodeIDR, iSecID, iAxisID, dEc )
		{
			m_iKind = EntityKindEnum.WX;
		}
		public WallEle( int iNum, int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc )
		:base( iNum, iNodeIDL, iNodeIDR, iSecID, iAxisID, dEc )
		{
			m_iKind = EntityKindEnum.WX;
		}
		public WallEle( int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc, double dElv )
		:base( iNodeIDL, iNodeIDR, iSecID, iAxisID, dEc, dElv )
		{
			m_iKind = EntityKindEnum.WX;
		}
		public WallEle( int iNum, int iNodeIDL, int iNodeIDR, int iSecID, int iAxisID, double dEc, double dElv )
		:base( iNum, iNodeIDL, iNodeIDR, iSecID, iAxisID, dEc, dElv )
		{
			m_iKind = EntityKindEnum.WX;
		}

		/// <summary>
		/// The four-argument base constructor sets fixity to true, slope to false and the node Z
		/// values to zero. Only the fields listed below are copied afterwards. The original node
		/// IDs, fixity flags, Angle, slope data and reference key are not copied from the source.
		/// </summary>
		public WallEle( WallEle bem )
		:base( bem.m_iNodeIDL, bem.m_iNodeIDR, bem.m_iSecID, bem.m_iAxisID )
		{
			m_iNum = bem.m_iNum;
			m_iKind = bem.m_iKind;
			m_iMatID = bem.m_iMatID;
			m_iSecID = bem.m_iSecID;
			m_strName = bem.m_strName;
			m_iAxisID = bem.m_iAxisID;
			m_dEc = bem.m_dEc;
			m_dElvL = bem.m_dElvL;
			m_dElvR = bem.m_dElvR;
			m_bBoundaryLU = bem.m_bBoundaryLU;
			m_bBoundaryRD = bem.m_bBoundaryRD;

			m_iWallKey = bem.m_iWallKey;
		}
		#endregion		//WallEle

		#region Virtual Member
		/// <summary>
		/// The base resets the shared fields first; Kind and WallKey are then set for this type.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize ();
			m_iKind = EntityKindEnum.WX;

			m_iWallKey = 0;
		}
		public override string ToString()
		{
			return string.Format( "{0}, Kind = {1}, WallnKey = {2}" , base.ToString() , m_iKind, m_iWallKey );
		}

		public override void Read(System.IO.BinaryReader myBinaryReader)
		{
			base.Read (myBinaryReader);

			// The stored integer is passed through Const.ConvertEntityKey, so the value held after
			// reading may differ from the value in the stream. Write stores m_iWallKey as it is.
			m_iWallKey = Const.ConvertEntityKey( myBinaryReader.ReadInt32() );
		}

		public override void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			base.Write (myBinaryWriter);

			// Written last, after every base field, matching the order Read expects.
			myBinaryWriter.Write( m_iWallKey );
		}
		#endregion		//Virtual Member
	}
}
