/*
 * Converts parsed wall, storey, thickness, material and project records into the application
 * database held by DBManager.Instance. Each converter walks one source collection through its
 * dictionary enumerator, builds a model object and adds it under the source key; storeys are
 * sorted by level so each gets the height to the next one. The wall converter reads floors,
 * materials and design records by key, and registers each wall key in _dbKeyList through
 * CheckUniqueID, returning false on a repeat. The node helpers order a member's two ends and cut a
 * multi-storey member at each storey in between, reusing nodes at the same plan position.
 */
using System;
using System.Collections;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;
using DataConverter.Class;
using DataConverter.Struct;
using DataConverter.Record;
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass.Model.Enums;

namespace DataConverter
{
  public partial class NeutralData_ACI
  {
    #region Wall
    /// <summary>
    /// Converts each wall member into a Wall, its required steel areas and, when isSelectWall is
    /// set, its bar layout. byMember picks the design source: true reads the per-wall record keyed
    /// by the wall key, and false reads the per-thickness record keyed by the thickness ID and also
    /// copies the name and section grouping. Returns false at the first repeated unique key,
    /// leaving walls added before it in place; otherwise true.
    /// </summary>
    private bool DataConvert_WallDB(bool isSelectWall, bool byMember)
    {
      S_WallMember_K key = new S_WallMember_K();
      S_WallMember_D data = new S_WallMember_D();
      C_DesignMaterial cMaterial = new C_DesignMaterial();
      R_DesignMaterial mRcd = new R_DesignMaterial();
      C_RcDesignWall cRcWall = this.cRcDesignWall;
      R_RcDesignWall mRcWall = new R_RcDesignWall();
      C_RcDesignWallThik cRcWallThik = this.cRcDesignWallThik;
      R_RcDesignWallThik mRcWallThik = new R_RcDesignWallThik();

      R_Element mEle = new R_Element();
      // The same key, data and record objects are refilled on each pass rather than created per
      // wall.
      IDictionaryEnumerator dicEnum = this.cWallMember.GetDicEnumerator();
      while (dicEnum.MoveNext())
      {
        key = (S_WallMember_K)dicEnum.Key;
        data = (S_WallMember_D)dicEnum.Value;

        // Only the first element of the member is read, and it supplies the wall number, so each
        // member needs at least one element key.
        mEle.Key = data.ElementKeys[0];
        this.cElement.Get(mEle.Key, ref mEle.Data);


        DBMS.AppDB.DataClass.Model.Wall wall = new DBMS.AppDB.DataClass.Model.Wall();
        wall.Kind = DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.GetEntityKindEnum(data.MemberType);
        wall.Name = string.Empty;
        wall.Num = mEle.Data.WallId;

        int axisID = 0;
        int floorID = 0;
        DBMS.AppDB.DataClass.Types.T_Key_List eleKeys = new DBMS.AppDB.DataClass.Types.T_Key_List();
        int nodeIDLag;
        int nodeIDRng;
        int secID = 0;
        int refMatlID = 0;
        int thiknessID = 0;
        double Ec = 0, Elv1 = 0, Elv2 = 0;
        // Gathers placement from the member's generated elements: axis, floor, element keys, end
        // nodes, section, material, modulus, end elevations, and the thickness ID used later for
        // the per-thickness design lookup.
        this.GetWallDataFromGenElems(data,
          out axisID, out floorID,
          ref eleKeys,
          out nodeIDLag, out nodeIDRng,
          out secID,
          out refMatlID,
          out Ec, out Elv1, out Elv2,
          out thiknessID);

        wall.AxisID = axisID;
        wall.NodeIDL = nodeIDLag;
        wall.NodeIDR = nodeIDRng;
        wall.SecID = secID;
        wall.MatID = refMatlID;
        wall.Ec = Ec;
        wall.ElvL = Elv1;
        wall.ElvR = Elv2;
        wall.WallEleIDs = eleKeys;

        // The database wall ID comes from the floor and the source member key together. It is also
        // the key for the floor's wall list, the As record and the rebar record below.
        int uniqueKey = DBMS.AppDB.DataClass.DBManager.Instance.GetWallID(floorID, (int)key.Value);

        DBMS.AppDB.DataClass.Model.Floor floor = new DBMS.AppDB.DataClass.Model.Floor();
        DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(floorID, ref floor);
        // Links the wall to its storey by adding its key to the WallKeys of the Floor read for
        // floorID.
        floor.WallKeys.Add(uniqueKey);

        this.SetFloorMaterial(floorID, refMatlID);

        // Name and section grouping are set only in the per-thickness mode; in per-member mode the
        // name stays empty.
        if (false == byMember)
        {
          wall.Name = (data.Name != null) ? data.Name : string.Empty;

          this.SetGroupingBySection(wall.Kind, floorID, uniqueKey, (int)key.Value);
        }

        // A repeated key ends the whole conversion with false, not just this wall.
        if (false == this.CheckUniqueID(uniqueKey))
        {
          return false;
        }

        wall.ReferenceMembKey = uniqueKey;

        DBMS.AppDB.DataClass.DBManager.Instance.AddWall(uniqueKey, wall);

        mRcWall.Key.Value = key.Value;

        mRcWallThik.Key.Value = (uint)thiknessID;

        // The wall's material record supplies the bar grade strings for both the As and the rebar
        // records.
        mRcd.Key.Value = (uint)refMatlID;
        cMaterial.Get(mRcd.Key, ref mRcd.Data);

        DBMS.AppDB.DataClass.Rebar.WallAs wallAs = new DBMS.AppDB.DataClass.Rebar.WallAs();
        // A wall whose design result is missing gets no result records.
        bool bRetW = cRcWall.Get(mRcWall.Key, ref mRcWall.Data);
        bool bRetWT = cRcWallThik.Get(mRcWallThik.Key, ref mRcWallThik.Data);
        // Both lookups run, but only the record matching the mode decides. For example, in
        // per-member mode a missing thickness record is ignored.
        if (!(byMember ? bRetW : bRetWT))
          continue;
        if (byMember)
        {
          this.Convert_WallAs(mRcWall.Data, mRcd.Data, ref wallAs);
        }
        else
        {
          this.Convert_WallAs(mRcWallThik.Data, mRcd.Data, ref wallAs);
        }

        // Stored for each wall whose chosen design record exists, whatever isSelectWall is.
        DBMS.AppDB.DataClass.DBManager.Instance.AddWallAs(uniqueKey, wallAs);

        // The rebar layout is written only when the record used by the branch names a vertical bar.
        if (isSelectWall && (byMember ? mRcWall.Data.VerticalRebar.RebarName : mRcWallThik.Data.VerticalRebar.RebarName).Length > 0)
        {
          DBMS.AppDB.DataClass.Rebar.WallRebar wallRebar = new DBMS.AppDB.DataClass.Rebar.WallRebar();

          if (byMember)
          {
            this.Convert_WallRebar(mRcWall.Data, mRcd.Data, ref wallRebar);
          }
          else
          {
            this.Convert_WallRebar(mRcWallThik.Data, mRcd.Data, ref wallRebar);
          }
          DBMS.AppDB.DataClass.DBManager.Instance.AddWallRebar(uniqueKey, wallRebar);
        }
      }

      return true;
    }

