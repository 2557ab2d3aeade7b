using NORBEVIA.MathLib;
using System;
using System.Collections.Generic;

namespace NORBEVIA.Display
{
   /// <summary>
   /// 부재전개도에 표기되는 Text들의 설정.
   /// </summary>
   internal struct DrawTextPointsAndOptions
   {
      /// <summary>
      /// Which side the dimension line is laid out from.
      /// </summary>
      public Pos m_posDimLine;

      /// <summary>
      /// 치수선의 위치, 긴줄을 TopLeft으로 정한다.
      /// </summary>
      public Pos m_posDimText;

      /// <summary>
      /// Offset 거리
      /// </summary>
      public double m_dDimLineOffset;

      /// <summary>
      /// Text 표시될 위치 X Y 좌표값
      /// </summary>
      public double[] m_arrdCutPointDistances;

      /// <summary>
      /// 치수선의 문자열 리스트.
      /// 한줄이면 Single, 2줄이면 2Line String
      /// </summary>
      public List<string> m_listDimLineText;

      /// <summary>
      /// 치수선에 배치된 절단선의 시작/종료 점
      /// </summary>
      public Point2DList m_listPointsDimCutLines;

      /// <summary>
      /// Anchor point of the main rebar mark text.
      /// </summary>
      public Point2D m_ptMainRebarMark;

      /// <summary>
      /// End point of the leader line for the main rebar mark.
      /// </summary>
      public Point2D m_ptMainRebarLeaderEnd;

      public string m_sMainRebarMarkText;

      /// <summary>
      /// Offset from member element
      /// </summary>
      public double m_dShearDimOffsetFromMember;

      /// <summary>
      /// Offset from Shear Dimension Line
      /// </summary>
      public double m_dRebarSectOffsetFromDim;
      
   }
}
