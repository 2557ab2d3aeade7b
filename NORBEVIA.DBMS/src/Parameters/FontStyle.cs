/*
 * A value type holding a text color, size and font name, with methods that set its defaults and
 * store it in a binary stream as an ARGB Int32, a four-byte float and a length-prefixed string.
 */
namespace DBMS.AppDB.DataClass.Parameters {
    using System.IO;
    using System.Drawing;

    /// <summary>
    /// 화면 표시될 폰트의 값들
    /// </summary>
    public struct FontStyle {
        #region Fields

        private Color _color;
        private float _size;
        private string _name;

        #endregion

        public Color Color {
            get {
                return _color;
            }
            set {
                _color = value;
            }
        }

        public float Size {
            get {
                return _size; 
            }
            set {
                _size = value;
            }
        }

        public string Name {
            get { 
                return _name;
            }
            set {
                _name = value; 
            }
        }

        /// <summary>
        /// A struct created with new FontStyle() has a null name and size 0, so callers such as
        /// DisplayOptionFont run this first.
        /// </summary>
        public void Initialize() {
            _color = System.Drawing.Color.Red;
            _size = 10;
            _name = "Arial";
        }

        /// <summary>
        /// The byte size widens to float, so sizes set here are whole numbers from 0 to 255.
        /// </summary>
        public void SetData(Color color, byte size, string name) {
            _color = color;
            _size = size;
            _name = name;
        }

        public static FontStyle Read(BinaryReader myBinaryReader) {
            FontStyle temp = new FontStyle();
            temp.Color = Color.FromArgb(myBinaryReader.ReadInt32());
            temp.Size = myBinaryReader.ReadSingle();
            // ReadString reads the length prefix written by BinaryWriter.Write(string) and then
            // that many bytes of text.
            temp.Name = myBinaryReader.ReadString();

            return temp;
        }

        public void Write(BinaryWriter myBinaryWriter) {
            myBinaryWriter.Write(Color.ToArgb());
            myBinaryWriter.Write(Size);
            // A null Name makes BinaryWriter.Write(string) throw ArgumentNullException, so
            // Initialize or SetData needs to have run before Write.
            myBinaryWriter.Write(Name);
        }
    }
}