    /// <summary>
    /// Scales the three required steel areas of a per-wall design record by sqm_mm and gives the
    /// horizontal and vertical bars the main rebar grade.
    /// </summary>
    private void Convert_WallAs(S_RcDesignWall_D data, S_DesignMaterial_D matl, ref DBMS.AppDB.DataClass.Rebar.WallAs wallAs)
    {
      wallAs.As_H = data.ReqAsHorizontal * (this.sqm_mm);
      wallAs.As_V = data.ReqAsVertical * (this.sqm_mm);
      wallAs.As_End = data.ReqAsEnd * (this.sqm_mm);

      wallAs.Grade_H = matl.MainRebarMatlName;
      wallAs.Grade_V = matl.MainRebarMatlName;
    }

    /// <summary>
    /// Same conversion as the per-wall overload, taking the per-thickness design record type.
    /// </summary>
    private void Convert_WallAs(S_RcDesignWallThik_D data, S_DesignMaterial_D matl, ref DBMS.AppDB.DataClass.Rebar.WallAs wallAs)
    {
      wallAs.As_H = data.ReqAsHorizontal * (this.sqm_mm);
      wallAs.As_V = data.ReqAsVertical * (this.sqm_mm);
      wallAs.As_End = data.ReqAsEnd * (this.sqm_mm);

      wallAs.Grade_H = matl.MainRebarMatlName;
      wallAs.Grade_V = matl.MainRebarMatlName;
    }

