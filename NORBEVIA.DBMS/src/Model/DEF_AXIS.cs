/// [ VER.7.7A ] /////////////////////////////////////////////////////

using NORBEVIA.MathLib;
using System;
using System.Windows.Forms;
using System.IO;




using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Parameters;

namespace DBMS.AppDB.DataClass.Model
{
	// DEF
	internal class DEF_AXIS
	{
		/// <summary>
		/// Pool size used both by ClassAxisInfo.GetDataPoolSize and as the capacity of the
		/// DataPoolAxis key list, so changing it changes both.
		/// </summary>
		public const int D_HASH_SIZE_AXIS	= 500;
		
		#region << Constructor&Destructor >>
		
		/// <summary>
		/// Constructor
		/// </summary>
		private DEF_AXIS() 
		{ 
		}

        #endregion
	}
    #region Axis-Description
    /// <summary>
    /// 축(Axis)을 정의하는 구조체(Class) 입니다.
    /// </summary>
    public class Axis
	{
		#region << Member Variables >>

		/// <summary>
		/// Axis number, zeroed by Initialize and the first field written by Write and read by Read.
		/// </summary>
		protected int		m_iNum;			            // Number
        protected string    m_strPrefix;                // Name Prefix
        protected string    m_strScript;                // Name Script
		/// <summary>
		/// Subscript flag; Initialize does not reset it, but the copy constructor, Read and Write
		/// all carry it.
		/// </summary>
		protected bool		m_bIsSubScript;
		protected int		m_iShapeType;		        // Axis Shape Type
		protected int		m_iNodeIDC;		            // Node Count
		/// <summary>
		/// Node keys in drawing order; StartNode, EndNode, Angle and CalcDirection treat the first
		/// and last entries as the two ends of the axis.
		/// </summary>
		protected T_Key_List m_listNodeIDs;             // 축 그리는 순서번호로 들어있는 노드 KEY

        public bool ShowEndSymbol;

        public bool ShowStartSymbol;

        /// <summary>
        /// Axis angle from Geo2D.GetAngle, set only by CalcDirection, the copy constructor and
        /// Read; Direction exposes it read-only.
        /// </summary>
        protected double _direction;

        /// <summary>
        /// When true, GetStartPoint and GetEndPoint take the first and last node positions; when
        /// false they work from the stored _pointStart and _pointEnd.
        /// </summary>
        private bool _isAutoAxis = true;
        private Point2D _pointStart;
        private Point2D _pointEnd;
        private bool _isHide;

        #endregion

        #region << Constrcutor/Destructor >>
        /// <summary>
        /// Default Constructor
        /// </summary>
        public Axis()
		{
			// Every constructor runs Initialize first, so m_listNodeIDs exists before any keys are
			// added.
			Initialize();
		}

        /// <summary>
        /// overload Constructor
        /// </summary>
        public Axis(T_Key_List listNodeIDs)
        {
            Initialize();

            // A null list leaves the empty list from Initialize; keys are copied one by one, so
            // later changes to the caller's list do not reach this axis.
            if (listNodeIDs == null) return;
            foreach (var key in listNodeIDs)
                m_listNodeIDs.Add(key);
        }

        /// <summary>
        /// overload Constructor
        /// </summary>
        public Axis(int num, T_Key_List listNodeIDs)
        {
            Initialize();

            m_iNum = num;

            // Num is assigned before the null check, so it is kept even when the list is null.
            if (listNodeIDs == null) return;
            foreach (var key in listNodeIDs)
                m_listNodeIDs.Add(key);
        }

        /// <summary>
        /// overload Constructor
        /// </summary>
        public Axis(int num, string prefix, string script, T_Key_List listNodeIDs)
        {
            Initialize();

            m_iNum          = num;
            m_strPrefix     = prefix;
            m_strScript     = script;

            if (listNodeIDs == null) return;
            foreach (var key in listNodeIDs)
                m_listNodeIDs.Add(key);
        }

        /// <summary>
        /// overload Constructor
        /// </summary>
        public Axis(int ShapeType, int NodeIDC, T_Key_List listNodeIDs)
        {
            Initialize();

            m_iShapeType	= ShapeType;
            m_iNodeIDC		= NodeIDC;

            if (listNodeIDs == null) return;
            foreach (var key in listNodeIDs)
                m_listNodeIDs.Add(key);
        }

