/*
 * Builds column-style section rebar for braces, and flags the outer beam and wall elements of each
 * floor as boundary members. GetBraceSectRebarFromShape has two overloads with the same body. Each
 * maps the corner, middle and stirrup bars of a brace record onto a rectangular or circular rebar
 * object, chosen by shape. For the boundary pass, MakeBoundaryMember runs Generate for every floor
 * key from DBManager.Instance. Generate gathers node extremes and a node-to-element table from
 * beams and then walls, walks the outline from the extreme nodes, stores it on the floor and
 * passes it to SetBoundary2Member. MakeVectorFromMember gives the direction of a beam or wall
 * measured from a chosen end node.
 */
using System;
using System.Collections;




using NORBEVIA.MathLib;

using DATA = DataConverter.Struct;

using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass;

namespace DataConverter
{
    public partial class NeutralData_ACI
    {
        /// <summary>
        /// Maps a brace design record onto section rebar. Rectangular and circular shapes get
        /// different objects, and any other shape returns null. End-zone hoop spacing comes from
        /// the stirrup input. Mid-zone spacing is derived instead: for concrete it is min(6 ×
        /// main-bar diameter, 150), otherwise 150. When _isChangeRebarSpace is set, both spacings
        /// pass through GetChangedRebarSpace_Brace.
        /// </summary>
        private DBMS.AppDB.DataClass.Rebar.ColSecRebar GetBraceSectRebarFromShape(DATA.S_RcDesignBrace_D dgnBra, string shape, DATA.S_DesignMaterial_D matl)
        {            
            ColSecRebar sectRebar;
            // Only a material type exactly equal to "C" takes the diameter-based mid spacing rule
            // below.
            bool isConcrete = matl.Type.Equals("C");

            // Regular and SRC rectangular shapes share one mapping.
            if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
            {
                sectRebar = new ColSecRebarRec(1);
                (sectRebar as ColSecRebarRec).CornerBar.Dia = dgnBra.CornerBar.RebarName;
                (sectRebar as ColSecRebarRec).CornerBar.Num = dgnBra.CornerBar.Number;
                (sectRebar as ColSecRebarRec).CornerBar.Grade = matl.MainRebarMatlName;
                
                (sectRebar as ColSecRebarRec).MiddleBar_H.Dia = dgnBra.MidMinorAxisBar.RebarName;
                (sectRebar as ColSecRebarRec).MiddleBar_H.Num = dgnBra.MidMinorAxisBar.Number / 2;
                (sectRebar as ColSecRebarRec).MiddleBar_H.Grade = matl.MainRebarMatlName;
                
                (sectRebar as ColSecRebarRec).MiddleBar_B.Dia = dgnBra.MidMajorAxisBar.RebarName;
                (sectRebar as ColSecRebarRec).MiddleBar_B.Num = dgnBra.MidMajorAxisBar.Number / 2;
                (sectRebar as ColSecRebarRec).MiddleBar_B.Grade = matl.MainRebarMatlName;

                (sectRebar as ColSecRebarRec).HoopBar.Grade = matl.SubRebarMatlName;
                (sectRebar as ColSecRebarRec).HoopBar.Dia = dgnBra.MajorStirrupBar.RebarName;
                ((HoopStruc1)(sectRebar as ColSecRebarRec).HoopBar).Legs_B = dgnBra.MajorStirrupBar.Number;
                ((HoopStruc1)(sectRebar as ColSecRebarRec).HoopBar).Legs_H = dgnBra.MinorStirrupBar.Number;
                (sectRebar as ColSecRebarRec).HoopBar.Dia_EndI = dgnBra.MajorStirrupBar.RebarName;
                ((HoopStruc1)(sectRebar as ColSecRebarRec).HoopBar).Legs_B_EndI = dgnBra.MajorStirrupBar.Number;
                ((HoopStruc1)(sectRebar as ColSecRebarRec).HoopBar).Legs_H_EndI = dgnBra.MinorStirrupBar.Number;
                (sectRebar as ColSecRebarRec).HoopBar.Dia_EndJ = dgnBra.MajorStirrupBar.RebarName;
                ((HoopStruc1)(sectRebar as ColSecRebarRec).HoopBar).Legs_B_EndJ = dgnBra.MajorStirrupBar.Number;
                ((HoopStruc1)(sectRebar as ColSecRebarRec).HoopBar).Legs_H_EndJ = dgnBra.MinorStirrupBar.Number;

                // The stirrup spacing passes through ValidOrZero, is scaled by M_mm and is then
                // cast to int, which truncates toward zero: a product of 99.9 becomes 99.
                int space = (int)(ValidOrZero(dgnBra.MajorStirrupBar.Space) * M_mm);
                // The adjustment is applied after the unit conversion and truncation, so
                // GetChangedRebarSpace_Brace always receives an integer.
                if (_isChangeRebarSpace)
                {
                    space = GetChangedRebarSpace_Brace(space);
                }

                (sectRebar as ColSecRebarRec).HoopBar.Space_EndI = space;
                (sectRebar as ColSecRebarRec).HoopBar.Space_EndJ = space;
                // Mid-zone spacing ignores the input spacing and depends only on material type and
                // main-bar size.
                if (isConcrete)
                {
                    // A bar name missing from ParaManager.Instance.Rebars keeps the default
                    // diameter of 10, which gives min(60, 150) = 60. A 25 bar gives min(150, 150)
                    // = 150, and a 32 bar gives min(192, 150) = 150.
                    int dia = 10;
                    if (ParaManager.Instance.Rebars.Contains(dgnBra.MidMajorAxisBar.RebarName))
                    {
                        dia = ParaManager.Instance.Rebars[dgnBra.MidMajorAxisBar.RebarName].Dia;
                    }
                    (sectRebar as ColSecRebarRec).HoopBar.Space = Math.Min(6 * dia, 150);
                }
                else
                {
                    (sectRebar as ColSecRebarRec).HoopBar.Space = 150;
                }
                // The derived mid spacing is read back and adjusted in the same way as the end
                // spacing, so both zones follow the same spacing option.
                space = (sectRebar as ColSecRebarRec).HoopBar.Space;
                if (_isChangeRebarSpace)
                {
                    space = GetChangedRebarSpace_Brace(space);
                }
                (sectRebar as ColSecRebarRec).HoopBar.Space = space;

                // The returned object is typed as the ColSecRebar base, so callers must cast to
                // reach the rectangular fields.
                return sectRebar;
            }
            else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
            {
                // A circular section has a single main-bar group, taken from the major-axis middle
                // bar. Corner and minor-axis bars are not used here.
                sectRebar = new ColSecRebarCircle(6);
                (sectRebar as ColSecRebarCircle).MainBar.Dia = dgnBra.MidMajorAxisBar.RebarName;

                // A regular circular shape keeps the full main-bar count. An SRC circular shape
                // halves it with integer division, so 12 becomes 6 and 13 becomes 6.
                if (IsCircleRegShapeForRebar(shape))
                {
                    (sectRebar as ColSecRebarCircle).MainBar.Num = dgnBra.MidMajorAxisBar.Number;
                }
                else
                {
                    (sectRebar as ColSecRebarCircle).MainBar.Num = dgnBra.MidMajorAxisBar.Number / 2;
                }
                (sectRebar as ColSecRebarCircle).MainBar.Grade = matl.MainRebarMatlName;

                (sectRebar as ColSecRebarCircle).HoopBar.Grade = matl.SubRebarMatlName;
                (sectRebar as ColSecRebarCircle).HoopBar.Dia = dgnBra.MajorStirrupBar.RebarName;
                (sectRebar as ColSecRebarCircle).HoopBar.Dia_EndI = dgnBra.MajorStirrupBar.RebarName;
                (sectRebar as ColSecRebarCircle).HoopBar.Dia_EndJ = dgnBra.MajorStirrupBar.RebarName;

                // End spacing is converted, truncated and optionally adjusted exactly as in the
                // rectangular branch.
                int space = (int)(ValidOrZero(dgnBra.MajorStirrupBar.Space) * M_mm);
                if (_isChangeRebarSpace)
                {
                    space = GetChangedRebarSpace_Brace(space);
                }

                (sectRebar as ColSecRebarCircle).HoopBar.Space_EndI = space;
                (sectRebar as ColSecRebarCircle).HoopBar.Space_EndJ = space;
                // Mid spacing uses the same rule as the rectangular branch, still keyed on the
                // major-axis middle-bar diameter.
                if (isConcrete)
                {
                    int dia = 10;
                    if (ParaManager.Instance.Rebars.Contains(dgnBra.MidMajorAxisBar.RebarName))
                    {
                        dia = ParaManager.Instance.Rebars[dgnBra.MidMajorAxisBar.RebarName].Dia;
                    }
                    (sectRebar as ColSecRebarCircle).HoopBar.Space = Math.Min(6 * dia, 150);
                }
                else
                {
                    (sectRebar as ColSecRebarCircle).HoopBar.Space = 150;
                }
                space = (sectRebar as ColSecRebarCircle).HoopBar.Space;
                if (_isChangeRebarSpace)
                {
                    space = GetChangedRebarSpace_Brace(space);
                }
                (sectRebar as ColSecRebarCircle).HoopBar.Space = space;
                return sectRebar;
            }

            // Shapes outside the four rebar shape tests give null, so callers must handle a
            // missing section rebar.
            return null;
        }
        
