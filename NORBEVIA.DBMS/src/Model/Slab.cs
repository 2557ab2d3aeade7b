/*
 * Holds a slab's geometry, material and rebar layout, and saves or loads them as one binary record
 * in a fixed field order. The default constructor and Initialize give empty boundary and opening
 * lists. The full constructor stores the lists it receives. The copy constructor gives the copy
 * its own lists filled with the source's elements. Read replaces every field, including both
 * lists, with values from the stream. Write needs the same fields in the same order, so the two
 * methods must change together.
 */
using System;
using System.Collections.Generic;
using NORBEVIA.MathLib;
using System.IO;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// This class is for controling an instance of slab to write
    /// </summary>
    public class Slab
    {
        public Slab()
        {
            Initialize();
        }

        /// <summary>
        /// Rebar diameters stay empty and spacings stay 0, and both direction vectors get z = 0.
        /// The two lists are kept by reference, so later changes to the caller's lists show up in
        /// the slab.
        /// </summary>
        public Slab(string name, double thickness, int matID, List<Point3DList> boundaryList, T_Key_List openingKeyList, double mainDirX, double mainDirY, double subDirX, double subDirY)
        {
            _name = name;
            _thickness = thickness;
            _matID = matID;
            _boundaryList = boundaryList;
            _openingKeyList = openingKeyList;
            _directionMain = new Vector(mainDirX, mainDirY, 0);
            _directionSub = new Vector(subDirX, subDirY, 0); 
        }
        public Slab(Slab slab)
        {
            this._name = slab._name;
            this._thickness = slab._thickness;
            this._matID = slab._matID;
            // New outer lists mean adding or removing boundaries or opening keys on the copy
            // leaves the source unchanged. The elements are added as they are, not cloned.
            // AddRange needs both source lists to be non-null.
            this._boundaryList = new List<Point3DList>();
            this._boundaryList.AddRange(slab._boundaryList);
            this._openingKeyList = new T_Key_List();
            this._openingKeyList.AddRange(slab._openingKeyList);
            this._directionMain = slab._directionMain;
            this._directionSub = slab._directionSub;
            this._diaTop = slab._diaTop;
            this._diaBot = slab._diaBot;
            this._spaceTopMain = slab._spaceTopMain;
            this._spaceTopSub = slab._spaceTopSub;
            this._spaceBotMain = slab._spaceBotMain;
            this._spaceBotSub = slab._spaceBotSub;
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize()
        {
            // Only the two lists are reset. Name, thickness, material, directions and rebar values
            // keep their current values, and DataSlab.Initialize relies on this.
            _boundaryList = new List<Point3DList>();
            _openingKeyList = new T_Key_List();
        }

        #region Property

        /// <summary>
        /// opening key list
        /// </summary>
        public T_Key_List OpeningKeyList
        {
            get { return _openingKeyList; }
            set { _openingKeyList = value; }
        }
        /// <summary>
        /// slab name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// slab boundary vertex list
        /// </summary>
        public List<Point3DList> BoundaryList
        {
            // The getter returns the live list, so edits through it change this slab directly.
            get { return _boundaryList; }
            set { _boundaryList = value; }
        }
        /// <summary>
        /// slab thickness
        /// </summary>
        public double Thickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        }
        /// <summary>
        /// slab material property id
        /// </summary>
        public int MatID
        {
            get { return _matID; }
            set { _matID = value; }
        }
        /// <summary>
        /// slab main rebar direction
        /// </summary>
        public Vector DirectionMain
        {
            get { return _directionMain; }
            set { _directionMain = value; }
        }
        /// <summary>
        /// slab sub rebar direction
        /// </summary>
        public Vector DirectionSub
        {
            get { return _directionSub; }
            set { _directionSub = value; }
        }
        /// <summary>
        /// top rebar of slab diameter
        /// </summary>
        public string DiaTop
        {
            get { return _diaTop; }
            set { _diaTop = value; }
        }
        /// <summary>
        /// bottom rebar of slab diameter
        /// </summary>
        public string DiaBot
        {
            get { return _diaBot; }
            set { _diaBot = value; }
        }
        /// <summary>
        /// These spacing values stay 0 until they are set or read from a stream.
        /// </summary>
        public double SpaceTopMain
        {
            get { return _spaceTopMain; }
            set { _spaceTopMain = value; }
        }
        public double SpaceTopSub
        {
            get { return _spaceTopSub; }
            set { _spaceTopSub = value; }
        }
        public double SpaceBotMain
        {
            get { return _spaceBotMain; }
            set { _spaceBotMain = value; }
        }
        public double SpaceBotSub
        {
            get { return _spaceBotSub; }
            set { _spaceBotSub = value; }
        }
        #endregion

        #region Method
        public void Read(BinaryReader myBinaryReader)
        {
            // This order must match Write exactly; changing one without the other makes every
            // later field read from the wrong bytes.
            this._openingKeyList = DBMS.AppDB.DataClass.Types.T_Key_List.Read(myBinaryReader);
            this._name = myBinaryReader.ReadString();

            this._boundaryList = new List<Point3DList>();
            // The boundary count comes before the polylines. Example: a count of 2 reads two
            // Point3DList records before the thickness.
            int boundaryListCount = myBinaryReader.ReadInt32();
            for (int i = 0; i < boundaryListCount; i++)
            {
                this._boundaryList.Add(Point3DList.Read(myBinaryReader));
            }

            this._thickness = myBinaryReader.ReadDouble();
            this._matID = myBinaryReader.ReadInt32();
            this._directionMain = Vector.Read(myBinaryReader);
            this._directionSub = Vector.Read(myBinaryReader);
            this._diaTop = myBinaryReader.ReadString();
            this._diaBot = myBinaryReader.ReadString();
            this._spaceTopMain = myBinaryReader.ReadDouble();
            this._spaceTopSub = myBinaryReader.ReadDouble();
            this._spaceBotMain = myBinaryReader.ReadDouble();
            this._spaceBotSub = myBinaryReader.ReadDouble();
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            // Write needs non-null lists, and non-null name and diameter strings, because
            // BinaryWriter.Write(string) rejects null. Those strings start empty, but their
            // setters accept null.
            _openingKeyList.Write(myBinaryWriter);
            myBinaryWriter.Write(this._name);
            myBinaryWriter.Write(this._boundaryList.Count);
            for (int i = 0; i < this._boundaryList.Count; i++)
            {
                this._boundaryList[i].Write(myBinaryWriter);
            }
            myBinaryWriter.Write(this._thickness);
            myBinaryWriter.Write(this._matID);
            this._directionMain.Write(myBinaryWriter);
            this._directionSub.Write(myBinaryWriter);
            myBinaryWriter.Write(this._diaTop);
            myBinaryWriter.Write(this._diaBot);
            myBinaryWriter.Write(this._spaceTopMain);
            myBinaryWriter.Write(this._spaceTopSub);
            myBinaryWriter.Write(this._spaceBotMain);
            myBinaryWriter.Write(this._spaceBotSub);
        }
        #endregion

        #region Private Member
        /// <summary>
        /// The lists stay null only until a constructor or Initialize runs, and the full
        /// constructor stores whatever it is given.
        /// </summary>
        T_Key_List _openingKeyList;
        /// <summary>
        /// The strings start empty, so a default slab never hands Write a null name or diameter.
        /// </summary>
        string _name = string.Empty;
        List<Point3DList> _boundaryList;
        double _thickness;
        int _matID;
        Vector _directionMain;
        Vector _directionSub;
        string _diaTop = string.Empty;
        string _diaBot = string.Empty;
        double _spaceTopMain;
        double _spaceTopSub;
        double _spaceBotMain;
        double _spaceBotSub;
        #endregion
    } 
}