    /// <summary>
    /// Copies bar names, converts spacings with M_mm and truncates them to whole numbers, then sets
    /// layers and end bars. Example: a spacing that scales to 199.9 becomes 199 by the int cast,
    /// before any change made by the spacing adjusters.
    /// </summary>
    private void Convert_WallRebar(S_RcDesignWall_D data, S_DesignMaterial_D matl, ref DBMS.AppDB.DataClass.Rebar.WallRebar wallRebar)
    {
      wallRebar.Dia_H = data.HorizontalRebar.RebarName;
      int rebarDistH = (int)(ValidOrZero(data.HorizontalRebar.Space) * this.M_mm);

      // When _isChangeRebarSpace is set, the truncated spacing goes through the horizontal
      // adjuster; the vertical spacing uses its own adjuster below.
      if (this._isChangeRebarSpace)
      {
        rebarDistH = this.GetChangedRebarSpace_WallHorizontal(rebarDistH);
      }

      wallRebar.Space_H = rebarDistH;

      wallRebar.Dia_V = data.VerticalRebar.RebarName;
      int rebarDist = (int)(ValidOrZero(data.VerticalRebar.Space) * this.M_mm);

      if (this._isChangeRebarSpace)
      {
        rebarDist = this.GetChangedRebarSpace_WallVertical(rebarDist);
      }
      wallRebar.Space_V = rebarDist;

      wallRebar.Grade = matl.MainRebarMatlName;

      wallRebar.Zigzag = false;
      // One layer unless the vertical bars are marked double, then two; Zigzag is always written
      // false.
      wallRebar.Layers = (data.IsVerticalRebarDouble) ? 2 : 1;

      wallRebar.ReinforceBarOfEndPart.Dia = data.EndRebar.RebarName;
      wallRebar.ReinforceBarOfEndPart.Num = data.EndRebar.Number;
      wallRebar.ReinforceBarOfEndPart.Grade = matl.MainRebarMatlName;
    }

    /// <summary>
    /// Same mapping as the per-wall overload, for the per-thickness design record.
    /// </summary>
    private void Convert_WallRebar(S_RcDesignWallThik_D data, S_DesignMaterial_D matl, ref DBMS.AppDB.DataClass.Rebar.WallRebar wallRebar)
    {
      wallRebar.Dia_H = data.HorizontalRebar.RebarName;
      int rebarDistH = (int)(ValidOrZero(data.HorizontalRebar.Space) * this.M_mm);

      if (this._isChangeRebarSpace)
      {
        rebarDistH = this.GetChangedRebarSpace_WallHorizontal(rebarDistH);
      }

      wallRebar.Space_H = rebarDistH;

      wallRebar.Dia_V = data.VerticalRebar.RebarName;
      int rebarDist = (int)(ValidOrZero(data.VerticalRebar.Space) * this.M_mm);

      if (this._isChangeRebarSpace)
      {
        rebarDist = this.GetChangedRebarSpace_WallVertical(rebarDist);
      }
      wallRebar.Space_V = rebarDist;

      wallRebar.Grade = matl.MainRebarMatlName;

      wallRebar.Zigzag = false;
      wallRebar.Layers = (data.IsVerticalRebarDouble) ? 2 : 1;

      wallRebar.ReinforceBarOfEndPart.Dia = data.EndRebar.RebarName;
      wallRebar.ReinforceBarOfEndPart.Num = data.EndRebar.Number;
      wallRebar.ReinforceBarOfEndPart.Grade = matl.MainRebarMatlName;
    }

