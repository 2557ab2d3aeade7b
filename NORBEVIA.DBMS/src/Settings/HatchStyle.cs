/*
 * Describes one hatch fill: a name, a color number, a pattern name, a scale and a layer name, with
 * binary load and save. Read consults the file version in MGDFile.INST.FileHeader, so that header
 * must be loaded before any style is read. Write makes no such check and always writes all five
 * fields.
 */
using System;
using System.IO;
using DBMS.AppDB.File;

namespace DBMS.AppDB.DataClass.Settings
{
    public class HatchStyle
    {
        private string _name;
        private Int16  _color;
        private string _pattern;
        private double _scale;
        private string _layerName;
       
        public string  Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public string  LayerName
        {
            get
            {
                return _layerName;
            }
            set
            {
                _layerName = value;
            }
        }
        
        public Int16   Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }

        public string  HatchPattern
        {
            get
            {
                return _pattern;
            }
            set
            {
                _pattern = value;
            }
        }
        public double  Scale
        {
            get
            {
                return _scale;
            }
            set
            {
                _scale = value;
            }
        }

        /// <summary>
        /// Read starts from these values, so a style read from a file below the version check keeps
        /// the HATCH layer name.
        /// </summary>
        public HatchStyle()
        {
            _name = string.Empty;
            _color = 0;
            _pattern = "SOLID";
            _scale = 1.0;

            _layerName = "HATCH";
        }

        /// <summary>
        /// Values are stored as given; Write throws ArgumentNullException from BinaryWriter if any
        /// of the three strings is null.
        /// </summary>
        public HatchStyle(string name, Int16 color, string pattern, double scale,string layerName)
        {
            _name = name;
            _color = color;
            _pattern = pattern;
            _scale = scale;

            _layerName = layerName;
        }

        public static HatchStyle Read( BinaryReader myBinaryReader )
        {
            HatchStyle res = new HatchStyle();
            res._name = myBinaryReader.ReadString();
            res._color = myBinaryReader.ReadInt16();
            res._pattern = myBinaryReader.ReadString();
            res._scale = myBinaryReader.ReadDouble();
            // Only files at or above this version carry the layer name; for older files the
            // constructor's layer stays and the next bytes belong to whatever follows in the
            // stream.
            if (MGDFile.INST.FileHeader.FileVersion >= 2010120100)
            {
                res._layerName = myBinaryReader.ReadString();
            }
            return res;
        }

        /// <summary>
        /// Field order must match Read: name, Int16 color, pattern, double scale, then layer.
        /// Because the layer is always written, this output only reads back correctly when the
        /// header version passes Read's check.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter )
        {
            myBinaryWriter.Write(_name);
            myBinaryWriter.Write(_color);
            myBinaryWriter.Write(_pattern);
            myBinaryWriter.Write(_scale);
            myBinaryWriter.Write(_layerName);            
        }
    }
}