        /// <summary>
        /// overload Constructor
        /// </summary>
        public Axis(int num, int ShapeType, int NodeIDC, T_Key_List listNodeIDs)
        {
            Initialize();

            m_iNum			= num;
            m_iShapeType	= ShapeType;
            m_iNodeIDC		= NodeIDC;

            if (listNodeIDs == null) return;
            foreach (var key in listNodeIDs)
                m_listNodeIDs.Add(key);
        }

        /// <summary>
        /// overload Constructor
        /// </summary>
        public Axis(int num, string prefix, string script, int ShapeType, int NodeIDC, T_Key_List listNodeIDs)
        {
            Initialize();

            m_iNum			= num;
            m_strPrefix     = prefix;
            m_strScript     = script;
            m_iShapeType	= ShapeType;
            m_iNodeIDC		= NodeIDC;

            if (listNodeIDs == null) return;
            foreach (var key in listNodeIDs)
                m_listNodeIDs.Add(key);
        }

        /// <summary>
        /// overload Constructor
        /// </summary>
        public Axis(Axis axis)
        {
            this.Initialize();
            this.m_iNum         = axis.m_iNum;
            this.m_strPrefix    = axis.m_strPrefix;
            this.m_strScript    = axis.m_strScript;
            this.m_iShapeType   = axis.m_iShapeType;
            this.m_iNodeIDC     = axis.m_iNodeIDC;
            this.m_bIsSubScript = axis.m_bIsSubScript;

            // The node list is rebuilt element by element, so the copy owns its own T_Key_List
            // instead of sharing the source's.
            this.m_listNodeIDs.Clear();
            foreach (var key in axis.m_listNodeIDs)
                this.m_listNodeIDs.Add(key);

            this.ShowStartSymbol=axis.ShowStartSymbol;
            this.ShowEndSymbol=axis.ShowEndSymbol;

            // The stored direction is copied as is, not recomputed from the nodes.
            _direction = axis.Direction;
            _isAutoAxis = axis._isAutoAxis;
            _pointStart = axis._pointStart;
            _pointEnd = axis._pointEnd;
            _isHide = axis._isHide;
        }

        #endregion
        #region << Property >>

        /// <summary> 초기화
        public void Initialize()
        {
			m_iNum			= 0;
            m_strPrefix     = string.Empty;
            m_strScript     = string.Empty;
			m_iShapeType	= 0;
			m_iNodeIDC		= 0;
			// An existing list is kept and not cleared, which is why the copy constructor clears
			// it itself.
			if(m_listNodeIDs == null) m_listNodeIDs = new T_Key_List();

			// Defaults: start symbol shown, end symbol hidden.
			ShowStartSymbol =true;
			ShowEndSymbol=false;

            _direction = 0;
            _isAutoAxis = true;
            // m_bIsSubScript, _pointStart and _pointEnd are left untouched here.
            _isHide = false;
        }
        /// <summary> 축 번호
        public int Num
		{
			get { return m_iNum; }			
			set { m_iNum = value; }
		}
        /// <summary> 축 이름
        public string Name
        {
            // Concatenation of prefix and script, e.g. prefix "X" and script "1" give "X1"; there
            // is no setter, so change the parts instead.
            get { return m_strPrefix + m_strScript; }
        }
        /// <summary> 축 이름(접두어)
        public string NamePrefix
        {
            get { return m_strPrefix; }
            set { m_strPrefix = value; }
        }