    /// <summary>
    /// Registers uniqueKey in _dbKeyList on first sight and returns true. A key already there
    /// returns false and leaves the list unchanged. The list persists across calls, so keys stay
    /// claimed for the rest of the conversion.
    /// </summary>
    private bool CheckUniqueID(int uniqueKey)
    {
      if (this._dbKeyList.Contains(uniqueKey))
      {
        return false;
      }

      this._dbKeyList.Add(uniqueKey);
      return true;
    }
    #endregion Wall

    #region Common
    /// <summary>
    /// Splits a member that crosses several storeys at each storey in between. count is the
    /// difference of the two storey keys, so the storeys in between are taken as the keys stepping
    /// from floorKeys[0] toward floorKeys[1]. Example: keys 3 and 6 give count 3, four entries,
    /// and cut points at storeys 4 and 5. With equal keys there are no cuts and the right node
    /// overwrites index 0.
    /// </summary>
    private void GetMadeNodesForBrace(S_Floor_K[] floorKeys, int nodeIDL, int nodeIDR, double nodeLZ, double nodeRZ, out int[] nodeIDs, out double[] elevations)
    {
      double Tolerance = 0.0001;
      int count = Math.Abs(floorKeys[0].GetKeyInt() - floorKeys[1].GetKeyInt());

      NORBEVIA.MathLib.Point3D nodeLPnt3D = new NORBEVIA.MathLib.Point3D();
      NORBEVIA.MathLib.Point3D nodeRPnt3D = new NORBEVIA.MathLib.Point3D();
      NORBEVIA.MathLib.Point3D madePnt3D = new NORBEVIA.MathLib.Point3D();

      int tmpKey = 0;

      DBMS.AppDB.DataClass.Model.Node tmpNode = new DBMS.AppDB.DataClass.Model.Node();
      DBMS.AppDB.DataClass.Model.Floor floor = new DBMS.AppDB.DataClass.Model.Floor();
      // The two ends fill index 0 and index count; the loop fills only the indexes between them.
      nodeIDs = new int[count + 1];
      elevations = new double[count + 1];
      nodeIDs[0] = nodeIDL;
      DBMS.AppDB.DataClass.DBManager.Instance.GetNode(nodeIDL, ref tmpNode);
      nodeLPnt3D = new NORBEVIA.MathLib.Point3D(tmpNode.X, tmpNode.Y, nodeLZ);
      elevations[0] = nodeLZ;

      nodeIDs[count] = nodeIDR;
      DBMS.AppDB.DataClass.DBManager.Instance.GetNode(nodeIDR, ref tmpNode);
      nodeRPnt3D = new NORBEVIA.MathLib.Point3D(tmpNode.X, tmpNode.Y, nodeRZ);
      elevations[count] = nodeRZ;

      for (int i = 1; i < count; ++i)
      {
        // Storey keys skip the nonexistent floor value 0.
        DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(floorKeys[0].StepToward(floorKeys[1], i), ref floor);
        NORBEVIA.MathLib.Point3D tmpPnt = new NORBEVIA.MathLib.Point3D(0, 0, floor.Elevation);
        // A horizontal plane at the storey elevation, spanned by a point at that height and
        // offsets along X and Y. Intersecting it with the line between the two end points gives
        // the cut point.
        NORBEVIA.MathLib.Plane3D plane3D = new NORBEVIA.MathLib.Plane3D(tmpPnt, tmpPnt.OffsetX(1), tmpPnt.OffsetY(1));
        madePnt3D = plane3D.GetIntersectPoint(nodeLPnt3D, nodeRPnt3D);
        // A new node number is one past the current maximum, read again on each storey pass.
        int nodeMaxID = DBMS.AppDB.DataClass.DBManager.Instance.MaxNodeNum + 1;
        DBMS.AppDB.DataClass.Model.Node tNode = new DBMS.AppDB.DataClass.Model.Node(madePnt3D.x, madePnt3D.y, nodeMaxID);
        bool isExistNode = false;

        // Scans every stored node for one at the same plan position within 0.0001. Only X and Y
        // are compared, so a matching node is reused wherever it lies.
        int nodePos = DBMS.AppDB.DataClass.DBManager.Instance.GetNodeStartPosition();
        while (nodePos > 0)
        {
          // GetNodeNextData advances nodePos and fills tmpKey and tmpNode, so a match leaves
          // tmpKey holding the reused node's key.
          DBMS.AppDB.DataClass.DBManager.Instance.GetNodeNextData(ref nodePos, ref tmpKey, ref tmpNode);

          if (NORBEVIA.MathLib.GMU2D.IsZero(tmpNode.X - tNode.X, Tolerance) &&
              NORBEVIA.MathLib.GMU2D.IsZero(tmpNode.Y - tNode.Y, Tolerance))
          {
            isExistNode = true;
            break;
          }
        }

        if (isExistNode)
        {
          nodeIDs[i] = tmpKey;
        }
        else
        {
          // GetNodeID turns the new number into the ID under which the node is stored and
          // returned.
          int makedNodeID = DBMS.AppDB.DataClass.DBManager.Instance.GetNodeID(nodeMaxID);
          nodeIDs[i] = makedNodeID;
          DBMS.AppDB.DataClass.DBManager.Instance.AddNode(makedNodeID, tNode);
        }

        // Equals the storey elevation, since the cut point lies on that storey's plane.
        elevations[i] = madePnt3D.z;
      }
    }
    #endregion Common

