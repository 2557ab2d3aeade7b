/*
 * Sets the BoundaryRD or BoundaryLU flag on the beam elements and walls that
 * MathTool.MaxClosedPoly returns as boundaries of a floor. Execute gathers every floor key and
 * runs Generate once per floor. Generate loads the floor's beam elements and walls and collects
 * their node coordinates and end-node pairs into four hashtables. It passes these to
 * MathTool.MaxClosedPoly, then walks each returned member list in order, following the shared
 * nodes. Every lookup and flag write goes through the DBManager singleton.
 */
using System;

using DBMS.AppDB.DataClass;
using System.Collections;
using Model = DBMS.AppDB.DataClass.Model;

namespace DataConverter.After
{
    public class GenerateBoundaryMember
    {
        public GenerateBoundaryMember()
        {
        }

        /// <summary>
        /// Floors are processed one at a time, in the order GetFloorAllKeys fills the key list.
        /// </summary>
        public static void Execute()
        {
            DBMS.AppDB.DataClass.Types.T_Key_List floorKeyList = new DBMS.AppDB.DataClass.Types.T_Key_List();
            DBMS.AppDB.DataClass.DBManager.Instance.GetFloorAllKeys( ref floorKeyList );
            foreach( int idFlr in floorKeyList )
            {
                DataConverter.After.GenerateBoundaryMember.Generate( idFlr );
            }
        }

        public static void Generate( int iCurFlrID )
        {
            // An unknown floor id leaves everything unchanged.
            if( !DBManager.Instance.ExistFloor( iCurFlrID ) )
                return;

            // 층 정보 불러오기.
            Model.Floor currentFlr = null;
            DBManager.Instance.GetFloor( iCurFlrID, ref currentFlr );

            Int32 iIdL = 0, iIdR = 0;

            // 층 영역 갖고 오는 부분.
            // 층구조 정보 읽어옴 ( 보, 벽체만 ).
            Model.BemEle bemTemp = null;
            Model.Node nodeTemp = null;
            Model.Node nodeTemp1 = null;

            // 현재 선행정보에서 Closed Polygon 찾는 방식이 특정 정점도 체크하기 때문에 맵에 담는다.

            Hashtable keyNx = new Hashtable();
            Hashtable keyNy = new Hashtable();
            Hashtable keyEN = new Hashtable();
            Hashtable valEN = new Hashtable();

            // bemTemp, nodeTemp and nodeTemp1 are reused across iterations; each Get call
            // overwrites them through ref.
            foreach( Int32 key in currentFlr.BemEleKeys )
            {
                DBManager.Instance.GetBemEle( key, ref bemTemp );

                iIdL = bemTemp.NodeIDL;
                iIdR = bemTemp.NodeIDR;

                DBManager.Instance.GetNode( iIdL, ref nodeTemp );
                DBManager.Instance.GetNode( iIdR, ref nodeTemp1 );

                if( !keyNx.ContainsKey( iIdL ) )
                    keyNx.Add( iIdL, nodeTemp.X );
                if( !keyNx.ContainsKey( iIdR ) )
                    keyNx.Add( iIdR, nodeTemp1.X );
                if( !keyNy.ContainsKey( iIdL ) )
                    keyNy.Add( iIdL, nodeTemp.Y );
                if( !keyNy.ContainsKey( iIdR ) )
                    keyNy.Add( iIdR, nodeTemp1.Y );

                if( !keyEN.ContainsKey( key ) )
                    keyEN.Add( key, iIdL );
                if( !valEN.ContainsKey( key ) )
                    valEN.Add( key, iIdR );
            }

            Model.Wall wallTemp = null;

            foreach( Int32 key in currentFlr.WallKeys )
            {
                DBManager.Instance.GetWall( key, ref wallTemp );

                iIdL = wallTemp.NodeIDL;
                iIdR = wallTemp.NodeIDR;

                DBManager.Instance.GetNode( iIdL, ref nodeTemp );
                DBManager.Instance.GetNode( iIdR, ref nodeTemp1 );

                if( !keyNx.ContainsKey( iIdL ) )
                    keyNx.Add( iIdL, nodeTemp.X );
                if( !keyNy.ContainsKey( iIdL ) )
                    keyNy.Add( iIdL, nodeTemp.Y );
                if( !keyNx.ContainsKey( iIdR ) )
                    keyNx.Add( iIdR, nodeTemp1.X );
                if( !keyNy.ContainsKey( iIdR ) )
                    keyNy.Add( iIdR, nodeTemp1.Y );

                if( !keyEN.ContainsKey( key ) )
                    keyEN.Add( key, iIdL );
                if( !valEN.ContainsKey( key ) )
                    valEN.Add( key, iIdR );
            }

            ArrayList arBoundaries = new ArrayList();

            // The result is read below as ArrayLists of int member ids. Each list is walked in its
            // stored order.
            MathTool.MaxClosedPoly( keyNx, keyNy, keyEN, valEN, ref arBoundaries );

            if( arBoundaries.Count == 0 )
                return;
            for( int i = 0; i < arBoundaries.Count; i++ )
            {
                ArrayList arObjs = (ArrayList)arBoundaries[i];
                int sID = 0;

                // The walk starts at the NodeIDL of the boundary's first member. If that id is
                // neither a beam element nor a wall, sID stays 0 and the method returns, so later
                // entries of arBoundaries are not visited.
                int id = (int)arObjs[0];
                if( DBManager.Instance.IsEleBem( id ) )
                {
                    DBManager.Instance.GetBemEle( id, ref bemTemp );
                    sID = bemTemp.NodeIDL;
                }
                else if( DBManager.Instance.IsWall( id ) )
                {
                    DBManager.Instance.GetWall( id, ref wallTemp );
                    sID = wallTemp.NodeIDL;
                }

                if( sID == 0 )
                    return;

                // Each member is oriented by the node reached so far. If its NodeIDL equals sID,
                // it gets BoundaryRD and the walk moves to its NodeIDR; otherwise it gets
                // BoundaryLU and the walk moves to its NodeIDL. Example: A(L=1,R=2) then
                // B(L=3,R=2). sID starts at 1; A matches, so it gets RD and sID becomes 2. B's L
                // is 3, so it gets LU and sID becomes 3. Ids whose record does not exist are
                // skipped without moving sID.
                foreach( int item in arObjs )
                {
                    if( DBManager.Instance.IsEleBem( item ) )
                    {
                        if( DBManager.Instance.ExistBemEle( item ) )
                        {
                            DBManager.Instance.GetBemEle( item, ref bemTemp );

                            if( sID == bemTemp.NodeIDL )
                            {
                                bemTemp.BoundaryRD = true;
                                sID = bemTemp.NodeIDR;
                            }
                            else
                            {
                                bemTemp.BoundaryLU = true;
                                sID = bemTemp.NodeIDL;
                            }
                        }
                    }
                    else if( DBManager.Instance.IsWall( item ) )
                    {
                        if( DBManager.Instance.ExistWall( item ) )
                        {
                            DBManager.Instance.GetWall( item, ref wallTemp );

                            if( sID == wallTemp.NodeIDL )
                            {
                                wallTemp.BoundaryRD = true;
                                sID = wallTemp.NodeIDR;
                            }
                            else
                            {
                                wallTemp.BoundaryLU = true;
                                sID = wallTemp.NodeIDL;
                            }
                        }
                    }
                }
            }
        }
    }
}
