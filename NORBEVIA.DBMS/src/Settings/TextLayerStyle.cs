/*
 * Holds one text layer setting (entity, name, a short color and a description). It offers a copy
 * constructor, a shallow clone, and binary read and write that handle the four fields in the same
 * order.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Settings
{
    public class TextLayerStyle
    {
        private string entity;
        private string name;
        private short color;
        private string description;

        public string Entity { get { return entity; } set { entity = value; } }
        public string Name { get { return name; } set { name = value; } }
        public short Color { get { return color; } set { color = value; } }
        public string Description { get { return description; } set { description = value; } }

        /// <summary>
        /// A shallow copy is enough here, because the fields are strings and a short.
        /// </summary>
        public TextLayerStyle Clone()
        {
            return (TextLayerStyle)this.MemberwiseClone();
        }
        public TextLayerStyle()
        {
            entity = string.Empty;
            name = string.Empty;
            color = 0;
            description = string.Empty;
        }
        /// <summary>
        /// Stores the arguments as given, null included.
        /// </summary>
        public TextLayerStyle(string entity, string name, short color,
            string description)
        {
            this.entity = entity;
            this.name = name;
            this.color = color;
            this.description = description;
        }
        public TextLayerStyle(TextLayerStyle textLayerStyle)
        {
            this.entity = textLayerStyle.entity;
            this.name = textLayerStyle.name;
            this.color = textLayerStyle.color;
            this.description = textLayerStyle.description;
        }

        public static TextLayerStyle Read(BinaryReader myBinaryReader)
        {
            TextLayerStyle rData = new TextLayerStyle();
            rData.entity = myBinaryReader.ReadString();
            rData.name = myBinaryReader.ReadString();
            // Read as Int16 to match the short written by Write.
            rData.color = myBinaryReader.ReadInt16();
            rData.description = myBinaryReader.ReadString();
            return rData;
        }
        /// <summary>
        /// BinaryWriter.Write throws on a null string, so every string field must be non-null
        /// before writing.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(entity);
            myBinaryWriter.Write(name);
            myBinaryWriter.Write(color);
            myBinaryWriter.Write(description);
        }
    };
}
