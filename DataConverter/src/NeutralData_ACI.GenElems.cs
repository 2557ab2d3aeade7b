using System.Collections;
using DBMS.AppDB.DataClass.Types;
using DataConverter.Struct;

namespace DataConverter
{
    /// <summary>
    /// The axes and the member data read from the analysis elements (see GenElems).
    /// </summary>
    public partial class NeutralData_ACI
    {
        /// <summary>
        /// The axis table is rebuilt from scratch on every call. It is built from _nodeKeyTable as
        /// it stands, so DataConvert_NodeDB must have filled that table first.
        /// </summary>
        private void DataCreate_AxisDB()
        {
            _nodeKeysAxisTable = new Hashtable();
            GenElems.CreateAxes(cElement, cBeamMember, cBraceMember, cWallMember, _nodeKeyTable, _nodeKeysAxisTable);
        }

        private void SortingDoubleList(NORBEVIA.MathLib.DoubleList values, ref T_Key_List keys)
        {
            GenElems.SortByValues(values, ref keys);
        }

        private bool GetBemSpanDataFromGenElems(S_Element_K[] elemKeys, bool isAlignTopSection, ref int axisID, ref int floor,
            ref T_Key_List bemEleKeys, ref int nodeL, ref int nodeR, ref int secKey, ref int matKey, ref double ec,
            ref double elvL, ref double elvR, ref double angle, ref bool[] isFix, ref bool isSlope, ref double nodeLZ,
            ref double nodeRZ, ref bool isFlip)
        {
            return GenElems.GetBemSpanData(elemKeys, cElement, cBeamEndRls, _nodeKeyTable, ref axisID, ref floor, ref bemEleKeys,
                ref nodeL, ref nodeR, ref secKey, ref matKey, ref ec, ref elvL, ref elvR, ref angle, ref isFix, ref isSlope,
                ref nodeLZ, ref nodeRZ, ref isFlip);
        }

        private void GetColumnDataFromGenElems(S_Element_K[] elemKeys, ref S_Floor_K[] floors, ref int nodeI, ref int sec,
            ref int mat, ref double ex, ref double ey, ref double angle, ref bool isSlope, ref int topNode, ref double nodeLZ,
            ref double nodeRZ, ref bool fixI, ref bool fixJ)
        {
            // GenElems writes every value through out, so whatever the caller puts in these ref
            // arguments is overwritten and never read.
            GenElems.GetColumnData(elemKeys, cElement, cBeamEndRls, cNode, _nodeKeyTable, out floors, out nodeI, out sec, out mat,
                out ex, out ey, out angle, out isSlope, out topNode, out nodeLZ, out nodeRZ, out fixI, out fixJ);
        }

        private void GetBraceDataFromGenElems(S_Element_K[] elemKeys, ref BraceData data)
        {
            // The axis id goes straight into data through out. The other fields are copied from
            // the returned ends below.
            GenElems.Ends e = GenElems.GetBraceData(elemKeys, cElement, cBeamEndRls, cNode, _nodeKeyTable, _nodeKeysAxisTable, out data.axisId);
            // A brace with no floors gets an empty array instead of null, so callers can loop over
            // floorKeys without a check.
            data.floorKeys = e.Floors ?? new S_Floor_K[0];
            data.nodeIDL = e.NodeL; data.nodeIDR = e.NodeR;
            data.sectID = e.SecID; data.matlID = e.MatID;
            data.ec = e.Ec; data.elL = e.ElvL; data.elR = e.ElvR;
            data.nodeLZ = e.NodeLZ; data.nodeRZ = e.NodeRZ;
            data.isFixedI = e.FixedL; data.isFixedJ = e.FixedR;
            data.betaAngle = e.Angle;
        }

        /// <summary>The thickness of a wall is its section: thicknessID repeats secID.</summary>
        private void GetWallDataFromGenElems(S_WallMember_D member, out int axisID, out int floor, ref T_Key_List wallEleIDs,
            out int nodeL, out int nodeR, out int secID, out int matID, out double ec, out double elvL, out double elvR, out int thicknessID)
        {
            GenElems.GetWallData(member, out axisID, out floor, ref wallEleIDs, out nodeL, out nodeR, out secID, out matID,
                out ec, out elvL, out elvR);
            thicknessID = secID;
        }
    }
}