        /// <summary>
        /// Overload for section-level brace records. Its field mapping, spacing rules and null
        /// result match the other overload line for line, so a change to one should be made to
        /// both.
        /// </summary>
        private DBMS.AppDB.DataClass.Rebar.ColSecRebar GetBraceSectRebarFromShape(DATA.S_RcDesignBraceSect_D dgnBra, string shape, DATA.S_DesignMaterial_D matl)
        {
            ColSecRebar sectRebar;
            bool isConcrete = matl.Type.Equals("C");

            if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
            {
                // Rectangular branch: corner bars are copied, middle bars are halved per face, and
                // stirrup legs and diameter go to all three zones.
                sectRebar = new ColSecRebarRec(1);
                (sectRebar as ColSecRebarRec).CornerBar.Dia = dgnBra.CornerBar.RebarName;
                (sectRebar as ColSecRebarRec).CornerBar.Num = dgnBra.CornerBar.Number;
                (sectRebar as ColSecRebarRec).CornerBar.Grade = matl.MainRebarMatlName;

                (sectRebar as ColSecRebarRec).MiddleBar_H.Dia = dgnBra.MidMinorAxisBar.RebarName;
                (sectRebar as ColSecRebarRec).MiddleBar_H.Num = dgnBra.MidMinorAxisBar.Number / 2;
                (sectRebar as ColSecRebarRec).MiddleBar_H.Grade = matl.MainRebarMatlName;

                (sectRebar as ColSecRebarRec).MiddleBar_B.Dia = dgnBra.MidMajorAxisBar.RebarName;
                (sectRebar as ColSecRebarRec).MiddleBar_B.Num = dgnBra.MidMajorAxisBar.Number / 2;
                (sectRebar as ColSecRebarRec).MiddleBar_B.Grade = matl.MainRebarMatlName;

                (sectRebar as ColSecRebarRec).HoopBar.Grade = matl.SubRebarMatlName;
                (sectRebar as ColSecRebarRec).HoopBar.Dia = dgnBra.MajorStirrupBar.RebarName;
                ((HoopStruc1)(sectRebar as ColSecRebarRec).HoopBar).Legs_B = dgnBra.MajorStirrupBar.Number;
                ((HoopStruc1)(sectRebar as ColSecRebarRec).HoopBar).Legs_H = dgnBra.MinorStirrupBar.Number;
                (sectRebar as ColSecRebarRec).HoopBar.Dia_EndI = dgnBra.MajorStirrupBar.RebarName;
                ((HoopStruc1)(sectRebar as ColSecRebarRec).HoopBar).Legs_B_EndI = dgnBra.MajorStirrupBar.Number;
                ((HoopStruc1)(sectRebar as ColSecRebarRec).HoopBar).Legs_H_EndI = dgnBra.MinorStirrupBar.Number;
                (sectRebar as ColSecRebarRec).HoopBar.Dia_EndJ = dgnBra.MajorStirrupBar.RebarName;
                ((HoopStruc1)(sectRebar as ColSecRebarRec).HoopBar).Legs_B_EndJ = dgnBra.MajorStirrupBar.Number;
                ((HoopStruc1)(sectRebar as ColSecRebarRec).HoopBar).Legs_H_EndJ = dgnBra.MinorStirrupBar.Number;

                // End spacing is the stirrup input scaled by M_mm, truncated to int and optionally
                // adjusted.
                int space = (int)(ValidOrZero(dgnBra.MajorStirrupBar.Space) * M_mm);
                if (_isChangeRebarSpace)
                {
                    space = GetChangedRebarSpace_Brace(space);
                }

                (sectRebar as ColSecRebarRec).HoopBar.Space_EndI = space;
                (sectRebar as ColSecRebarRec).HoopBar.Space_EndJ = space;
                // Mid spacing is min(6 × diameter, 150) for concrete, with a diameter of 10 when
                // the bar name is unknown, and 150 for other materials.
                if (isConcrete)
                {
                    int dia = 10;
                    if (ParaManager.Instance.Rebars.Contains(dgnBra.MidMajorAxisBar.RebarName))
                    {
                        dia = ParaManager.Instance.Rebars[dgnBra.MidMajorAxisBar.RebarName].Dia;
                    }
                    (sectRebar as ColSecRebarRec).HoopBar.Space = Math.Min(6 * dia, 150);
                }
                else
                {
                    (sectRebar as ColSecRebarRec).HoopBar.Space = 150;
                }
                // The derived mid spacing gets the same optional adjustment as the end spacing.
                space = (sectRebar as ColSecRebarRec).HoopBar.Space;
                if (_isChangeRebarSpace)
                {
                    space = GetChangedRebarSpace_Brace(space);
                }
                (sectRebar as ColSecRebarRec).HoopBar.Space = space;
                return sectRebar;
            }
            else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
            {
                // Circular branch: only the major-axis middle bar is used as the main bar.
                sectRebar = new ColSecRebarCircle(6);
                (sectRebar as ColSecRebarCircle).MainBar.Dia = dgnBra.MidMajorAxisBar.RebarName;

                // The full count is kept for regular circles and halved for SRC circles.
                if (IsCircleRegShapeForRebar(shape))
                {
                    (sectRebar as ColSecRebarCircle).MainBar.Num = dgnBra.MidMajorAxisBar.Number;
                }
                else
                {
                    (sectRebar as ColSecRebarCircle).MainBar.Num = dgnBra.MidMajorAxisBar.Number / 2;
                }
                (sectRebar as ColSecRebarCircle).MainBar.Grade = matl.MainRebarMatlName;

                (sectRebar as ColSecRebarCircle).HoopBar.Grade = matl.SubRebarMatlName;
                (sectRebar as ColSecRebarCircle).HoopBar.Dia = dgnBra.MajorStirrupBar.RebarName;
                (sectRebar as ColSecRebarCircle).HoopBar.Dia_EndI = dgnBra.MajorStirrupBar.RebarName;
                (sectRebar as ColSecRebarCircle).HoopBar.Dia_EndJ = dgnBra.MajorStirrupBar.RebarName;

                // End spacing is converted and truncated here exactly as in the rectangular
                // branch.
                int space = (int)(ValidOrZero(dgnBra.MajorStirrupBar.Space) * M_mm);
                if (_isChangeRebarSpace)
                {
                    space = GetChangedRebarSpace_Brace(space);
                }

                (sectRebar as ColSecRebarCircle).HoopBar.Space_EndI = space;
                (sectRebar as ColSecRebarCircle).HoopBar.Space_EndJ = space;
                // The concrete mid spacing is capped at 150, and non-concrete uses 150 directly.
                if (isConcrete)
                {
                    int dia = 10;
                    if (ParaManager.Instance.Rebars.Contains(dgnBra.MidMajorAxisBar.RebarName))
                    {
                        dia = ParaManager.Instance.Rebars[dgnBra.MidMajorAxisBar.RebarName].Dia;
                    }
                    (sectRebar as ColSecRebarCircle).HoopBar.Space = Math.Min(6 * dia, 150);
                }
                else
                {
                    (sectRebar as ColSecRebarCircle).HoopBar.Space = 150;
                }
                space = (sectRebar as ColSecRebarCircle).HoopBar.Space;
                if (_isChangeRebarSpace)
                {
                    space = GetChangedRebarSpace_Brace(space);
                }
                (sectRebar as ColSecRebarCircle).HoopBar.Space = space;
                return sectRebar;
            }

            // Unsupported shapes return null.
            return null;
        }

