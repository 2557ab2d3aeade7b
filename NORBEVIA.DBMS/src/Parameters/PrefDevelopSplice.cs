using System;
using System.Collections.Generic;
using System.IO;

namespace DBMS.AppDB.DataClass.Parameters
{
    /// <summary>
    /// 철근 이음, 겹침 환경변수
    /// </summary>
    public class PrefDevelopSplice
    {
        /// <summary>
        /// Initialize Data
        /// </summary>
        public void Initialize()
        {
            //타입
            List<int> listDiaType
                = new List<int>();
            // Each key listed here gets a default entry in all six per-type maps below. A key left
            // out has no entry until a file is read, and a key listed twice is passed to each
            // map's Add twice.
            listDiaType.Add( 606 ) ;
            listDiaType.Add( 603 ) ;
            listDiaType.Add( 601 ) ;
            listDiaType.Add( 602 ) ;
            listDiaType.Add( 604 ) ;
            listDiaType.Add( 608 ) ;
            listDiaType.Add( 605 ) ;
            listDiaType.Add( 607 ) ;
            listDiaType.Add( 306 ) ;
            listDiaType.Add( 303 ) ;
            listDiaType.Add( 301 ) ;
            listDiaType.Add( 302 ) ;
            listDiaType.Add( 304 ) ;
            listDiaType.Add( 308 ) ;
            listDiaType.Add( 305 ) ;
            listDiaType.Add( 307 ) ;
            listDiaType.Add( 106 ) ;
            listDiaType.Add( 103 ) ;
            listDiaType.Add( 101 ) ;
            listDiaType.Add( 102 ) ;
            listDiaType.Add( 104 ) ;
            listDiaType.Add( 108 ) ;
            listDiaType.Add( 105 ) ;
            listDiaType.Add( 107 ) ;
            listDiaType.Add( 206 ) ;
            listDiaType.Add( 203 ) ;
            listDiaType.Add( 201 ) ;
            listDiaType.Add( 202 ) ;
            listDiaType.Add( 204 ) ;
            listDiaType.Add( 208 ) ;
            listDiaType.Add( 205 ) ;
            listDiaType.Add( 207 ) ;
            listDiaType.Add( 406 ) ;
            listDiaType.Add( 403 ) ;
            listDiaType.Add( 401 ) ;
            listDiaType.Add( 402 ) ;
            listDiaType.Add( 404 ) ;
            listDiaType.Add( 408 ) ;
            listDiaType.Add( 405 ) ;
            listDiaType.Add( 407 ) ;
            listDiaType.Add( 806 );
            listDiaType.Add( 803 );
            listDiaType.Add( 801 );
            listDiaType.Add( 802 );
            listDiaType.Add( 804 );
            listDiaType.Add( 808 );
            listDiaType.Add( 805 );
            listDiaType.Add( 807 );
            listDiaType.Add( 506 ) ;
            listDiaType.Add( 503 ) ;
            listDiaType.Add( 501 ) ;
            listDiaType.Add( 502 ) ;
            listDiaType.Add( 504 ) ;
            listDiaType.Add( 508 ) ;
            listDiaType.Add( 505 ) ;
            listDiaType.Add( 507 ) ;

            //Rebar 제원
            _rebarProductLength = new RebarProductLength() ;
            //표준갈고리
            _standardHooksMap = new T_StandardHooks_Map() ;
            //인장철근 정착길이에 대한 작업용 값들
            _devTensionRebarMap = new T_DevTensionRebar_Map();
            //인장철근 이음 길이에 대한 작업용 값들
            _splTensionRebarMap = new T_SplTensionRebar_Map();
            //압축철근 정착길이에 대한 작업용 값들
            _devCompRebarMap = new T_DevCompressionRebar_Map();
            //압축철근 이음 길이에 대한 작업용 값들
            _splCompRebarMap = new T_SplCompressionRebar_Map();
            //인장철근의 180도 표준갈고리의 정착 길이에 대한 작업용 값들
            _devTensionHookMap = new T_DevTensionHook_Map();

            // After this loop the six maps share the same key set. RebarProductLength is not
            // per-type and is created once above.
            foreach( int iDiaType in listDiaType )
            {
                _standardHooksMap.Add( iDiaType , new StandardHooks() ) ;
                _devTensionRebarMap.Add( iDiaType , new DevTensionRebar() ) ;
                _splTensionRebarMap.Add( iDiaType , new SplTensionRebar() );
                _devCompRebarMap.Add( iDiaType , new DevCompressionRebar() ) ;
                _splCompRebarMap.Add( iDiaType , new SplCompressionRebar() ) ;
                _devTensionHookMap.Add( iDiaType , new DevTensionHook() ) ;
            }
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Equals( PrefDevelopSplice obj)
        {
            // A null argument compares as not equal rather than throwing.
            if( obj == null ) { return false ; }
            PrefDevelopSplice val = obj as PrefDevelopSplice ;
            if( val == null ) { return false ; }

            // The maps are cast to object, so the Equals(object) overload is called. The result
            // then depends on how each map type overrides it. All seven parts must match for true.
            if( !this.RebarProductLength.Equals( val.RebarProductLength )
                || !this.StandardHooksMap.Equals( (object)val.StandardHooksMap )
                || !this.DevTensionRebarMap.Equals( (object)val.DevTensionRebarMap )
                || !this.SplTensionRebarMap.Equals( (object)val.SplTensionRebarMap )
                || !this.DevCompressionRebarMap.Equals( (object)val.DevCompressionRebarMap )
                || !this.SplCompressionRebarMap.Equals( (object)val.SplCompressionRebarMap )
                || !this.DevTensionHookMap.Equals( (object)val.DevTensionHookMap ) )
            {
                return false ;
            }

            return true;

        }

        /// <summary>
        /// Fields are read in exactly the order Write emits them; any change to one method must be
        /// mirrored in the other. The constructor fills defaults first, and every field is then
        /// replaced by the value read.
        /// </summary>
        public static PrefDevelopSplice Read( uint nVersion, BinaryReader myBinaryReader )
        {
            PrefDevelopSplice pThisItem = new PrefDevelopSplice();

            pThisItem._rebarProductLength = RebarProductLength.Read(myBinaryReader);
            pThisItem._standardHooksMap = T_StandardHooks_Map.Read(myBinaryReader);
            pThisItem._devTensionRebarMap = T_DevTensionRebar_Map.Read(myBinaryReader);
            pThisItem._splTensionRebarMap = T_SplTensionRebar_Map.Read(myBinaryReader);
            pThisItem._devCompRebarMap = T_DevCompressionRebar_Map.Read(myBinaryReader);
            // This is the only part whose layout depends on the file version. The other six are
            // read with a fixed layout.
            pThisItem._splCompRebarMap = T_SplCompressionRebar_Map.Read(nVersion , myBinaryReader);
            pThisItem._devTensionHookMap = T_DevTensionHook_Map.Read(myBinaryReader);


            return pThisItem ;
        }

        /// <summary>
        /// No version number is written here, so Read depends on its caller to supply the matching
        /// one.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            // Every field is dereferenced directly. All seven must be non-null before saving,
            // because the public setters accept null.
            this._rebarProductLength.Write(myBinaryWriter);
            this._standardHooksMap.Write(myBinaryWriter);
            this._devTensionRebarMap.Write(myBinaryWriter);
            this._splTensionRebarMap.Write(myBinaryWriter);
            this._devCompRebarMap.Write(myBinaryWriter);
            this._splCompRebarMap.Write(myBinaryWriter);
            this._devTensionHookMap.Write(myBinaryWriter);
        }



