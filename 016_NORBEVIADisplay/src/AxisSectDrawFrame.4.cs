using NORBEVIA.DBMS;
using NORBEVIA.DBMS.AppDB.DataClass;
using NORBEVIA.DBMS.AppDB.DataClass.Model;
using NORBEVIA.DBMS.AppDB.DataClass.Model.Enums;
using NORBEVIA.DBMS.AppDB.DataClass.Settings;
using NORBEVIA.DBMS.AppDB.DataClass.Types;
using NORBEVIA.UIProcess.Base;
using System.Windows.Forms;

namespace NORBEVIA.Display
{
   public partial class AxisSectDrawFrame
   {
      /// <summary>
      /// Maps an entity kind to the section line and text styles, both taken from the same layer
      /// slot of the section style tables. Returns false and leaves both styles null for any kind
      /// not listed, so callers must check the result before drawing.
      /// </summary>
      public static bool GetLayerStyleByKind(EntityKindEnum Kind, out LineLayerStyle lineLayerStyle, out TextLayerStyle textLayerStyle)
      {
         bool result = false;
         lineLayerStyle = null;
         textLayerStyle = null;

         switch (Kind)
         {
#region [ Possible Wall ]
            // Wall section kinds share the PossibleWall layer rather than the Wall layer used
            // further down.
            case EntityKindEnum.T_SECTION:
            case EntityKindEnum.N_SECTION:
            case EntityKindEnum.EdgeWallBtmSect:
            case EntityKindEnum.EdgeWallTopSect:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LineLayerEnum.PossibleWall];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)TextLayerEnum.PossibleWall];
               result = true;
               break;

            // Brace kinds are drawn on the PossibleFoundation layer, not a brace layer of their
            // own.
            case EntityKindEnum.BracePlan:
            case EntityKindEnum.BracePlanSect:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LineLayerEnum.PossibleFoundation];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)TextLayerEnum.PossibleFoundation];
               result = true;
               break;
#endregion

#region [ Plank ]
            case EntityKindEnum.EdgePlankL:
            case EntityKindEnum.EdgePlankR:
            // The misspelled Plnak kinds are real enum members and must be kept as written for
            // these cases to match.
            case EntityKindEnum.EdgePlnakBtmSect:
            case EntityKindEnum.EdgePlnakTopSect:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LineLayerEnum.Plank];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)TextLayerEnum.Plank];
               result = true;
               break;
#endregion

#region [ Girder ]
            case EntityKindEnum.Girder:
            case EntityKindEnum.GirderSect:
            case EntityKindEnum.GirderED:
            case EntityKindEnum.GirderED2:
            case EntityKindEnum.GirderD:
            case EntityKindEnum.GirderI:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LineLayerEnum.Girder];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)TextLayerEnum.Girder];
               result = true;
               break;
#endregion

#region [ FloorGirder ]
            case EntityKindEnum.FloorGirder:
            case EntityKindEnum.FloorGirderSect:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LineLayerEnum.FloorGirder];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)TextLayerEnum.FloorGirder];
               result = true;
               break;
#endregion

#region [ Beam ]
            case EntityKindEnum.Beam:
            case EntityKindEnum.BeamSect:
            case EntityKindEnum.BeamED:
            case EntityKindEnum.BeamED2:
            case EntityKindEnum.BeamD:
            case EntityKindEnum.BeamI:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LineLayerEnum.Beam];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)TextLayerEnum.Beam];
               result = true;
               break;
#endregion

#region [ FloorBeam ]
            case EntityKindEnum.FloorBeam:
            case EntityKindEnum.FloorBeamSect:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LineLayerEnum.FloorBeam];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)TextLayerEnum.FloorBeam];
               result = true;
               break;
#endregion

#region [ Column ]
            case EntityKindEnum.Column:
            case EntityKindEnum.ColumnSect:
            case EntityKindEnum.ColumnED:
            case EntityKindEnum.ColumnED2:
            case EntityKindEnum.ColumnD:
            case EntityKindEnum.ColumnI:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LineLayerEnum.Column];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)TextLayerEnum.Column];
               result = true;
               break;
#endregion

#region [ FloorColumn ]
            case EntityKindEnum.FloorColumn:
            case EntityKindEnum.FloorColumnSect:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LineLayerEnum.FloorColumn];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)TextLayerEnum.FloorColumn];
               result = true;
               break;
#endregion

#region [ Wall ]
            case EntityKindEnum.SideWallL:
            case EntityKindEnum.SideWallR:
            case EntityKindEnum.Wall:
            case EntityKindEnum.WallSect:
            case EntityKindEnum.WallD:
            case EntityKindEnum.WallI:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LineLayerEnum.Wall];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)TextLayerEnum.Wall];
               result = true;
               break;
#endregion

#region [ WallBtm ]
            case EntityKindEnum.WallBtm:
            case EntityKindEnum.WallBtmSect:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LineLayerEnum.WallBtm];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)TextLayerEnum.WallBtm];
               result = true;
               break;
#endregion

#region [ Axis ]
            case EntityKindEnum.Axis:
            case EntityKindEnum.AxisSect:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LineLayerEnum.Axis];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)TextLayerEnum.Axis];
               result = true;
               break;
#endregion

#region [ FloorLevel ]
            // Only the section kind of floor level has a style here; any other floor level kind
            // falls through to false.
            case EntityKindEnum.FloorLevelSect:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)LineLayerEnum.FloorLevel];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)TextLayerEnum.FloorLevel];
               result = true;
               break;
#endregion
         }

         return result;
      }
   }
}