        /// <summary>
        /// Each floor is processed on its own, in the key order returned by GetFloorAllKeys.
        /// Nothing is shared between floors except the database singleton.
        /// </summary>
        private void MakeBoundaryMember()
        {
            T_Key_List arrFlrKeys = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref arrFlrKeys);

            foreach (int iFlrIndx in arrFlrKeys)
                Generate(iFlrIndx);            
        }

        /// <summary>
        /// Finds the outline of one floor's beam and wall layout, stores it on the floor and flags
        /// the outline elements. An unknown floor ID returns without changing anything.
        /// </summary>
        private void Generate(int iCurFlrID)
        {
            if (!DBManager.Instance.ExistFloor(iCurFlrID)) return;

            Floor pFloor = null;
            DBManager.Instance.GetFloor(iCurFlrID, ref pFloor);

            //Extract outline node data and get hash node to members (for outline)
            MinNodeData minNodeData = new MinNodeData();
            // Both trackers are initialized before any comparison, so the first node compared sets
            // the starting extreme.
            minNodeData.Initialize();
            MaxNodeData maxNodeData = new MaxNodeData();
            maxNodeData.Initialize();
            // Keys are node IDs and values are T_Key_Lists of the element keys that touch that
            // node. Beams and walls share this one table, so the outline walk can pass from a beam
            // to a wall at a shared node.
            Hashtable hashNodeToMembers = new Hashtable();
            T_Key_List arrBeamWallNodeList = new T_Key_List();

            //G
            ExtractNodeBeamData(pFloor, ref minNodeData, ref maxNodeData, hashNodeToMembers, arrBeamWallNodeList);
            //W
            ExtractNodeWallData(pFloor, ref minNodeData, ref maxNodeData, hashNodeToMembers, arrBeamWallNodeList);

            //Get maximum closed polygon
            T_Key_List arrClosedPoly = new T_Key_List();
            T_Key_List newKeys = new T_Key_List();

            // The first walk starts at the node held by minNodeData with the LeftBottom position.
            // newKeys is then tested for the max node, so a second walk from the RightTop node
            // runs only if the first walk did not reach it. The second walk appends to the same
            // lists.
            GetOutLineMemberKeys(minNodeData.NodeID, NodePosition.LeftBottom, hashNodeToMembers, ref arrClosedPoly, ref newKeys);
            if (!newKeys.Contains(maxNodeData.NodeID ))
                GetOutLineMemberKeys(maxNodeData.NodeID , NodePosition.RightTop, hashNodeToMembers, ref arrClosedPoly, ref newKeys);

            // The outline is stored even when empty, so a floor with no closed outline ends up
            // with an empty OutlineElems list.
            pFloor.OutlineElems = arrClosedPoly;
            // SetBoundary2Member reads element [0], so it is called only with a non-empty outline.
            if (arrClosedPoly.Count ==  0) return;

            //Set boundary to members
            SetBoundary2Member(pFloor, arrClosedPoly);
        }

