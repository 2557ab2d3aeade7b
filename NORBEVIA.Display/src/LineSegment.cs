/*
 * An immutable pair of points with value equality: segments are equal only when both points match
 * in the same order, and the pair can be exported as a key/value pair.
 */
using System.Collections.Generic;
using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
    public class LineSegment
    {
        private readonly Point2D _value1;
        public Point2D Value1 { get { return _value1; } }

        private readonly Point2D _value2;
        public Point2D Value2 { get { return _value2; } }

        public LineSegment(Point2D value1, Point2D value2)
        {
            _value1 = value1;
            _value2 = value2;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var other = obj as LineSegment;
            if (other == null)
                return false;

            return Value1.Equals(other.Value1) && Value2.Equals(other.Value2);
        }

        public override int GetHashCode()
        {
            // XOR makes the hash ignore point order, so a reversed segment hashes alike but
            // compares unequal.
            return Value1.GetHashCode() ^ Value2.GetHashCode();
        }

        public KeyValuePair<Point2D, Point2D> AsKeyValuePair()
        {
            return new KeyValuePair<Point2D, Point2D>(Value1, Value2);
        }
    }
}
