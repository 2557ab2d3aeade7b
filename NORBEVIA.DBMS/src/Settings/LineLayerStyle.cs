/*
 * Holds the style settings of one layer as plain fields behind get/set properties, with no
 * validation on any of them. Instances are built empty, from individual values, or from another
 * style, and are copied with Clone. They are saved and loaded as a fixed binary sequence that Read
 * and Write must both follow field for field.
 */
using System;
using System.IO;

namespace DBMS.AppDB.DataClass.Settings
{
    #region LineLayerStyle类
    public class LineLayerStyle
    {
        private string entity;
        private string name;
        private short lineColor;
        private short lineType_Visable;
        private short lineType_Invisable;
        private short lineWeight;
        private string description;

        #region 属性
        /// <summary>
        /// 实体缩写
        /// </summary>
        public string Entity
        {
            get
            {
                return entity;
            }
            set
            {
                entity = value;
            }
        }
        /// <summary>
        /// 图层名(key)
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// 颜色
        /// </summary>
        public short LineColor
        {
            get
            {
                return lineColor;
            }
            set
            {
                lineColor = value;
            }
        }
        /// <summary>
        /// 可见线型
        /// </summary>
        public short LineType_Visable
        {
            get
            {
                return lineType_Visable;
            }
            set
            {
                lineType_Visable = value;
            }
        }
        /// <summary>
        /// 不可见线型
        /// </summary>
        public short LineType_Invisable
        {
            get
            {
                return lineType_Invisable;
            }
            set
            {
                lineType_Invisable = value;
            }
        }
        /// <summary>
        /// 线宽
        /// </summary>
        public short LineWeight
        {
            get
            {
                return lineWeight;
            }
            set
            {
                lineWeight = value;
            }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
        #endregion

        /// <summary>
        /// 克隆
        /// </summary>
        public LineLayerStyle Clone()
        {
            // MemberwiseClone copies every field. Since the fields are shorts and immutable
            // strings, changing the clone's properties never affects the original.
            return (LineLayerStyle)this.MemberwiseClone();
        }
        #region 构造函数
        /// <summary>
        /// Sets the strings to empty so that Write works on a fresh instance, because BinaryWriter
        /// throws on a null string; the shorts stay 0.
        /// </summary>
        public LineLayerStyle()
        {
            entity = String.Empty;
            name = String.Empty;
            description = String.Empty;
        }

        /// <summary>
        /// Takes lineColor before the two line types, while the binary layout puts colour after
        /// line weight, so parameter order is no guide to file order. Null strings are accepted
        /// here but make Write throw.
        /// </summary>
        public LineLayerStyle(string entity,string name, short lineColor, 
            short lineType_Visable, short lineType_Invisable, 
            short lineWeight, string description)
        {
            this.entity = entity;
            this.name = name;
            this.lineType_Visable=lineType_Visable;
            this.lineType_Invisable = lineType_Invisable;
            this.lineColor=lineColor;
            this.lineWeight=lineWeight;
            this.description=description;
        }

        /// <summary>
        /// Gives the same result as Clone, one field at a time; a null layer throws
        /// NullReferenceException.
        /// </summary>
        public LineLayerStyle(LineLayerStyle layer)
        {
            this.entity = layer.entity;
            this.name = layer.name;
            this.lineType_Visable = layer.lineType_Visable;
            this.lineType_Invisable = layer.lineType_Invisable;
            this.lineWeight = layer.lineWeight;
            this.lineColor = layer.lineColor;
            this.description = layer.description;
        }
        #endregion 构造函数

        #region 序列化
        /// <summary>
        /// Reads entity, name, visible type, invisible type, weight, colour and description, with
        /// each short stored as a two-byte Int16. Changing this order without changing Write
        /// misaligns every later field and every later record in the stream.
        /// </summary>
        public static LineLayerStyle Read(BinaryReader myBinaryReader)
        {
            LineLayerStyle layerSty = new LineLayerStyle();
            layerSty.entity = myBinaryReader.ReadString();
            layerSty.name = myBinaryReader.ReadString();
            layerSty.lineType_Visable = myBinaryReader.ReadInt16();
            layerSty.lineType_Invisable = myBinaryReader.ReadInt16();
            layerSty.lineWeight = myBinaryReader.ReadInt16();
            layerSty.lineColor = myBinaryReader.ReadInt16();
            layerSty.description = myBinaryReader.ReadString();
            return layerSty;
        }

        /// <summary>
        /// Must mirror Read exactly; the short fields use the Int16 overload, so each takes two
        /// bytes.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(entity);
            myBinaryWriter.Write(name);
            myBinaryWriter.Write(lineType_Visable);
            myBinaryWriter.Write(lineType_Invisable);
            myBinaryWriter.Write(lineWeight);
            myBinaryWriter.Write(lineColor);
            myBinaryWriter.Write(description);
        }
        #endregion

    }
    #endregion
}