    #region DataCovert
    /// <summary>
    /// Adds one Thickness per source record under the record key, named from the key and nType
    /// joined by a colon (for key 5, "5:" followed by the type), with the value scaled by M_mm.
    /// </summary>
    private void DataConvert_Thickness()
    {
      S_Thickness_K key = new S_Thickness_K();
      S_Thickness_D data = new S_Thickness_D();

      System.Collections.IDictionaryEnumerator dicEnum = this.cThickness.GetDicEnumerator();
      while (dicEnum.MoveNext())
      {
        key = (S_Thickness_K)dicEnum.Key;
        data = (S_Thickness_D)dicEnum.Value;

        DBMS.AppDB.DataClass.Section.Thickness thk = new DBMS.AppDB.DataClass.Section.Thickness();
        thk.Name = string.Format("{0}:{1}", key.Value, data.nType);

        // ThickType 0 has the same thickness in plane and out of plane and stores it, and any other
        // type stores their mean. Example: 100 and 100 give 100 either way before scaling.
        if (data.Value.ThickType == 0)
        {
          thk.Data = data.Value.ThickIn * this.M_mm;
        }
        else
        {
          thk.Data = ((data.Value.ThickIn + data.Value.ThickOut) / 2) * this.M_mm;
        }

        DBMS.AppDB.DataClass.DBManager.Instance.AddThickness((int)key.Value, thk);
      }
    }

    private void DataConvert_Footing()
    {
    }

    /// <summary>
    /// Sorts storeys by level and gives each the height up to the next level; the top storey gets
    /// 0. Example: levels 0, 3.5 and 7 give heights 3.5, 3.5 and 0.
    /// </summary>
    private void DataConvert_Floor()
    {
      R_Floor mRecord1 = new R_Floor();
      R_Floor mRecord2 = new R_Floor();

      // Pairs each storey level with its key, so sorting by level keeps the key alongside.
      NORBEVIA.MathLib.DoubleObjList dList = new NORBEVIA.MathLib.DoubleObjList();

      System.Collections.IDictionaryEnumerator dicEnum = this.cFloor.GetDicEnumerator();
      while (dicEnum.MoveNext())
      {
        double stLvl = ((S_Floor_D)dicEnum.Value).StoryLevel;
        dList.Add(stLvl, dicEnum.Key);
      }

      dList.Sort();
      for (int i = 0; i < dList.Count; ++i)
      {
        mRecord1.Key = (S_Floor_K)dList.GetObject(i);
        this.cFloor.Get(mRecord1.Key, ref mRecord1.Data);

        double height = 0;
        if (i + 1 < dList.Count)
        {
          mRecord2.Key = (S_Floor_K)dList.GetObject(i + 1);
          this.cFloor.Get(mRecord2.Key, ref mRecord2.Data);
          height = mRecord2.Data.StoryLevel - mRecord1.Data.StoryLevel;
        }
        DBMS.AppDB.DataClass.Model.Floor floor = new DBMS.AppDB.DataClass.Model.Floor(mRecord1.Data.StoryName, height, mRecord1.Data.StoryLevel);

        int floorkey = mRecord1.Key.Value;
        // Each storey is its own reference for beams, columns, braces and walls.
        floor.ReferenceBeamFloorKey = floorkey;
        floor.ReferenceColumnFloorKey = floorkey;
        floor.ReferenceBraceFloorKey = floorkey;
        floor.ReferenceWallFloorKey = floorkey;

        DBMS.AppDB.DataClass.DBManager.Instance.AddFloor(floorkey, floor);
      }
    }