        /// <summary>
        /// Rebar 제원
        /// </summary>
        private RebarProductLength _rebarProductLength ;

        /// <summary>
        /// 표준갈고리 Map
        /// </summary>
        private T_StandardHooks_Map _standardHooksMap;

        /// <summary>
        /// 인장철근 정착길이에 대한 작업용 값들 Map<Rebar 타입 , DevTensionRebar >
        /// </summary>
        private T_DevTensionRebar_Map _devTensionRebarMap ;

        /// <summary>
        /// 인장철근 이음 길이에 대한 작업용 값들 Map<Rebar 타입 , SplTensionRebar >
        /// </summary>
        private T_SplTensionRebar_Map _splTensionRebarMap ;

        /// <summary>
        /// 압축철근 정착길이에 대한 작업용 값들 Map<Rebar 타입 , DevCompressionRebar>
        /// </summary>
        private T_DevCompressionRebar_Map _devCompRebarMap ;

        /// <summary>
        /// 압축철근 이음 길이에 대한 작업용 값들 Map<Rebar 타입 , SplCompressionRebar>
        /// </summary>
        private T_SplCompressionRebar_Map _splCompRebarMap ;

        /// <summary>
        /// 인장철근의 180도 표준갈고리의 정착 길이에 대한 작업용 값들 Map<Rebar 타입 , DevTensionHook >
        /// </summary>
        private T_DevTensionHook_Map _devTensionHookMap ;

        #region ATTRIBUTE

        /// <summary>
        /// Rebar 제원
        /// </summary>
        public RebarProductLength RebarProductLength
        {
            get { return this._rebarProductLength ; }
            set { this._rebarProductLength = value ;}
        }

        /// <summary>
        /// 표준갈고리 Map
        /// </summary>
        public T_StandardHooks_Map StandardHooksMap
        {
            get { return this._standardHooksMap ; }
            set { this._standardHooksMap = value ; }
        }

        /// <summary>
        /// 인장철근 정착길이에 대한 작업용 값들 Map<Rebar 타입 , DevTensionRebar >
        /// </summary>
        public T_DevTensionRebar_Map DevTensionRebarMap
        {
            get { return this._devTensionRebarMap ; }
            set { this._devTensionRebarMap = value ; }
        }

        /// <summary>
        /// 인장철근 이음 길이에 대한 작업용 값들 Map<Rebar 타입 , SplTensionRebar >
        /// </summary>
        public T_SplTensionRebar_Map SplTensionRebarMap
        {
            get { return this._splTensionRebarMap ; }
            set { this._splTensionRebarMap = value ; }
        }

        /// <summary>
        /// 압축철근 정착길이에 대한 작업용 값들 Map<Rebar 타입 , DevCompressionRebar>
        /// </summary>
        public T_DevCompressionRebar_Map DevCompressionRebarMap
        {
            get { return this._devCompRebarMap ; }
            set { this._devCompRebarMap = value ; }
        }

        /// <summary>
        /// 압축철근 이음 길이에 대한 작업용 값들 Map<Rebar 타입 , parameters.SplCompressionRebar>
        /// </summary>
        public T_SplCompressionRebar_Map SplCompressionRebarMap
        {
            get { return this._splCompRebarMap ; }
            set { this._splCompRebarMap = value ; }
        }

        /// <summary>
        /// 인장철근의 180도 표준갈고리의 정착 길이에 대한 작업용 값들 Map<Rebar 타입 , DevTensionHook >
        /// </summary>
        public T_DevTensionHook_Map DevTensionHookMap
        {
            get { return this._devTensionHookMap ; }
            set { this._devTensionHookMap = value ; }
        }
        #endregion//ATTRIBUTE

        /// <summary>
        /// Defaults are built for every listed type key. Read starts from this and then overwrites
        /// each field.
        /// </summary>
        public PrefDevelopSplice()
        {
            this.Initialize() ;
        }
    }
}
