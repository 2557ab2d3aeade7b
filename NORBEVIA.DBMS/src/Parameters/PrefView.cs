using System;
using System.IO;

namespace DBMS.AppDB.DataClass.Parameters
{
    //< 색상모드(표준,POWERPOINT,X90,STS...), POWERPOINT선택시의 색상 Scheme Index >
    public class PrefView
    {
        /// <summary>
        // < 색상모드(표준,POWERPOINT,X90,STS...) >
        //* 색상모드 
        //- 0: 표준, 1: POWERPOINT, 2: X90, 3: STS
        /// </summary>
        private uint _colorScheme;
        public uint ColorScheme
        {
            get { return _colorScheme; }
            set { _colorScheme = value; }
        }

        /// <summary>
        //< POWERPOINT선택시의 색상 Scheme Index >
        //* 색상 Scheme Index
        //- 색상모드 (ColorScheme)를 1:POWERPOINT로 선택했을때 적용되는 Scheme Index
        /// </summary>
        private short _colorIndex;
        public short ColorIndex
        {
            get { return _colorIndex; }
            set { _colorIndex = value; }
        }

        //< Constructor >
        public PrefView()
        {
            Initialize();
        }
        public void Initialize()
        {
            _colorScheme = 0;
            _colorIndex = 250;
        }
        public static PrefView Read(BinaryReader myBinaryReader)
        {
            // The constructor sets the defaults, so any field the file lacks keeps them.
            PrefView myPrefView = new PrefView();

            myPrefView._colorScheme = myBinaryReader.ReadUInt32();
            // Files older than version 60630 carry no palette index, so it stays at the default of
            // 250.
            if (ParaManager.Instance.PreferenceGeneral.Version >= 60630)
            {
                myPrefView._colorIndex = myBinaryReader.ReadInt16();
            }
            return myPrefView;
        }
        public void Write(BinaryWriter myBinaryWriter)
        {
            // Both fields are always written, the scheme as 4 bytes and then the index as 2 bytes,
            // in the order Read expects.
            myBinaryWriter.Write(_colorScheme);
            myBinaryWriter.Write(_colorIndex);
        }
    }
}