        /// <summary>
        /// Adds every beam element of the floor to the node-to-element table under both end nodes.
        /// Both end coordinates are fed to the min and max trackers. A node ID that appears in
        /// several beams collects all of their keys.
        /// </summary>
        private static void ExtractNodeBeamData(Floor floor, ref MinNodeData minNodeData, ref MaxNodeData maxNodeData, Hashtable hashNodeToMembers, T_Key_List beamWallNodeList)
        {
            BemEle pBem = null;
            Node nodeL = null, nodeR = null;

            int iNodeIDL, iNodeIDR;
            foreach (int iEleIndx in floor.BemEleKeys)
            {
                // Node coordinates are read through the database on each pass, one lookup per end.
                DBManager.Instance.GetBemEle(iEleIndx, ref pBem);
                iNodeIDL = pBem.NodeIDL;
                iNodeIDR = pBem.NodeIDR;

                beamWallNodeList.Add(iNodeIDL, true);
                beamWallNodeList.Add(iNodeIDR, true);

                DBManager.Instance.GetNode(iNodeIDL, ref nodeL);
                DBManager.Instance.GetNode(iNodeIDR, ref nodeR);

                minNodeData.Compare(iNodeIDL, nodeL.X, nodeL.Y);
                minNodeData.Compare(iNodeIDR, nodeR.X, nodeR.Y);
                maxNodeData.Compare(iNodeIDL, nodeL.X, nodeL.Y);
                maxNodeData.Compare(iNodeIDR, nodeR.X, nodeR.Y);

                //hash node to outline member
                if (hashNodeToMembers.Contains(iNodeIDL))
                {
                    // 01. Get To Set
                    T_Key_List arrMembKey = (T_Key_List)hashNodeToMembers[iNodeIDL];
                    // 02. Processing Element
                    arrMembKey.Add(iEleIndx);
                    // 03. Set To
                    hashNodeToMembers[iNodeIDL] = arrMembKey;
                }
                else
                {
                    // 01. Processing Element
                    T_Key_List arrMembKey = new T_Key_List();
                    arrMembKey.Add(iEleIndx);
                    // 02. Set To
                    hashNodeToMembers.Add(iNodeIDL, arrMembKey);
                }

                // The right node is registered with the same logic, so every beam appears in
                // exactly two node lists, or twice in one list if both ends share an ID.
                if (hashNodeToMembers.Contains(iNodeIDR))
                {
                    // 01. Get To Set
                    T_Key_List arrNewMembKeyAR = (T_Key_List)hashNodeToMembers[iNodeIDR];
                    // 02. Processing Element
                    arrNewMembKeyAR.Add(iEleIndx);
                    // 03. Set To
                    hashNodeToMembers[iNodeIDR] = arrNewMembKeyAR;
                }
                else
                {
                    // 01. Processing Element
                    T_Key_List arrNewMembKeyAR = new T_Key_List();
                    arrNewMembKeyAR.Add(iEleIndx);
                    // 02. Set To
                    hashNodeToMembers.Add(iNodeIDR, arrNewMembKeyAR);
                }
            }
        }