        public string NameScript
        {
            get { return m_strScript; }
            set { m_strScript = value; }
        }
        /// <summary> 축 모양의 종류
		public int ShapeType
		{
			get { return m_iShapeType; }
			set { m_iShapeType = value; }
		}
        /// <summary> 축을 그리기 위한 노드 목록을 포함하고있는 노드 개수
		public int NodeIDC
		{
			get { return m_iNodeIDC; }
			set { m_iNodeIDC = value; }
		}
        /// <summary> 축을 그리기 위한 노드 목록을 포함하고있는 노드 KEY 값
        public T_Key_List NodeIDs
		{
			// The setter stores the given reference itself, so the axis then shares the caller's
			// list.
			get { return m_listNodeIDs; }
			set { m_listNodeIDs = value; }
		}
        public bool IsAutoAxis
        {
            get { return _isAutoAxis; }
            set { _isAutoAxis = value; }
        }
        public bool IsHide
        {
            get { return _isHide; }
            set { _isHide = value; }
        }
        public Point2D PointStart
        {
            get { return _pointStart; }
            set { _pointStart = value; }
        }
        public Point2D PointEnd
        {
            get { return _pointEnd; }
            set { _pointEnd = value; }
        }
        public double Direction
        {
            get { return _direction; }
        }
		public bool IsSubScript
		{
			get { return m_bIsSubScript; }
			set { m_bIsSubScript=value; }
		}
        #endregion

        #region << Public Method >>

        /// <summary> 축이 처음으로 시작하는 축시작점 노드 반환
        public Node StartNode()
        {
            // Expects at least one key; returns null when DBManager cannot find the node.
            Node Node=null;
            if (DBManager.Instance.GetNode(m_listNodeIDs[0], ref Node))
                return Node;
            else
                return null;
        }

        /// <summary> 축이 마지막으로 끝나는 축끝점 노드 반환
        public Node EndNode()
        {
            Node Node=null;
            // Uses the last key; with a single key StartNode and EndNode return the same node.
            if(DBManager.Instance.GetNode(m_listNodeIDs[m_listNodeIDs.Count-1],ref Node))
                return Node;
            else
                return null;
        }

		/// <summary> 축의 각도 계산
		public double Angle()
		{
            // Fewer than two nodes give an angle of 0.
            if (m_listNodeIDs.Count < 2)
                return 0.0;

            Node Nd1=null;
            Node Nd2=null;
			// The section direction setting picks the order: UP_LEFT measures from the first node
			// to the last, any other value from the last to the first.
			switch(ParaManager.Instance.SectionStyle.DirectionEtc.SectionDirection)
			{
				case Parameters.Enums.HzEntityNameLocation.UP_LEFT:
					DBManager.Instance.GetNode(m_listNodeIDs[0],ref Nd1);
					DBManager.Instance.GetNode(m_listNodeIDs[m_listNodeIDs.Count-1],ref Nd2);
					break;
				default:
					DBManager.Instance.GetNode(m_listNodeIDs[m_listNodeIDs.Count-1],ref Nd1);
					DBManager.Instance.GetNode(m_listNodeIDs[0],ref Nd2);
					break;
			}

			return MathTool.Degree(Nd1.X,Nd1.Y,Nd2.X,Nd2.Y);
		}

		/// <summary> 축의 각도(Radian) 계산
		public double AngleRadian()
		{
			// Angle is in degrees; e.g. 90 becomes PI/2, about 1.5708.
			return this.Angle()*Math.PI/180.0;
		}

        public void CalcBothPoints(double dist)
        {
        }

        /// <summary> 축을 그리기 위한 노드들을 찾아서 축의 시작노드에서 끝노드순으로 정렬
        public void SortingNodesAll()
        {
            //////////////////////////////////////////////////////////////////////////
            /// 축 Sorting
            /// 축상에 여러개의 노드가 있는 경우에, 
            /// 축을 이루는 노드순까지 정렬해야함
            //////////////////////////////////////////////////////////////////////////

            if (m_listNodeIDs.Count == 0)
                return;

            // Sorting must come first because CalcDirection reads the first and last entries of
            // the reordered list.
            SortingNodes("xy");
            CalcDirection();
        }

        #endregion

        #region << Private Method >>

        private void CalcDirection()
        {
            // With fewer than two nodes the previous _direction is kept.
            if (m_listNodeIDs.Count > 1)
            {
                Node StartNode = null;
                Node EndNode = null;
                // Same ordering rule as Angle, so Direction and Angle follow the same section
                // direction setting.
                switch (ParaManager.Instance.SectionStyle.DirectionEtc.SectionDirection)
                {
                    case Parameters.Enums.HzEntityNameLocation.UP_LEFT:
                        DBManager.Instance.GetNode(m_listNodeIDs[0], ref StartNode);
                        DBManager.Instance.GetNode(m_listNodeIDs[m_listNodeIDs.Count - 1], ref EndNode);
                        break;
                    default:
                        DBManager.Instance.GetNode(m_listNodeIDs[m_listNodeIDs.Count - 1], ref StartNode);
                        DBManager.Instance.GetNode(m_listNodeIDs[0], ref EndNode);
                        break;

                }
                    _direction=Geo2D.GetAngle(EndNode.X - StartNode.X, EndNode.Y - StartNode.Y);
            }
        }

