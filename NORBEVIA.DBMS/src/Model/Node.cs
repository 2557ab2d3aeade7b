/*
 * Holds a numbered 2D point with double coordinates and an integer unit triple, with property
 * access, text output and binary read and write. Read and Write cover only num, x and y, so a Node
 * read from a stream has every unit field at 0.
 */
using System;

namespace DBMS.AppDB.DataClass.Model
{
    public class Node
    {
        #region Public Variables

        /// <summary>
        /// Initialize sets x and y to 1 and num to 0; a new Node() leaves all three at 0.
        /// </summary>
        public struct T_NODE_UNIT
        {
            public int x;
            public int y;
            public int num;
        }
        #endregion

        #region Constructors and Destructors

        public Node()
        {
        }

        public Node(double x, double y)
        {
            this.x = x;
            this.y = y;
            num = 0;
        }

        public Node(double x, double y, int num)
        {
            this.x = x;
            this.y = y;
            this.num = num;
        }

        /// <summary>
        /// Only unit.x and unit.y are taken; unit.num stays 0 whatever the argument holds.
        /// </summary>
        public Node(double x, double y, int num, T_NODE_UNIT unit)
        {
            this.x = x;
            this.y = y;
            this.num = num;
            this.unit.x = unit.x;
            this.unit.y = unit.y;
        }

        public Node(Node node)
        {
            this.x = node.x;
            this.y = node.y;
            this.num = node.num;
            this.unit.x = node.unit.x;
            this.unit.y = node.unit.y;
        }
        #endregion

        #region Functions

        /// <summary>
        /// Unlike the parameterless constructor, this leaves the unit at (1, 1, 0) rather than (0,
        /// 0, 0).
        /// </summary>
        public void Initialize()
        {
            x = y = 0;
            num = 0;
            unit.x = unit.y = 1;
            unit.num = 0;
        }
        //************************************************************

        public override string ToString()
        {
            // Uses current-culture formatting, e.g. Node(2.5, 3, 7) gives Num = 7, X = 2.5, Y = 3
            // where the decimal separator is a dot.
            return String.Format("Num = {0}, X = {1}, Y = {2}", num, x, y);
        }
        //************************************************************

        #endregion

        #region Properties

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public int Num
        {
            get { return num; }
            set { num = value; }
        }

        public T_NODE_UNIT Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        #endregion


        #region Private Variables

        private int num;
        private double x;
        private double y;
        private T_NODE_UNIT unit;
        #endregion

        public static Node Read(System.IO.BinaryReader myBinaryReader)
        {
            Node data = new Node();

            // The order num, x, y must match Write: one 4-byte int then two 8-byte doubles, 20
            // bytes per node.
            data.num = myBinaryReader.ReadInt32();
            data.x = myBinaryReader.ReadDouble();
            data.y = myBinaryReader.ReadDouble();

            return data;
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(num);
            myBinaryWriter.Write(x);
            myBinaryWriter.Write(y);
        }
    }

}
