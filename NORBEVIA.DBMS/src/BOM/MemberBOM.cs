/*
 * Holds the quantities gathered for one member: two sorted tables from string keys to double
 * amounts, an integer count, two double amounts, and remark and member-type text. Every field has
 * a plain get/set property with no checks and no derived values, so callers read and write the
 * totals directly.
 */
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar;

namespace DBMS.AppDB.DataClass.BOM
{
    /// <summary>
    /// 部件用量表
    /// </summary>
    public class MemberBOM
    {
        /// <summary>
        /// SortedDictionary keeps its keys ordered by the default string comparer, so iterating
        /// yields entries in key order rather than in the order they were added.
        /// </summary>
        SortedDictionary<string, double> concreteList;//混凝土用量表 
        SortedDictionary<string, double> rebarList;//钢筋用量表
        int mechanicalSplices;//机械接头用量表
        double form;//模板
        double steelMember;//钢构件类型

        string remark;//备注
        string memberType;//构件类型

        /// <summary>
        /// Both tables and both strings start empty rather than null; the integer and the two
        /// double amounts stay 0 until a caller sets them.
        /// </summary>
        public MemberBOM()
        {
            concreteList = new SortedDictionary<string, double>();
            rebarList = new SortedDictionary<string, double>();
            remark = string.Empty;
            memberType = string.Empty;
        }

        /// <summary>
        /// 混凝土用量表
        /// </summary>
        public SortedDictionary<string, double> ConcreteList
        {
            get { return concreteList; }
            // The setter swaps in the caller's table object itself, so a null passed here makes
            // the getter return null afterwards.
            set { concreteList = value; }
        }

        /// <summary>
        /// 钢筋用量表
        /// </summary>
        public SortedDictionary<string, double> RebarList
        {
            get { return rebarList; }
            set { rebarList = value; }
        }

        /// <summary>
        /// 机械接头用量表
        /// </summary>
        public int MechanicalSplices
        {
            get { return mechanicalSplices; }
            set { mechanicalSplices = value; }
        }

        /// <summary>
        /// 模板用量表
        /// </summary>
        public double Form
        {
            get { return form; }
            set { form = value; }
        }

        /// <summary>
        /// 钢骨用量表
        /// </summary>
        public double SteelMember
        {
            get { return steelMember; }
            set { steelMember = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        /// <summary>
        /// 部件类型
        /// </summary>
        public string MemberType
        {
            get { return memberType; }
            set { memberType = value; }
        }

    }
}
