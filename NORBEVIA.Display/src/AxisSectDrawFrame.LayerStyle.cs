/*
 * Maps an entity kind to the pair of section line and text layer styles it is drawn with. Both
 * styles come from ParaManager's LineLayerStyle_Section and TextLayerStyle_Section arrays, indexed
 * by SectionLayerEnum values cast to int. Several kinds share one layer pair, so changing an array
 * entry restyles every kind mapped to it. Kinds not listed get null for both styles and a false
 * result.
 */
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.UIProcess.Base;
using System.Windows.Forms;

namespace NORBEVIA.Display
{
   public partial class AxisSectDrawFrame
   {
      public static bool GetLayerStyleByKind(EntityKindEnum Kind, out LineLayerStyle lineLayerStyle, out TextLayerStyle textLayerStyle)
      {
         // Stays false, with both outputs null, when no case matches. Callers should check the
         // return value before using either style.
         bool result = false;
         lineLayerStyle = null;
         textLayerStyle = null;

         switch (Kind)
         {
#region [ Possible Wall ]
            // Shear wall pier and spandrel kinds, together with BR and RBR, all draw on the
            // RetainingWall line and text layers.
            case EntityKindEnum.TYPE_SHEARWALL_PIER:
            case EntityKindEnum.TYPE_SHEARWALL_SPANDREL:
            case EntityKindEnum.BR:
            case EntityKindEnum.RBR:
               // The arrays are indexed by the enum's integer value, so the array order has to
               // follow SectionLayerEnum.
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.RetainingWall];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.RetainingWallText];
               result = true;
               break;

            // F and P use the Footing pair, which FGX and FGY further down also use.
            case EntityKindEnum.F:
            case EntityKindEnum.P:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Footing];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.FootingText];
               result = true;
               break;
#endregion

#region [ Plank ]
            // All four slab-region kinds share one Slab line and text pair.
            case EntityKindEnum.S:
            case EntityKindEnum.CS:
            case EntityKindEnum.FS:
            case EntityKindEnum.CFS:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Slab];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.SlabText];
               result = true;
               break;
#endregion

#region [ Girder ]
            // X and Y variants, with and without the C and R prefixes, all map to the same Girder
            // pair.
            case EntityKindEnum.GX:
            case EntityKindEnum.GY:
            case EntityKindEnum.CGX:
            case EntityKindEnum.CGY:
            case EntityKindEnum.RGX:
            case EntityKindEnum.RGY:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Girder];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.GirderText];
               result = true;
               break;
#endregion

#region [ FloorGirder ]
            // SGX and SGY go to the SteelGirder layers, apart from the Girder kinds above.
            case EntityKindEnum.SGX:
            case EntityKindEnum.SGY:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.SteelGirder];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.SteelGirderText];
               result = true;
               break;
#endregion

#region [ Beam ]
            // Beam kinds, including the C and R prefixed variants, share the Beam pair.
            case EntityKindEnum.BX:
            case EntityKindEnum.BY:
            case EntityKindEnum.CBX:
            case EntityKindEnum.CBY:
            case EntityKindEnum.RBX:
            case EntityKindEnum.RBY:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Beam];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.BeamText];
               result = true;
               break;
#endregion

#region [ FloorBeam ]
            // SBX and SBY use the SteelBeam layers, not the Beam layers.
            case EntityKindEnum.SBX:
            case EntityKindEnum.SBY:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.SteelBeam];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.SteelBeamText];
               result = true;
               break;
#endregion

#region [ Column ]
            // CW is grouped with the column kinds here, not with the walls below.
            case EntityKindEnum.C:
            case EntityKindEnum.BC:
            case EntityKindEnum.RC:
            case EntityKindEnum.RBC:
            case EntityKindEnum.COL:
            case EntityKindEnum.CW:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Column];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.ColumnText];
               result = true;
               break;
#endregion

#region [ FloorColumn ]
            // SC and SBC map to the SteelColumn pair, apart from the Column kinds above.
            case EntityKindEnum.SC:
            case EntityKindEnum.SBC:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.SteelColumn];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.SteelColumnText];
               result = true;
               break;
#endregion

#region [ Wall ]
            // Six wall kinds share the Wall line and text layers.
            case EntityKindEnum.EWX:
            case EntityKindEnum.EWY:
            case EntityKindEnum.WX:
            case EntityKindEnum.WY:
            case EntityKindEnum.WW:
            case EntityKindEnum.WL:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Wall];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.WallText];
               result = true;
               break;
#endregion

#region [ WallBtm ]
            // These kinds reuse the Footing pair, the same as F and P above.
            case EntityKindEnum.FGX:
            case EntityKindEnum.FGY:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.Footing];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.FootingText];
               result = true;
               break;
#endregion

#region [ Axis ]
            // These kinds draw their line on CenterLine but take their text style from
            // BalloonMarkText.
            case EntityKindEnum.SBR:
            case EntityKindEnum.CWL:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.CenterLine];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.BalloonMarkText];
               result = true;
               break;
#endregion

#region [ FloorLevel ]
            // DWL is drawn with the dimension line and dimension text layers.
            case EntityKindEnum.DWL:
               lineLayerStyle = ParaManager.Instance.LineLayerStyle_Section[(int)SectionLayerEnum.DimensionLine];
               textLayerStyle = ParaManager.Instance.TextLayerStyle_Section[(int)SectionLayerEnum.DimensionLineText];
               result = true;
               break;
#endregion
         }

         return result;
      }
   }
}
