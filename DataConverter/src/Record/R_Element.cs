/*
 * Holds an element key and its data. Two SetData overloads fill either a two-node element with a
 * beta angle or a four-node element with a subtype and wall ID.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_Element : RecordBase
    {
        public S_Element_K Key = new S_Element_K();
        public S_Element_D Data = new S_Element_D();

        /// <summary>
        /// Fills only the fields of a two-node element; SubType and WallId keep their previous
        /// values.
        /// </summary>
        public void SetData(uint keyVal, int eltype, uint matVal, uint secVal
            , uint nVal1, uint nVal2, double bAng)
        {
            Key.Value = keyVal;

            Data.ElemType = eltype;
            Data.MaterialKey.Value = matVal;
            Data.SectionKey.Value = secVal;
            // A new node key array replaces the old one on each call, so an earlier four-node
            // array is dropped.
            Data.NodeKey = new S_Node_K[2] { new S_Node_K(nVal1), new S_Node_K(nVal2) };
            Data.BetaAngle = bAng;
        }

        /// <summary>
        /// Nodes are stored in argument order; BetaAngle keeps its previous value.
        /// </summary>
        public void SetData(uint keyVal, int eltype, uint matVal, uint secVal
            , uint nVal1, uint nVal2, uint nVal3, uint nVal4, int subType, int wallVal)
        {
            Key.Value = keyVal;

            Data.ElemType = eltype;
            Data.MaterialKey.Value = matVal;
            Data.SectionKey.Value = secVal;
            Data.NodeKey = new S_Node_K[4] { new S_Node_K(nVal1), new S_Node_K(nVal2), new S_Node_K(nVal3), new S_Node_K(nVal4) };
            Data.SubType = subType;
            Data.WallId = wallVal;
        }
    }
}
