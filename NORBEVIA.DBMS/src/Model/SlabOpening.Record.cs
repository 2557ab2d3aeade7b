/*
 * Models an opening as a floor key plus a boundary point list, with -1 as the default key. Write
 * emits an Int32 key and then the boundary, and Read consumes them in that same order.
 */
using System.IO;
using NORBEVIA.MathLib;

namespace DBMS.AppDB.DataClass.Model
{
    public class SlabOpening
    {
        Point3DList _boundary = null;
        int _floorKey = -1;
        public SlabOpening()
        {
            Initialize();
        }
        /// <summary>
        /// Keeps the given boundary reference without copying it, so the boundary may be null or
        /// shared with the caller.
        /// </summary>
        public SlabOpening(int floorKey, Point3DList boundary)
        {
            _boundary = boundary;
            _floorKey = floorKey;
        }
        /// <summary>
        /// Builds a new list and fills it with AddList, so adding or removing points on the copy
        /// leaves the source's list unchanged.
        /// </summary>
        public SlabOpening(SlabOpening slabOpening)
        {
            _floorKey = slabOpening._floorKey;
            _boundary = new Point3DList();
            _boundary.AddList(slabOpening._boundary);
        }
        /// <summary>
        /// The default constructor relies on this so that Write always has a list to write.
        /// </summary>
        public void Initialize()
        {
            _floorKey = -1;
            _boundary = new Point3DList();
        }
        public Point3DList Boundary
        {
            get
            {
                return _boundary;
            }
            set
            {
                _boundary = value;
            }
        }
        public int FloorKey
        {
            get
            {
                return _floorKey;
            }
            set
            {
                _floorKey = value;
            }
        }

        /// <summary>
        /// Replaces the current boundary with the newly read list rather than appending to it.
        /// </summary>
        public void Read(BinaryReader myBinaryReader)
        {
            _floorKey = myBinaryReader.ReadInt32();
            _boundary = Point3DList.Read(myBinaryReader);
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(_floorKey);
            _boundary.Write(myBinaryWriter);
        }

    }
}