        /// <summary>
        /// Same registration as ExtractNodeBeamData, but for wall elements. It runs after the beams
        /// into the same table and trackers, so a node shared by beam 7 and wall 20 maps to [7,
        /// 20].
        /// </summary>
        private static void ExtractNodeWallData(Floor floor, ref MinNodeData minNodeData, ref MaxNodeData maxNodeData, Hashtable hashNodeToMembers, T_Key_List beamWallNodeList)
        {
            Node nodeL = null, nodeR = null;

            int iNodeIDL, iNodeIDR;
            WallEle pWall = null;
            foreach (int iEleIndx in floor.WallEleKeys)
            {
                DBManager.Instance.GetWallEle(iEleIndx, ref pWall);
                iNodeIDL = pWall.NodeIDL;
                iNodeIDR = pWall.NodeIDR;

                beamWallNodeList.Add(iNodeIDL, true);
                beamWallNodeList.Add(iNodeIDR, true);

                DBManager.Instance.GetNode(iNodeIDL, ref nodeL);
                DBManager.Instance.GetNode(iNodeIDR, ref nodeR);

                minNodeData.Compare(iNodeIDL, nodeL.X, nodeL.Y);
                minNodeData.Compare(iNodeIDR, nodeR.X, nodeR.Y);
                maxNodeData.Compare(iNodeIDL, nodeL.X, nodeL.Y);
                maxNodeData.Compare(iNodeIDR, nodeR.X, nodeR.Y);

                //hash node to outline member
                if (hashNodeToMembers.Contains(iNodeIDL))
                {
                    // 01. Get To Set
                    T_Key_List arrMembKey = (T_Key_List)hashNodeToMembers[iNodeIDL];
                    // 02. Processing Element
                    arrMembKey.Add(iEleIndx);
                    // 03. Set To
                    hashNodeToMembers[iNodeIDL] = arrMembKey;
                }
                else
                {
                    // 01. Processing Element
                    T_Key_List arrMembKey = new T_Key_List();
                    arrMembKey.Add(iEleIndx);
                    // 02. Set To
                    hashNodeToMembers.Add(iNodeIDL, arrMembKey);
                }

                // The right node is handled the same way.
                if (hashNodeToMembers.Contains(iNodeIDR))
                {
                    // 01. Get To Set
                    T_Key_List arrNewMembKeyAR = (T_Key_List)hashNodeToMembers[iNodeIDR];
                    // 02. Processing Element
                    arrNewMembKeyAR.Add(iEleIndx);
                    // 03. Set To
                    hashNodeToMembers[iNodeIDR] = arrNewMembKeyAR;
                }
                else
                {
                    // 01. Processing Element
                    T_Key_List arrNewMembKeyAR = new T_Key_List();
                    arrNewMembKeyAR.Add(iEleIndx);
                    // 02. Set To
                    hashNodeToMembers.Add(iNodeIDR, arrNewMembKeyAR);
                }
            }
        }

