/*
 * Models a uniform hoop for wall-type rebar. Each zone query (main, joint, end I, end J) returns
 * the same main diameter and spacing, and square-shape comparison ignores bend angles.
 */
namespace DBMS.AppDB.DataClass.Rebar {

    /// <summary>
    ///   벽체형 철근용 띠형철근 데이터구조
    /// </summary>
    public class HoopStruc6 : HoopStruc {
        public HoopStruc6() {
        }
        public HoopStruc6(string grade, string dia, int space)
            : base(grade, dia, space) {
        }
        public HoopStruc6(string grade, string dia, string dia_end, int space, int space_end)
            : base(grade, dia, dia_end, space, space_end) {
        }
        public HoopStruc6(string grade, string dia, string dia_end, string dia_jnt, int space, int space_end, int space_jnt)
            : base(grade, dia, dia_end, dia_jnt, space, space_end, space_jnt) {
        }

        /// <summary>
        /// Copies the main, joint and both end values field by field, so Clone can build an
        /// independent object from it.
        /// </summary>
        public HoopStruc6(HoopStruc6 stl) {
            Grade = stl.Grade;
            Dia = stl.Dia;
            Space = stl.Space;
            Dia_Jnt = stl.Dia_Jnt;
            Space_Jnt = stl.Space_Jnt;
            Dia_EndJ = stl.Dia_EndJ;
            Space_EndJ = stl.Space_EndJ;
            Dia_EndI = stl.Dia_EndI;
            Space_EndI = stl.Space_EndI;
            Length_EndI = stl.Length_EndI;
            Length_EndJ = stl.Length_EndJ;
        }

        public override HoopStruc Clone() {
            HoopStruc hoopStruc = new HoopStruc6(this);
            return hoopStruc;
        }

        /// <summary>
        /// Only Dia and Space are copied into the target. Its other fields keep whatever values
        /// they already had.
        /// </summary>
        public override void GetHoopStruc(ref HoopStruc hoop) {
            hoop.Dia = Dia;
            hoop.Space = Space;
        }

        /// <summary>
        /// Walls have no separate joint zone, so the main Dia and Space are returned even when
        /// joint values were given to a constructor.
        /// </summary>
        public override void GetHoopStruc_Jnt(ref HoopStruc hoop) {
            hoop.Dia = Dia;
            hoop.Space = Space;
        }

        public override void GetHoopStruc_EndI(ref HoopStruc hoop) {
            hoop.Dia = Dia;
            hoop.Space = Space;
        }

        public override void GetHoopStruc_EndJ(ref HoopStruc hoop) {
            hoop.Dia = Dia;
            hoop.Space = Space;
        }

        /// <summary>
        /// 이형철근 만곡부 반경비교 ----> 벽체는 만곡부 반경이 없다.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="thisBetaAngle">this 철근의 상부구조물평면베타각</param>
        /// <param name="compBetaAngle">비교대상 철근의 상부구조물평면베타각</param>
        public override bool Equals_Square(object o, double thisBetaAngle, double compBetaAngle) {
            // The two beta angles are ignored because wall hoops have no bend radius to compare,
            // so the result depends only on Equals.
            return Equals(o);
        }
    }
}