        private bool IsPositiveDirection()
        {
            //x,y좌표에 의한 판별

            Node start=StartNode();
            Node end=EndNode();

            // True when dx and dy share a sign or either is zero: dx=3, dy=2 gives 6, true; dx=-3,
            // dy=2 gives -6, false.
            if((end.X-start.X)*(end.Y-start.Y)>=0)
                return true;
            else
                return false;

        }
		/// <summary> 축을 그리기 위한 노드 중 시작노드와 끝노드 중간에 있는 노드들에 대해서 시작노드와 끝노드 수직방향으로 떨어지는 정도에 따라 정렬
		private void SortingNodes(string dir)
		{
			Node Nd1=null;
			Node Nd2=null;

			DBManager.Instance.GetNode(m_listNodeIDs[0],ref Nd1);
            DBManager.Instance.GetNode(m_listNodeIDs[m_listNodeIDs.Count-1], ref Nd2);
            
			// 기준이 되는 두 노드:Node1(↙), Node2(↗)
            // 기준이 되는 두 노드를 잇는 선에서 수직방향으로 떨어진 값을 기준으로 정렬
			Vector2D Vtr = new Vector2D(Nd2.X-Nd1.X,Nd2.Y-Nd1.Y);
			Point2D PntRef= new Point2D(Nd1.X, Nd1.Y);
			// Pnt is the first node plus the first-to-last vector rotated 90 degrees, so
			// PntRef–Pnt is the line perpendicular to the axis through the first node, and the
			// distance to it measures how far along the axis each node lies.
			Point2D Pnt = Vtr.RotateR90 + PntRef;

			// 노드 담을 리스트
			DoubleObjList dList = new DoubleObjList();
			
			// 이 루프에서는 PntRef, Pnt 에 대한 수직거리 DoubleObjList 에 담음
			for (int i = 0; i < m_listNodeIDs.Count; ++i)
			{
				// i 번째 노드 ID
				int iID = m_listNodeIDs[i];
				// Nd1 is reused as scratch here; a key whose node cannot be found is skipped and
				// therefore dropped when m_listNodeIDs is rebuilt below.
				if (!DBManager.Instance.GetNode(iID, ref Nd1))
                    continue;

                Point2D Pnt1 = new Point2D(Nd1.X, Nd1.Y);
				double dTmp = Geo2D.GetLength(PntRef, Pnt, Pnt1);
				dList.Add(dTmp, iID);
			}
			// 여까지가 i 개 노드로 PntRef, Pnt 에 대한 수직거리 DoubleObjList 에 담는 과정
			
			// 여기서 정렬해서 순서를 알아낸다
			dList.Sort();

            //////////////////////////////////////////////////////////////////////////
            /// 정리		: dList 에 노드번호 대응되도록 저장함(아직 순서화된 것이 아님)
            // 딱 2개인 경우 여기까지는 맞음.. 이제 나누어서 알아내므로
            //////////////////////////////////////////////////////////////////////////

			// 정렬된 마지막 리스트를 가져옴
			int iStartNodeID = (int)dList.FirstObject;
			// After the ascending sort the first and last objects are the two extreme nodes along
			// the axis.
			int iEndNodeID = (int)dList.EndObject;

			// 시작노드와 끝노드를 잇는 단일 축 리스트 역 순으로 정렬(수직거리 기준)
			DBManager.Instance.GetNode(iStartNodeID, ref Nd1);
			DBManager.Instance.GetNode(iEndNodeID, ref Nd2);
			
			// Angle of the line between the two extreme nodes, in radians, which decides whether
			// the order is flipped.
			double dRadian = Geo2D.GetAngle(Nd2.X-Nd1.X, Nd2.Y-Nd1.Y);

			// 1,4 분면 대각선 축일경우 리스트를 역순으로 정렬
			// 2,3 분면인 경우는 정순을 유지함
			if (dRadian > (Math.PI * 0.75) && dRadian < (Math.PI + Math.PI*0.75))
			{
				// Reversed only when the angle is strictly between 0.75·PI and 1.75·PI; e.g. an
				// angle of PI (pointing toward -x) reverses the order, while 0 or 1.8·PI keeps it.
				dList.SortReverse();
			}

			// 따라서 결국 dList 는 정순 또는 역순으로 정렬된 상태가 됨

            //////////////////////////////////////////////////////////////////////////
			/// 시작,끝 노드 이외의 모든 노드에 대하여 정렬이 끝난 후 
			//////////////////////////////////////////////////////////////////////////

			// 맨 처음 m_listNodeIDs 했던 작업과 유사함
			m_listNodeIDs.Clear();
			// The rebuilt list follows dList order, which becomes the drawing order used by
			// StartNode and EndNode.
			for (int i = 0; i < dList.Count; ++i)
			{
				int iID = dList.GetObjInt(i);
				m_listNodeIDs.Add(iID);
			}
		}