        /// <summary>
        /// Walks the outline elements in order while tracking the node where the walk currently
        /// stands. An element entered at its left node is flagged BoundaryRD, and the walk moves to
        /// its right node. Otherwise it is flagged BoundaryLU, and the walk moves to its left node.
        /// For example, a beam with L=1 and R=2 entered at 1 gets RD and moves to 2. A wall with
        /// L=3 and R=2 entered at 2 then gets LU and moves to 3.
        /// </summary>
        private static void SetBoundary2Member(Floor floor, T_Key_List arrMaxClosedPoly)
        {
            BemEle pBem = null;
            BemSpan pBemSpan = null;
            WallEle pWall = null;

            int iCurNodeID = 0;

            // The walk starts at the left node of the first outline element, so that element is
            // always flagged BoundaryRD.
            int iInitEleKey = arrMaxClosedPoly[0];
            if (DBManager.Instance.IsEleBem(iInitEleKey))
            {
                DBManager.Instance.GetBemEle(iInitEleKey, ref pBem);
                iCurNodeID = pBem.NodeIDL;
            }
            else if (DBManager.Instance.IsWallEle(iInitEleKey))
            {
                DBManager.Instance.GetWallEle(iInitEleKey, ref pWall);
                iCurNodeID = pWall.NodeIDL;
            }
            
            // A node ID of 0 means the first key was neither a beam nor a wall, and no flags are
            // set.
            if (iCurNodeID == 0) return;

            Material pMatl = null;

            foreach (int iCurEleKey in arrMaxClosedPoly)
            {
                if (DBManager.Instance.IsEleBem(iCurEleKey))
                {
                    // When the element key does not exist, no flag is set and the current node
                    // stays where it was for the next element.
                    if (DBManager.Instance.ExistBemEle(iCurEleKey))
                    {
                        //Orthogonal Condition
                        DBManager.Instance.GetBemEle(iCurEleKey, ref pBem);
                        if (iCurNodeID == pBem.NodeIDL)
                        {
                            pBem.BoundaryRD = true;
                            iCurNodeID = pBem.NodeIDR;
                        }
                        else
                        {
                            pBem.BoundaryLU = true;
                            iCurNodeID = pBem.NodeIDL;
                        }
                    }

                    // pMatl is cleared for each element so that a material from an earlier element
                    // is not carried forward.
                    pMatl = null;

                    // Flags are copied up to the beam span only for beam elements that map to a
                    // span.
                    if (floor.BemEleBemSpanMap.Contains(iCurEleKey))
                    {
                        int iBmKey = floor.BemEleBemSpanMap[iCurEleKey];
                        DBManager.Instance.GetBemSpan(iBmKey, ref pBemSpan);
                        DBManager.Instance.GetMaterial(pBemSpan.MatID, ref pMatl);
                        // Concrete spans ("C") keep their own flags. For other materials, a span
                        // flag that is already true stays true, and otherwise it takes the
                        // element's flag. Flags are only ever raised, never cleared.
                        if (!pMatl.Type.Equals("C"))
                        {
                            pBemSpan.BoundaryLU = pBemSpan.BoundaryLU ? pBemSpan.BoundaryLU : pBem.BoundaryLU;
                            pBemSpan.BoundaryRD = pBemSpan.BoundaryRD ? pBemSpan.BoundaryRD : pBem.BoundaryRD;
                        }
                    }
                }
                else if (DBManager.Instance.IsWallEle(iCurEleKey))
                {
                    // Walls get the same direction-based flags as beams, but there is no
                    // span-level copy.
                    if (DBManager.Instance.ExistWallEle(iCurEleKey))
                    {
                        // 02. Handle Orthogonal Condition
                        DBManager.Instance.GetWallEle(iCurEleKey, ref pWall);

                        if (iCurNodeID == pWall.NodeIDL)
                        {
                            pWall.BoundaryRD = true;
                            iCurNodeID = pWall.NodeIDR;
                        }
                        else
                        {
                            pWall.BoundaryLU = true;
                            iCurNodeID = pWall.NodeIDL;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns, through vec, the vector from startNodeID to the member's other end, and returns
        /// the beam or wall object through hzEntity. Any start node that is not the left node is
        /// treated as the right node. For a beam with L at (0,0) and R at (3,4), starting at R
        /// gives (-3, -4). A key that is neither a beam nor a wall leaves vec and hzEntity
        /// unchanged.
        /// </summary>
        private void MakeVectorFromMember(int startNodeID, int membKey, ref Vector2D vec, ref HzEntity hzEntity)
        {
            BemEle pBem = null;
            WallEle pWall = null;
            Node nodeF = null;
            Node nodeE = null;

            if (DBManager.Instance.IsEleBem(membKey))
            {
                DBManager.Instance.GetBemEle(membKey, ref pBem);
                // 01. Handle Orthogonal Condition
                if (startNodeID == pBem.NodeIDL)
                {
                    DBManager.Instance.GetNode(pBem.NodeIDL, ref nodeF);
                    DBManager.Instance.GetNode(pBem.NodeIDR, ref nodeE);
                }
                else
                {
                    DBManager.Instance.GetNode(pBem.NodeIDR, ref nodeF);
                    DBManager.Instance.GetNode(pBem.NodeIDL, ref nodeE);
                }
                // The vector is the end node minus the start node, so its direction depends on
                // which end is the start.
                vec = new Vector2D(nodeE.X - nodeF.X, nodeE.Y - nodeF.Y);
                hzEntity = pBem;
            }
            else if (DBManager.Instance.IsWallEle(membKey))
            {
                DBManager.Instance.GetWallEle(membKey, ref pWall);
                // 01. Handle Orthogonal Condition
                if (startNodeID == pWall.NodeIDL)
                {
                    DBManager.Instance.GetNode(pWall.NodeIDL, ref nodeF);
                    DBManager.Instance.GetNode(pWall.NodeIDR, ref nodeE);
                }
                else
                {
                    DBManager.Instance.GetNode(pWall.NodeIDR, ref nodeF);
                    DBManager.Instance.GetNode(pWall.NodeIDL, ref nodeE);
                }
                // The wall vector is built the same way, from the chosen start node to the
                // opposite node.
                vec = new Vector2D(nodeE.X - nodeF.X, nodeE.Y - nodeF.Y);
                hzEntity = pWall;
            }
        }
    }
}
