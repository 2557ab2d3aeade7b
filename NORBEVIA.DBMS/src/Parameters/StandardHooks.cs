/*
 * Holds two maps from unsigned rebar name numbers to RebarHook, one for main bars and one for
 * stirrups, seeded with a new RebarHook per number from ParaManager's preference rebar name list.
 * Read replaces both seeded maps with stream contents, main first. A dictionary keyed by int holds
 * one StandardHooks per key and exposes the one for the current design material key, adding a
 * freshly seeded entry when the getter finds none.
 */
using System;
using System.Collections.Generic;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class StandardHooks
    {
        private T_RebarHook_Map _mainRebar;
        private T_RebarHook_Map _stirrup;
        public T_RebarHook_Map MainRebar
        {
            get { return _mainRebar; }
            set { _mainRebar = value; }
        }
        public T_RebarHook_Map Stirrup
        {
            get { return _stirrup; }
            set { _stirrup = value; }
        }

        public StandardHooks()
        {
            _mainRebar = new T_RebarHook_Map();
            _stirrup = new T_RebarHook_Map();
            Initialize();
        }

        /// <summary>
        /// Unlike RebarProductLength, this neither clears the maps nor adds key 0, so a second call
        /// with a non-empty list, or a repeated number in it, throws ArgumentException from Add.
        /// </summary>
        public void Initialize()
        {
            Types.T_Uint_List pRebarNames;
            ParaManager.Instance.GetPreferenceRebarNameList(out pRebarNames);

            foreach (uint value in pRebarNames)
            {
                _mainRebar.Add(value, new RebarHook());
                _stirrup.Add(value, new RebarHook());
            }

        }
        /// <summary>
        /// The result depends on the map type's Equals for the main and stirrup maps.
        /// </summary>
        public bool Equals(StandardHooks obj)
        {
            if (obj == null)
                return false;

            StandardHooks data = obj as StandardHooks;

            if (data == null)
                return false;

            if (!this.MainRebar.Equals(data.MainRebar)
                || !this.Stirrup.Equals(data.Stirrup))
            {
                return false;
            }

            return true;
        }

        public static StandardHooks Read(System.IO.BinaryReader myBinaryReader)
        {
            // The constructor seeds default maps from ParaManager even though Read discards them.
            StandardHooks data = new StandardHooks();
            data._mainRebar = T_RebarHook_Map.Read(myBinaryReader);
            data._stirrup = T_RebarHook_Map.Read(myBinaryReader);
            return data;
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            _mainRebar.Write(myBinaryWriter);
            _stirrup.Write(myBinaryWriter);
        }
    }

    public class T_StandardHooks_Map : Dictionary<int, StandardHooks>
    {
        public static T_StandardHooks_Map Read(System.IO.BinaryReader myBinaryReader)
        {
            T_StandardHooks_Map map = new T_StandardHooks_Map();
            // Expects an int count, then an int key and a StandardHooks for each; repeated keys
            // throw ArgumentException.
            int count = myBinaryReader.ReadInt32();

            for (int i = 0; i < count; i++)
            {
                int key = myBinaryReader.ReadInt32();
                StandardHooks data = StandardHooks.Read(myBinaryReader);
                map.Add(key, data);
            }
            return map;
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(Count);
            // Keys go out in dictionary enumeration order; Read does not depend on that order.
            foreach (int key in this.Keys)
            {
                myBinaryWriter.Write(key);
                this[key].Write(myBinaryWriter);
            }
        }

        public StandardHooks CurrentData
        {
            get
            {
                int iCurKey = ParaManager.Instance.CurrentDesignMaterialKey;
                if (!this.ContainsKey(iCurKey))
                {
                    this.Add(iCurKey, new StandardHooks());
                }

                return this[iCurKey];
            }
            set
            {
                int iCurKey = ParaManager.Instance.CurrentDesignMaterialKey;
                if (this.ContainsKey(iCurKey))
                {
                    this[iCurKey] = value;
                }
                else
                {
                    this.Add(iCurKey, value);
                }
            }
        }

    }
}