		/// <summary>
		/// Ascending bubble sort of dList that swaps keyList entries at the same indexes, so each
		/// key stays paired with its value; keyList must be at least as long as dList.
		/// </summary>
		private void SortingDoubleList(DoubleList dList, ref T_Key_List keyList)
		{
			for (int i=0; i<dList.Count; ++i)
			{
				for (int j=dList.Count-1; j>=i+1; --j)
				{
					double dPrv = (double)dList[j];
					double dNext = (double)dList[j-1];

					int iPrv = keyList[j];
					int iNext = keyList[j-1];

					if (dPrv < dNext)
					{
						dList[j] = dNext;
						dList[j-1] = dPrv;
						keyList[j] = iNext;
						keyList[j-1] = iPrv;
					}
				}
			}
		}

		private void SortingDoubleList(DoubleList dList, ref T_Key_List keyList, int startKeyIndex, int count)
		{
			DoubleList		currentdList = new DoubleList();

			for (int i=0; i<dList.Count; ++i)
			{
				// The key index starts at the window's last slot and steps down with j, so when
				// dList.Count equals count it equals startKeyIndex + j; e.g. startKeyIndex 5,
				// count 3, j 2 gives key index 7.
				int iCurrentKeyIndex = startKeyIndex+count-1;

				for (int j=dList.Count-1; j>=i+1; --j)
				{
					double dPrv = (double)dList[j];
					double dNext = (double)dList[j-1];

					int iPrv = keyList[iCurrentKeyIndex];
					int iNext = keyList[iCurrentKeyIndex -1];

					if (dPrv < dNext)
					{
						dList[j] = dNext;
						dList[j-1] = dPrv;
						keyList[iCurrentKeyIndex] = iNext;
						keyList[iCurrentKeyIndex - 1] = iPrv;
					}

					iCurrentKeyIndex -= 1;
				}
			}
		}
		#endregion
        #region << Override methods >>

        /// <summary>
		/// Class -> String
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string sTmpForm;
			string sOut;

			sTmpForm = "Num = {0}, Name = '{1}', SharpType = {2}, NodeIDC = {3}, NodeIDs = {4}";
			sOut = string.Format(sTmpForm, m_iNum, Name, m_iShapeType, m_iNodeIDC, m_listNodeIDs.ToString());

			return sOut;
		}
        #endregion
        #region << Read & Write >>