    /// <summary>
    /// Adds one Material per design material record. A type refused by CheckMaterialProduct stops
    /// the loop with false, leaving materials added before it stored.
    /// </summary>
    private bool DataConvert_Material()
    {
      R_DesignMaterial mRecord = new R_DesignMaterial();

      System.Collections.IDictionaryEnumerator dicEnum = this.cDesignMaterial.GetDicEnumerator();
      while (dicEnum.MoveNext())
      {
        mRecord.Key = (S_DesignMaterial_K)dicEnum.Key;
        mRecord.Data = (S_DesignMaterial_D)dicEnum.Value;

        DBMS.AppDB.DataClass.Model.Material material = new DBMS.AppDB.DataClass.Model.Material();
        material.Num = (int)mRecord.Key.Value;
        material.Name = mRecord.Data.Name;
        material.Type = mRecord.Data.Type;

        if (false == this.CheckMaterialProduct(material.Type))
        {
          return false;
        }

        material.ConcreteCode = string.Empty;
        material.ConcreteGrade = string.Empty;
        material.StlCode = string.Empty;
        material.StlGrade = string.Empty;

        // "C" is concrete and "S" is steel. Any other type takes concrete data from Data2 and
        // steel data from Data1.
        if (mRecord.Data.Type.Equals("C"))
        {
          // A concrete record with no code name gets the fixed code string and a grade looked up
          // from its strength by FindConcGrade.
          if (mRecord.Data.Data1.CodeName.Equals("None") || mRecord.Data.Data1.CodeName.Equals(""))
          {
            material.ConcreteCode = "EN04(RC)";
            material.ConcreteGrade = this.FindConcGrade(mRecord.Data.Data1.Design.C_fc);
          }
          else
          {
            material.ConcreteCode = mRecord.Data.Data1.CodeName;
            material.ConcreteGrade = mRecord.Data.Data1.CodeMatlName;
          }
        }
        else if (mRecord.Data.Type.Equals("S"))
        {
          material.StlCode = mRecord.Data.Data1.CodeName;
          material.StlGrade = mRecord.Data.Data1.CodeMatlName;
          material.SteelDensity = mRecord.Data.Data1.Analysis.Density;
        }
        else
        {
          material.ConcreteCode = mRecord.Data.Data2.CodeName;
          material.ConcreteGrade = mRecord.Data.Data2.CodeMatlName;
          material.StlCode = mRecord.Data.Data1.CodeName;
          material.StlGrade = mRecord.Data.Data1.CodeMatlName;
          material.SteelDensity = mRecord.Data.Data1.Analysis.Density;
        }

        int matKey = (int)mRecord.Key.Value;
        DBMS.AppDB.DataClass.DBManager.Instance.AddMaterial(matKey, material);
      }

      return true;
    }

