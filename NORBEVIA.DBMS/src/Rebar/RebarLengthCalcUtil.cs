/*
 * Looks up rebar development, splice and hook lengths from the current tables in ParaManager's
 * development/splice preferences. Each method picks a table from stress type, position, joint type
 * or role, and passes the steel grade fy, concrete grade fc and diameter through as unsigned keys.
 * JointLength reuses AnchorLength for one joint type, and the shorter HookLength overload forwards
 * to the full one.
 */
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    /// <summary>
    /// 构件纵筋长度计算工具类
    /// </summary>
    public class RebarLengthCalcUtil
    {
        /// <summary>
        /// 构件钢筋锚固长度：柱顶梁顶板顶端末点钢筋
        /// </summary>
        /// <param name="fy"></param>
        /// <param name="fc"></param>
        /// <param name="dia"></param>
        /// <returns></returns>
        public static double AnchorLengthInColumn(uint fy, uint fc, int dia)
        {
            // Because the table call takes an out argument, it must assign anchorLength, so the
            // 1000.0 starting value is always replaced. The value comes from the tension hook
            // table.
            double anchorLength = 1000.0;
            ParaManager.Instance.PreferenceDevelopSplice.DevTensionHookMap.CurrentData.GetRebarLength(fy, fc,
                (uint)dia,
                out anchorLength);
            return anchorLength;
        }

        /// <summary>
        /// 构件钢筋锚固长度
        /// </summary>
        /// <param name="stressType"></param>
        /// <param name="posType"></param>
        /// <param name="fy"></param>
        /// <param name="fc"></param>
        /// <param name="dia"></param>
        /// <returns></returns>
        public static double AnchorLength(RebarStress stressType, RebarPos posType, uint fy, uint fc, int dia)
        {
            double anchorLength = 1000.0;
            // Tension at the top position uses the top-bar column of the tension table, and other
            // tension positions use the normal column. Any stress other than Tension uses the
            // compression table, with no position split.
            if (stressType == RebarStress.Tension) // Tension
            {
                if (posType == RebarPos.TopPortion) // Top
                {
                    ParaManager.Instance.PreferenceDevelopSplice.DevTensionRebarMap.CurrentData.GetTopRebarLength(fy,
                        fc,
                        (uint)dia,
                        out anchorLength);
                }
                else
                {
                    ParaManager.Instance.PreferenceDevelopSplice.DevTensionRebarMap.CurrentData.GetNormalRebarLength(
                        fy,
                        fc, (uint)dia, out anchorLength);
                }
            }
            else // Compression
            {
                ParaManager.Instance.PreferenceDevelopSplice.DevCompressionRebarMap.CurrentData.GetRebarLength(fy,
                    fc,
                    (uint)dia,
                    out anchorLength);
            }

            return anchorLength;
        }

        /// <summary>
        /// 构件钢筋接头搭接长度
        /// </summary>
        /// <param name="stressType"></param>
        /// <param name="posType"></param>
        /// <param name="jointType"></param>
        /// <param name="fy"></param>
        /// <param name="fc"></param>
        /// <param name="dia"></param>
        /// <returns></returns>
        public static double JointLength(RebarStress stressType, RebarPos posType, RebarJointType jointType, uint fy,
            uint fc, int dia)
        {
            double jointLength = 1000.0;
            if (stressType == RebarStress.Tension) // Tension
            {
                // For the AGrade joint type the splice length equals the development length from
                // AnchorLength with the same inputs. Other tension joint types read the splice
                // table, split by top or normal position.
                if (jointType == RebarJointType.AGrade) // Anchorage
                {
                    jointLength = AnchorLength(stressType, posType, fy, fc, dia);
                }
                else
                {
                    if (posType == RebarPos.TopPortion) // Top
                    {
                        ParaManager.Instance.PreferenceDevelopSplice.SplTensionRebarMap.CurrentData
                            .GetTopRebarLength(fy, fc, (uint)dia, out jointLength);
                    }
                    else
                    {
                        ParaManager.Instance.PreferenceDevelopSplice.SplTensionRebarMap.CurrentData
                            .GetNormalRebarLength(fy, fc, (uint)dia, out jointLength);
                    }
                }
            }
            else // Compression
            {
                // The compression splice length comes from the beam column of the compression
                // table, whatever posType and jointType are.
                ParaManager.Instance.PreferenceDevelopSplice.SplCompressionRebarMap.CurrentData.GetBeamRebarLength(
                    fy, fc, (uint)dia, out jointLength);
            }

            return jointLength;
        }

        /// <summary>
        /// 基于钢筋直径查找弯钩长
        /// </summary>
        /// <param name="role">主筋/箍筋</param>
        /// <param name="dia">直径</param>
        /// <param name="hookType">弯钩类型</param>
        /// <param name="hookDia">弯钩直径</param>
        /// <param name="hookA">A值（挡板向上的尾部长度）</param>
        /// <returns></returns>
        public static double HookLength(RebarRole role, int dia, RebarHookType hookType, ref double hookDia,
            ref double hookA)
        {
            // MainRebar reads the main-bar hook table and every other role reads the stirrup
            // table. A diameter missing from that table leaves hook null.
            RebarHook hook = null;
            if (role == RebarRole.MainRebar)
            {
                if (ParaManager.Instance.PreferenceDevelopSplice.StandardHooksMap.CurrentData.MainRebar.
                    ContainsKey((uint)dia))
                    hook = ParaManager.Instance.PreferenceDevelopSplice.StandardHooksMap.CurrentData.MainRebar[
                        (uint)dia];
            }
            else
            {
                if (ParaManager.Instance.PreferenceDevelopSplice.StandardHooksMap.CurrentData.Stirrup.ContainsKey(
                    (uint)dia))
                    hook = ParaManager.Instance.PreferenceDevelopSplice.StandardHooksMap.CurrentData.Stirrup[
                        (uint)dia];
            }

            double hookLength = 00.0;

            // hookDia is reset to 0 here, but hookA is written only when a hook is found. On a
            // miss it keeps the caller's value and the method returns 0.
            hookDia = 0.0;

            if (hook != null)
            {
                // Hook90 takes the 90-degree length and tail; any other hook type takes the
                // 180-degree values. Example: a 90-degree main-bar hook for a listed diameter
                // returns its J90 and sets hookA to A90 and hookDia to its Dia.
                if (hookType == RebarHookType.Hook90)
                {
                    hookLength = hook.J90;
                    hookA = hook.A90;
                }
                else
                {
                    hookLength = hook.J180;
                    hookA = hook.A180;
                }

                hookDia = hook.Dia;
            }

            return hookLength;
        }

        /// <summary>
        /// 基于钢筋直径查找弯钩长
        /// </summary>
        /// <param name="role"></param>
        /// <param name="dia"></param>
        /// <param name="hookType"></param>
        /// <param name="hookDia"></param>
        /// <returns></returns>
        public static double HookLength(RebarRole role, int dia, RebarHookType hookType, ref double hookDia)
        {
            // The tail length A goes into a local and is discarded, so only the hook length and
            // hookDia reach the caller.
            double hookA = 0.0;
            return RebarLengthCalcUtil.HookLength(role, dia, hookType, ref hookDia, ref hookA);
        }
    }
}
