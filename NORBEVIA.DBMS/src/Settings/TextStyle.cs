/*
 * Holds a named text style and copies, reads and writes it as a fixed sequence of binary fields.
 * The style consists of font, height, underline, bold, italic, ratio and description. Read checks
 * the file version in the global MGDFile.INST header to decide how height was stored, so that
 * header must describe the file being read before Read is called.
 */
namespace DBMS.AppDB.DataClass.Settings
{
    using DBMS.AppDB.File;
    using System.ComponentModel;
    using System.IO;

    public class TextStyle
    {
        private string description;
        private string font;
        private double height;
        private bool italic;
        private string name;
        private double ratio;
        private bool underline;
        private bool bold;

        /// <summary>
        /// Strings start empty rather than null, so a fresh style can be written, since
        /// BinaryWriter.Write throws on a null string.
        /// </summary>
        public TextStyle()
        {
            this.name = string.Empty;
            this.font = string.Empty;
            this.height = 0.0;
            this.underline = false;
            this.bold = false;
            this.italic = false;
            this.ratio = 0.0;
            this.description = string.Empty;
        }

        public TextStyle(string name, string font, double height, bool underline, bool bold, bool italic, double ratio, string description)
        {
            this.name = name;
            this.font = font;
            this.height = height;
            this.underline = underline;
            this.bold = bold;
            this.italic = italic;
            this.ratio = ratio;
            this.description = description;
        }

        /// <summary>
        /// Copies all eight fields, which are all immutable types, so later changes to either style
        /// leave the other unchanged.
        /// </summary>
        public TextStyle(TextStyle textStyle)
        {
            this.name = textStyle.name;
            this.font = textStyle.font;
            this.height = textStyle.height;
            this.underline = textStyle.underline;
            this.bold = textStyle.bold;
            this.italic = textStyle.italic;
            this.ratio = textStyle.ratio;
            this.description = textStyle.description;
        }

        /// <summary>
        /// The field order must match Write: name, font, height, underline, bold, italic, ratio,
        /// description.
        /// </summary>
        public static TextStyle Read(BinaryReader myBinaryReader)
        {
            TextStyle style = new TextStyle {
                name = myBinaryReader.ReadString(),
                font = myBinaryReader.ReadString()
            };
            // For these three file versions height was stored as a 16-bit integer, and for any
            // other version it is a double.
            if ((MGDFile.INST.FileHeader.FileVersion == 2005031714) || ((MGDFile.INST.FileHeader.FileVersion == 2005040415) || (MGDFile.INST.FileHeader.FileVersion == 2005040817)))
            {
                // The Int16 is widened to double, so a stored 12 becomes 12.0.
                style.height = myBinaryReader.ReadInt16();
            }
            else
            {
                style.height = myBinaryReader.ReadDouble();
            }
            style.underline = myBinaryReader.ReadBoolean();
            style.bold = myBinaryReader.ReadBoolean();
            style.italic = myBinaryReader.ReadBoolean();
            style.ratio = myBinaryReader.ReadDouble();
            style.description = myBinaryReader.ReadString();
            return style;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(this.name);
            myBinaryWriter.Write(this.font);
            // Height is always written as a double, so this data reads back correctly only when
            // the current header version is not one of the three Int16 versions.
            myBinaryWriter.Write(this.height);
            myBinaryWriter.Write(this.underline);
            myBinaryWriter.Write(this.bold);
            myBinaryWriter.Write(this.italic);
            myBinaryWriter.Write(this.ratio);
            myBinaryWriter.Write(this.description);
        }

        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        public string Font
        {
            get
            {
                return this.font;
            }
            set
            {
                this.font = value;
            }
        }

        public double Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }

        public bool Italic
        {
            get
            {
                return this.italic;
            }
            set
            {
                this.italic = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public double Ratio
        {
            get
            {
                return this.ratio;
            }
            set
            {
                this.ratio = value;
            }
        }

        public bool Underline
        {
            get
            {
                return this.underline;
            }
            set
            {
                this.underline = value;
            }
        }

        public bool Bold
        {
            get
            {
                return this.bold;
            }
            set
            {
                this.bold = value;
            }
        }
    }
}