    /// <summary>
    /// Returns the highest listed grade whose key does not exceed the strength, after dividing fc
    /// by M_mm twice and rounding down. The code relies on the keys being enumerated in the order
    /// added, from 90 down. Example: 37 skips 90 through 40 and matches 35, giving "C35/45";
    /// anything under 12 keeps the default "C12/15".
    /// </summary>
    private string FindConcGrade(double fc)
    {
      System.Collections.Generic.Dictionary<int, string> list = new System.Collections.Generic.Dictionary<int, string>();
      list.Add(90, "C90/105");
      list.Add(80, "C80/95");
      list.Add(70, "C70/85");
      list.Add(60, "C60/75");
      list.Add(55, "C55/67");
      list.Add(50, "C50/60");
      list.Add(45, "C45/55");
      list.Add(40, "C40/50");
      list.Add(35, "C35/45");
      list.Add(30, "C30/37");
      list.Add(25, "C25/30");
      list.Add(20, "C20/25");
      list.Add(16, "C16/20");
      list.Add(12, "C12/15");

      int keyFc = (int)Math.Floor(fc / this.M_mm / this.M_mm);

      string grade = "C12/15";
      foreach (int key in list.Keys)
      {
        if (keyFc >= key)
        {
          grade = list[key];
          break;
        }
      }

      return grade;
    }

