/*
 * Wraps two keyed maps of material records: Rebars holds a T_RebarObjStruc_Map and Concretes holds
 * a T_ConcreteStruc_Map. Each offers a string indexer, a Datas property that exposes or replaces
 * the map, and binary Read/Write that leave all stream work to the map type. Read builds a new
 * wrapper and then swaps in the map read from the stream.
 */
using System;


using System.Linq;



using System.IO;

using NORBEVIA.Resource;

using DBMS.AppDB.DataClass.Types;

using WinForms = System.Windows.Forms;



namespace DBMS.AppDB.DataClass.Codes

{
    public class Rebars

    {

        /// <summary>
        /// The indexer, Datas and Write all use this map. The constructor always replaces the null
        /// start value with an empty map, so it is null afterwards only if Datas is set to null.
        /// </summary>
        T_RebarObjStruc_Map mapDatas = null;



        //Constructor

        public Rebars()

        {

            if (mapDatas == null)

            {

                mapDatas = new T_RebarObjStruc_Map();

            }

        }



        ///////////////////////////////////////////////////////////////////////////////////////////////

        //Method

        //

        public bool Contains(

        string keyDia)

        {

            return mapDatas.Contains(keyDia);

        }



        public RebarObjStruc this[

        string keyDia]

        {

            get

            {

                // An unknown key gives null instead of reaching the map's own indexer.
                if (!mapDatas.Contains(keyDia)) return null;

                return mapDatas[keyDia];

            }

            set

            {

                // Only adds. Assigning to a key that is already present is ignored, so the first
                // value stored for a key stays.
                if (!mapDatas.Contains(keyDia)) mapDatas.Add(keyDia, value);

            }

        }



        ///////////////////////////////////////////////////////////////////////////////////////////////

        //Property

        //

        public T_RebarObjStruc_Map Datas

        {

            get { return mapDatas; }

            set { mapDatas = value; }

        }



        /////////////////////////////////////////////////////////////////

        //Serialization/Deserialization

        //

        public static Rebars Read(

        BinaryReader myBinaryReader)

        {

            Rebars rebars = new Rebars();

            // The empty map made by the constructor is dropped in favor of the one read from the
            // stream.
            rebars.mapDatas = T_RebarObjStruc_Map.Read(myBinaryReader);



            return rebars;

        }



        public void Write(

        BinaryWriter myBinaryWriter)

        {

            mapDatas.Write(myBinaryWriter);

        }

    };



    public class Concretes

    {

        T_ConcreteStruc_Map mapDatas = null;



        //Constructor

        public Concretes()

        {

            if (mapDatas == null)

            {

                mapDatas = new T_ConcreteStruc_Map();

            }

        }



        ///////////////////////////////////////////////////////////////////////////////////////////////

        //Method

        //

        public ConcreteStruc this[

        string key]

        {

            get

            {

                // Unlike Rebars, both accessors go straight to the map with no presence check, so
                // missing and existing keys are handled however T_ConcreteStruc_Map handles them.
                return mapDatas[key];

            }

            set

            {

                mapDatas[key] = value;

            }

        }



        ///////////////////////////////////////////////////////////////////////////////////////////////

        //Property

        //

        public T_ConcreteStruc_Map Datas

        {

            get { return mapDatas; }

            set { mapDatas = value; }

        }



        /////////////////////////////////////////////////////////////////

        //Serialization/Deserialization

        //

        public static Concretes Read(

            BinaryReader myBinaryReader)

        {

            Concretes concretes = new Concretes();

            concretes.mapDatas = T_ConcreteStruc_Map.Read(myBinaryReader);



            return concretes;

        }



        public void Write(

        BinaryWriter myBinaryWriter)

        {

            mapDatas.Write(myBinaryWriter);

        }

    }; //public class Concretes

}