        /// <summary>
		/// File -> Data(Instance)
		/// </summary>
		/// <param name="myBinaryReader"></param>
		public static Axis Read(BinaryReader myBinaryReader)
		{
			// Fields are read in exactly the order Write emits them; a change to one must be
			// mirrored in the other.
			Axis	rData = new Axis();

			rData.m_iNum		= myBinaryReader.ReadInt32();
            rData.m_strPrefix = myBinaryReader.ReadString();
            rData.m_strScript = myBinaryReader.ReadString();
			rData.m_bIsSubScript = myBinaryReader.ReadBoolean();
			rData.m_iShapeType	= myBinaryReader.ReadInt32();
			rData.m_iNodeIDC	= myBinaryReader.ReadInt32();
			rData.ShowStartSymbol=myBinaryReader.ReadBoolean();
			rData.ShowEndSymbol=myBinaryReader.ReadBoolean();

			// These two values are read only to advance the stream past the two slots Write fills
			// with false and 0.
			float fOld_Temp_Angle=myBinaryReader.ReadBoolean() ? 0.0f : 1.0f;
			int iOld_Type=myBinaryReader.ReadInt32();

			// The node list is replaced by the freshly read list, not merged into the one from the
			// constructor.
			rData.m_listNodeIDs = T_Key_List.Read(myBinaryReader);
            // Only files whose header version is at least this value carry direction, auto flag,
            // end points and hide flag; for older files _direction stays 0 from Initialize and the
            // rest get defaults.
            if (File.MGDFile.INST.FileHeader.FileVersion >= 2010062800)
            {
                rData._direction = myBinaryReader.ReadDouble();
                rData._isAutoAxis = myBinaryReader.ReadBoolean();
                rData._pointStart = Point2D.Read(myBinaryReader);
                rData._pointEnd = Point2D.Read(myBinaryReader);
                rData._isHide = myBinaryReader.ReadBoolean();
            }
            else
            {
                rData._isAutoAxis = true;
                rData._pointStart = new Point2D();
                rData._pointEnd = new Point2D();
                rData._isHide = false;
            }
			return rData;
		}

		/// <summary>
		/// Data(Instance) -> File
		/// </summary>
		/// <param name="myBinaryWriter"></param>
		public void Write(BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(m_iNum);
			myBinaryWriter.Write(m_strPrefix);
 			myBinaryWriter.Write(m_strScript);
			myBinaryWriter.Write(m_bIsSubScript);
			myBinaryWriter.Write(m_iShapeType);
			myBinaryWriter.Write(m_iNodeIDC);
			myBinaryWriter.Write(ShowStartSymbol);
			myBinaryWriter.Write(ShowEndSymbol);
			// Fixed values keep the layout Read expects in the two slots it skips.
			myBinaryWriter.Write(false);//leftangle
			myBinaryWriter.Write(0);//NodeType_Old
			m_listNodeIDs.Write(myBinaryWriter);
            // Write always emits these trailing fields, which Read reads only for newer header
            // versions.
            myBinaryWriter.Write(_direction);
            myBinaryWriter.Write(_isAutoAxis);
            _pointStart.Write(myBinaryWriter);
            _pointEnd.Write(myBinaryWriter);
            myBinaryWriter.Write(_isHide);
        }
        #endregion

        #region << 추가 메서드 >>

        /// <summary> 자동배치아니면 시작점 구함
        public Point2D GetStartPoint()
        {
            // Auto axes take the start node's coordinates directly.
            if (IsAutoAxis)
            {
                Node node = StartNode();
                return new Point2D(node.X, node.Y);
            }
            else
            {
                // For a manual axis with RemainAxisLength off and at least two nodes, the start
                // node is projected onto the stored line _pointStart–_pointEnd; otherwise the
                // stored point is returned unchanged.
                if(!ParaManager.Instance.RemainAxisLength&&m_listNodeIDs.Count>1)
                {
                    Node node = StartNode();
                    Point2D pt=new Point2D(node.X, node.Y);
                    return Geo2D.GetProjectedPoint(_pointStart, _pointEnd, pt);
                }

                return _pointStart;
            }
        }

        /// <summary> 자동배치아니면 끝점 구함
        public Point2D GetEndPoint()
        {
            if (IsAutoAxis)
            {
                Node node = EndNode();
                return new Point2D(node.X, node.Y);
            }
            else
            {
                // Same rule as GetStartPoint, applied to the end node.
                if (!ParaManager.Instance.RemainAxisLength && m_listNodeIDs.Count > 1)
                {
                    Node node = EndNode();
                    Point2D pt = new Point2D(node.X, node.Y);
                    return Geo2D.GetProjectedPoint(_pointStart, _pointEnd, pt);
                }

                return _pointEnd;
            }
        }
        #endregion

    }
    #endregion
}