    /// <summary>
    /// Restricts the type only when exactly one product flag is set: RC only demands "C" and steel
    /// only demands "S". Both flags or neither accept any type. A refusal shows an error message
    /// and returns false.
    /// </summary>
    private bool CheckMaterialProduct(string material)
    {
      if (this._isPossibleRCOnly && !this._isPossibleSOnly)
      {
        if (!material.Equals("C"))
        {
          MessageBoxEx.ShowError(TC._K("ERROR_RC_ONLY"));
          return false;
        }
      }
      else
      {
        if (!this._isPossibleRCOnly && this._isPossibleSOnly)
        {
          if (!material.Equals("S"))
          {
            MessageBoxEx.ShowError(TC._K("ERROR_STEEL_ONLY"));
            return false;
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Copies the project record stored under key 1 into the project information. Each contact
    /// field goes into the first string of its pair, with the second left empty.
    /// </summary>
    private void DataConvert_ProjectInfo()
    {
      R_ProjectInfo mRecord = new R_ProjectInfo();

      mRecord.Key = this.cProjectInfo.GetKey((uint)1);
      this.cProjectInfo.Get(mRecord.Key, ref mRecord.Data);

      DBMS.AppDB.DataClass.Parameters.ProjectInformation pInform = DBMS.AppDB.DataClass.ParaManager.Instance.ProjectInformation;
      pInform.ProjName = new DBMS.AppDB.DataClass.Parameters.TwoStringStruc(mRecord.Data.ProjectName, string.Empty);
      pInform.Designer = new DBMS.AppDB.DataClass.Parameters.TwoStringStruc(mRecord.Data.UserName, string.Empty);
      pInform.Company = new DBMS.AppDB.DataClass.Parameters.TwoStringStruc(mRecord.Data.Client, string.Empty);
      pInform.Address = new DBMS.AppDB.DataClass.Parameters.TwoStringStruc(mRecord.Data.Address, string.Empty);
      pInform.Telephone = new DBMS.AppDB.DataClass.Parameters.TwoStringStruc(mRecord.Data.Telephone, string.Empty);
      pInform.Fax = new DBMS.AppDB.DataClass.Parameters.TwoStringStruc(mRecord.Data.Fax, string.Empty);
      pInform.Email = new DBMS.AppDB.DataClass.Parameters.TwoStringStruc(mRecord.Data.EMail, string.Empty);
      pInform.Comment = mRecord.Data.Comments;
    }

    /// <summary>
    /// Orders a member's two nodes so node1 has the smaller X, or on equal X (by GMU2D tolerance)
    /// the smaller Y. It returns their IDs from _nodeKeyTable with the storey of node1. Example:
    /// nodes at X 5 and X 2 give a difference of -3, so they swap and the floor comes from the
    /// second node.
    /// </summary>
    private void SortingNodeDir(S_Node_K[] nKeys, out int floor, out int node1, out int node2)
    {
      int tnode1 = (int)_nodeKeyTable[nKeys[0].Value];
      int tnode2 = (int)_nodeKeyTable[nKeys[1].Value];
      S_Node_D rNode1 = new S_Node_D();
      S_Node_D rNode2 = new S_Node_D();
      this.cNode.Get(nKeys[0], ref rNode1);
      this.cNode.Get(nKeys[1], ref rNode2);

      // This first test has no tolerance, so any positive X difference keeps the given order;
      // coinciding points fall to the last branch and swap.
      if (rNode2.X - rNode1.X > 0.0)
      {
        floor = rNode1.FloorKey.Value;
        node1 = tnode1;
        node2 = tnode2;
      }
      else
      {
        if (NORBEVIA.MathLib.GMU2D.IsZero(rNode2.X - rNode1.X) && (rNode2.Y - rNode1.Y) > 0.0)
        {
          floor = rNode1.FloorKey.Value;
          node1 = tnode1;
          node2 = tnode2;
        }
        else
        {
          floor = rNode2.FloorKey.Value;
          node1 = tnode2;
          node2 = tnode1;
        }
      }
    }

    /// <summary>
    /// Same ordering as SortingNodeDir but with the X tolerance applied first. It also picks the
    /// member's storey, flags a slope when the end heights differ, and returns the end elevations
    /// in the sorted order.
    /// </summary>
    private void SortingNodeDirNGetFloorForBemEle(S_Node_K[] nKeys, out int floor, out int node1, out int node2, out bool isSlope,
        out double nodeLZ, out double nodeRZ)
    {
      int tnode1 = (int)_nodeKeyTable[nKeys[0].Value];
      int tnode2 = (int)_nodeKeyTable[nKeys[1].Value];
      S_Node_D rNode1 = new S_Node_D();
      S_Node_D rNode2 = new S_Node_D();
      this.cNode.Get(nKeys[0], ref rNode1);
      this.cNode.Get(nKeys[1], ref rNode2);

      if (!NORBEVIA.MathLib.GMU2D.IsZero(rNode2.X - rNode1.X) && (rNode2.X - rNode1.X) > 0.0)
      {
        node1 = tnode1;
        node2 = tnode2;
      }
      else
      {
        if (NORBEVIA.MathLib.GMU2D.IsZero(rNode2.X - rNode1.X) && !NORBEVIA.MathLib.GMU2D.IsZero(rNode2.Y - rNode1.Y) && (rNode2.Y - rNode1.Y) > 0.0)
        {
          node1 = tnode1;
          node2 = tnode2;
        }
        else
        {
          node1 = tnode2;
          node2 = tnode1;
        }
      }

      if (rNode1.FloorKey.Value == rNode2.FloorKey.Value)
      {
        floor = rNode1.FloorKey.Value;
      }
      else
      {
        // On different storeys, the storey chosen is the one whose elevation a node actually sits
        // on: if both do, the larger key wins; if only the first does, its key; otherwise the
        // second node's key. lFlKey follows nKeys[0], not the sorted node1.
        int lFlKey = rNode1.FloorKey.Value;
        int rFlKey = rNode2.FloorKey.Value;
        DBMS.AppDB.DataClass.Model.Floor f = null;

        DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(lFlKey, ref f);
        bool isEqual1 = NORBEVIA.MathLib.GMU2D.IsZero(f.Elevation - rNode1.Z);

        DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(rFlKey, ref f);
        bool isEqual2 = NORBEVIA.MathLib.GMU2D.IsZero(f.Elevation - rNode2.Z);

        if (isEqual1 && isEqual2)
        {
          floor = (lFlKey > rFlKey) ? lFlKey : rFlKey;
        }
        else if (isEqual1)
        {
          floor = lFlKey;
        }
        else
        {
          floor = rFlKey;
        }
      }

      // The slope test uses the GMU tolerance rather than GMU2D.
      isSlope = (!NORBEVIA.MathLib.GMU.IsZero(rNode1.Z - rNode2.Z));

      // node1 equal to tnode1 means no swap happened, so the heights keep the given order.
      if (node1 == tnode1)
      {
        nodeLZ = rNode1.Z;
        nodeRZ = rNode2.Z;
      }
      else
      {
        nodeLZ = rNode2.Z;
        nodeRZ = rNode1.Z;
      }
    }
    #endregion DataCovert
  }
}
