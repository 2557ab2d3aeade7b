/*
 * Keeps four lists of rebar spacing values, one each for beams, columns, vertical wall bars and
 * horizontal wall bars, and moves them to and from a binary stream. Construction fills every list
 * with the same default values through Initialize. Read and Write handle the lists in one fixed
 * order, beam, column, vertical wall, then horizontal wall, so a stream written by Write reads
 * back into the same properties. Changing the order in either method alone mixes up the lists when
 * reading.
 */
using System.Collections.Generic;
using System.IO;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class PrefRebarSpace
    {
        //< 보 - 간격 목록 >
        private T_Int_List _beamSpaceList;
        public T_Int_List BeamSpaceList
        {
            get { return _beamSpaceList; }
            set { _beamSpaceList = value; }
        }

        //< 기둥 - 간격 목록 >
        private T_Int_List _columnSpaceList;
        public T_Int_List ColumnSpaceList
        {
            get { return _columnSpaceList; }
            set { _columnSpaceList = value; }
        }

        //< 벽체 세로 - 간격 목록 >
        private T_Int_List _wallVertSpaceList;
        public T_Int_List WallVertSpaceList
        {
            get { return _wallVertSpaceList; }
            set { _wallVertSpaceList = value; }
        }

        //< 벽체 가로 - 간격 목록 >
        private T_Int_List _wallHorzSpaceList;
        public T_Int_List WallHorzSpaceList
        {
            get { return _wallHorzSpaceList; }
            set { _wallHorzSpaceList = value; }
        }

        //< Constructor >
        public PrefRebarSpace()
        {
            Initialize();
        }
        /// <summary>
        /// Assigns a new list to each field instead of clearing it, so a list reference taken
        /// earlier keeps its old contents.
        /// </summary>
        public void Initialize()
        {
            _beamSpaceList = new T_Int_List();
            // Seven defaults from 50 to 200 in steps of 25; each of the four lists gets its own
            // instance with these values.
            _beamSpaceList.AddRange(new int[] { 50, 75, 100, 125, 150, 175, 200 });

            _columnSpaceList = new T_Int_List();
            _columnSpaceList.AddRange(new int[] { 50, 75, 100, 125, 150, 175, 200 });

            _wallVertSpaceList = new T_Int_List();
            _wallVertSpaceList.AddRange(new int[] { 50, 75, 100, 125, 150, 175, 200 });

            _wallHorzSpaceList = new T_Int_List();
            _wallHorzSpaceList.AddRange(new int[] { 50, 75, 100, 125, 150, 175, 200 });
        }
        public static PrefRebarSpace Read(BinaryReader myBinaryReader)
        {
            PrefRebarSpace myPrefRebarSpace = new PrefRebarSpace();

            // Each list read here replaces the default list set by the constructor.
            myPrefRebarSpace.BeamSpaceList = T_Int_List.Read(myBinaryReader);
            myPrefRebarSpace.ColumnSpaceList = T_Int_List.Read(myBinaryReader);
            myPrefRebarSpace.WallVertSpaceList = T_Int_List.Read(myBinaryReader);
            myPrefRebarSpace.WallHorzSpaceList = T_Int_List.Read(myBinaryReader);
            return myPrefRebarSpace;
        }
        public void Write(BinaryWriter myBinaryWriter)
        {
            BeamSpaceList.Write(myBinaryWriter);
            ColumnSpaceList.Write(myBinaryWriter);
            WallVertSpaceList.Write(myBinaryWriter);
            WallHorzSpaceList.Write(myBinaryWriter);
        }

    }
}
