/*
 * Static helpers that draw the cells of a rebar list on a VCadDrawTool: layers built from the
 * ParaManager styles, cell frame lines, plain or wrapped cell text, and a special STP section
 * format. In that format the cell string starts with a space and carries two tie counts before the
 * rebar text. DrawCellText splits these counts off, writes the text and a "+(n)-text" summary on
 * the right, and calls DrawSTPIcon to sketch the section at the left. DrawSTPIcon draws a hoop and
 * tie rebars through DrawConcSection. The beam variant places ties on main-bar positions taken
 * from GetPosOfBeamSTP. Most helpers add a styled layer first and call
 * RestorePreviousLayerToActiveLayer afterwards.
 */
using System;
using NORBEVIA.MathLib;
using NORBEVIA.Display;
using System.Windows.Forms;
using DrawLib;
using VDrawI5;
using DBMS.AppDB;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.RebarList
{
    public partial class ListUnit
    {
      

        /// <summary>
        /// 개별부재에서 STP 아이콘을 그린다.
        /// </summary>
        private static bool DrawSTPIcon(VCadDrawTool DA, int iH, int iV, double x3, double y3, double dWidth, double dHeight){
            // Fewer than two bars on either side gives no interior ties to place, so no icon is
            // drawn and false is returned.
            if(iH < 2 || iV < 2){
                return false;
            }
            // iH bars span iH-1 equal gaps over the height; for example dHeight 10 and iH 3 give h
            // = 5, so the single interior tie sits at y3 + 5.
            double h = dHeight / (iH-1);
            double v = dWidth  / (iV - 1);
            // Both the hoop offset (edH) and the hook unit (edL) are fractions of the width, so
            // the icon scales with the cell.
            double edH = dWidth/30;
            double edL = dWidth/45;
            // Callers pass the vertical centre of the icon; moving y3 down by half the height
            // turns it into the bottom edge that all later offsets are measured from.
            y3 -= dHeight * 0.5;
         
            // 첫단가 연단인 경우
            if(iV == 1){
                MathLib.Polyline2D ply = new Polyline2D();
                MathLib.Vector2D dnv   = Vector2D.NegYAxis;
                ply.AddVertex(new Point2D(x3 + dWidth/2, y3+dHeight) - dnv*(edL*4) + dnv.RotateL90*(edL*2));
                ply.AddVertex(ply.EndPoint + dnv.RotateR90*(edL*2));
                ply.AddVertex(ply.EndPoint + dnv*edL + dnv.RotateR90*edL,edL,true);
                ply.AddVertex(ply.EndPoint + dnv*(dHeight+edL*6) + dnv.RotateL90*(edL*2));
                ply.AddVertex(ply.EndPoint + dnv.RotateR90*edL + dnv.RotateR(M.RAD(45))*edL,-edL,true);
                ply.AddVertex(ply.EndPoint + dnv.RotateR(M.RAD(135))*(edL*2)); 
                
                DA.DrawPolyLine(ply);
                return true;
            }

            //--------------------------
            if(MembType == 0){ // Rect
                // The last argument picks the hoop style from the shared MembType: 0 for
                // rectangular, 1 otherwise.
                DrawConcSection.Instance.DrawRectHoop(DA, x3, y3, dWidth, dHeight, edH, 0);
            }
            else{  // HV
                DrawConcSection.Instance.DrawRectHoop(DA, x3, y3, dWidth, dHeight, edH, 1);
            }

            bool bHV = MembType == 0 ? false : true;
            //----------
            // H adjust
            int iHV = iH == 3 ? 1 : (iH-2)/2;
            // Interior ties run from i = 1 to iH-2. The first iHV are anchored on the left edge
            // pointing +X and the rest on the right edge pointing -X. For iH 6, iHV = 2, so ties 1
            // and 2 go left and 3 and 4 go right; for iH 3 the only tie goes left.
            for(int i = 1; i < iH - 1; i++){
                if(i <= iHV){
                    DrawConcSection.Instance.DrawTieRebar(DA, x3        , y3 + i*h, dWidth, edL*4, edL, Vector2D.PosXAxis, bHV);
                }
                else{
                    DrawConcSection.Instance.DrawTieRebar(DA, x3+dWidth , y3 + i*h, dWidth, edL*4, edL, Vector2D.NegXAxis, bHV);
                }
            }
            //-------
            // V ajust
            int iVV = iV == 3 ? 1 : (iV-2)/2;
            // Same split for vertical ties: the first iVV hang from the top edge pointing -Y and
            // the rest rise from the bottom edge pointing +Y, at x3 + i*v.
            for(int i = 1; i < iV - 1; i++){
                if(i <= iVV){
                    DrawConcSection.Instance.DrawTieRebar(DA, x3 + i*v, (y3 + dHeight), dHeight, edL*4, edL, Vector2D.NegYAxis, bHV);
                }
                else{
                    DrawConcSection.Instance.DrawTieRebar(DA, x3 + i*v, y3 , dHeight, edL*4, edL, Vector2D.PosYAxis, bHV);
                }
            }

            return true;
        }

        /// <summary>
        /// 개별부재에서 Beam의 STP 아이콘을 그린다.
        /// iH  - H side 소철근 개수
        /// iV  - V side 소철근 개수
        /// iHmain  - H Main Side 철근 개수
        /// iVmain  - v Main Side 철근 개수
        /// </summary>
        private static bool DrawSTPIcon(VCadDrawTool DA, int iH, int iV, int iHmain, int iVmain, double x3, double y3, double dWidth, double dHeight)
        {
            // The previous active layer is saved here and put back with SetActiveLayer before each
            // return of true.
            string prevLayer = DA.GetActiveLayer();
            AddLineLayer(DA, ListLayerEnum.STPIconLine);

            if (iH < 0 || iV < 0)
            {
                return false;
            }
            // With zero or one bar on a side the spacing falls back to the full dimension. This
            // lets the zero/zero case below centre a circle of radius dHeight/2 in the icon box.
            double h = iH > 1 ? dHeight / (iH - 1) : dHeight;
            double v = iV > 1 ? dWidth / (iV - 1) : dWidth;
            double edH = dWidth / 30;
            double edL = dWidth / 45;
            y3 -= dHeight * 0.5;

            // 첫단가 연단인 경우
            if (iV == 0 && iH == 0)
            {
                // No ties in either direction: only a circle is drawn instead of a hoop.
                DA.DrawCircle(x3 + v / 2, y3 + h / 2, h/2);
                DA.SetActiveLayer(prevLayer);
                return true;
            }
            else if (iV == 1)
            {
                // A single vertical bar is drawn as one hooked polyline. Each vertex is offset
                // from the previous EndPoint along the downward vector dnv and its rotations, so
                // the hook shape scales with edL and the straight run with h.
                MathLib.Polyline2D ply = new Polyline2D();
                MathLib.Vector2D dnv = Vector2D.NegYAxis;
                ply.AddVertex(new Point2D(x3 + v / 2, y3 + h) - dnv * (edL * 4) + dnv.RotateL90 * (edL * 2));
                ply.AddVertex(ply.EndPoint + dnv.RotateR90 * (edL * 2));
                ply.AddVertex(ply.EndPoint + dnv * edL + dnv.RotateR90 * edL, edL, true);
                ply.AddVertex(ply.EndPoint + dnv * (h + edL * 6) + dnv.RotateL90 * (edL * 2));
                ply.AddVertex(ply.EndPoint + dnv.RotateR90 * edL + dnv.RotateR(M.RAD(45)) * edL, -edL, true);
                ply.AddVertex(ply.EndPoint + dnv.RotateR(M.RAD(135)) * (edL * 2));

                DA.DrawPolyLine(ply);
                DA.SetActiveLayer(prevLayer);
                return true;
            }

            //--------------------------
            if (MembType == 0)
            { // Rect
                DrawConcSection.Instance.DrawRectHoop(DA, x3, y3, dWidth, dHeight, edH, 0);
            }
            else
            {  // HV
                DrawConcSection.Instance.DrawRectHoop(DA, x3, y3, dWidth, dHeight, edH, 1);
            }

            bool bHV = MembType == 0 ? false : true;
            //----------
            // H adjust
            T_Double_List arrSTPPos = new T_Double_List();
            // Horizontal tie heights come from the positions of the main bars that carry ties, not
            // from even spacing. If fewer positions are returned than interior ties, the loop
            // below stops early.
            GetPosOfBeamSTP(dHeight, iHmain, iH, ref arrSTPPos);

            int iHV = iH == 3 ? 1 : (iH - 2) / 2;
            for (int i = 1; i < iH - 1; i++)
            {
                if (arrSTPPos.Count <= i)
                {
                    break;
                }
                double dSTPPos = arrSTPPos[i];
                if (i <= iHV)
                {
                    DrawConcSection.Instance.DrawTieRebar(DA, x3, y3 + dSTPPos, dWidth, edL * 4, edL, Vector2D.PosXAxis, bHV);
                }
                else
                {
                    DrawConcSection.Instance.DrawTieRebar(DA, x3 + dWidth, y3 + dSTPPos, dWidth, edL * 4, edL, Vector2D.NegXAxis, bHV);
                }
            }
            //-------
            // V ajust
            GetPosOfBeamSTP(dWidth, iVmain, iV, ref arrSTPPos);

            int iVV = iV == 3 ? 1 : (iV - 2) / 2;
            for (int i = 1; i < iV - 1; i++)
            {
                if (arrSTPPos.Count <= i)
                {
                    break;
                }
                double dSTPPos = arrSTPPos[i];
                if (i <= iVV)
                {
                    DrawConcSection.Instance.DrawTieRebar(DA, x3 + dSTPPos, (y3 + dHeight), dHeight, edL * 4, edL, Vector2D.NegYAxis, bHV);
                }
                else
                {
                    DrawConcSection.Instance.DrawTieRebar(DA, x3 + dSTPPos, y3, dHeight, edL * 4, edL, Vector2D.PosYAxis, bHV);
                }
            }


            DA.SetActiveLayer(prevLayer);
            return true;
        }

        /// <summary>
        /// 보에서 STP철근의 위치를 결정하기 위하여
        /// </summary>
        private static void GetPosOfBeamSTP(double width,  int iMainBarNum, int iSTPNum, ref T_Double_List arrSTPPos){
            // With fewer than two main bars no spacing can be formed, so the method returns
            // without clearing or filling the caller's list.
            if(iMainBarNum < 2){
                return;
            }

            // 배근 위치에 따라 arrBarIdx 을 만든다.
            // 예) STP가 0, 1 번째인 primary bar에 배근되는 경우  iMainBarNum == 3, iSTPNum == 2 일 경우
            T_Int_List arrBarIdx = new T_Int_List();
            // LocateBeamSTP fills arrBarIdx with the indices of the main bars that receive ties,
            // for the given main bar and tie counts.
            NORBEVIA.Display.DrawConcSection.Instance.LocateBeamSTP(iMainBarNum, iSTPNum, ref arrBarIdx);
            //
            arrSTPPos.Clear();
            // Main bars are evenly spaced, so bar i sits at i*width/(n-1). For example, width 12
            // with 4 bars gives 0, 4, 8, 12; with arrBarIdx {0, 2, 3} the result is 0, 8, 12. The
            // positions always come out in ascending order.
            double h = width/( iMainBarNum - 1);
            double h1 = 0;
            for(int i = 0; i < iMainBarNum; i++){
                if(arrBarIdx.Contains(i)){
                    arrSTPPos.Add(h1);
                }
                h1 += h;
            }

            return;
        }

        public static void DrawCellFrame(VCadDrawTool DA, double x0, double y0 , double w , double h, bool bDrawBot, bool bDrawRight){

            // When neither edge is requested the method returns before touching layers, so there
            // is no layer to restore.
            if(!bDrawBot && !bDrawRight){
                return;
            }

            AddLineLayer(DA, ListLayerEnum.CellFrame);

            if(bDrawBot){
                DA.DrawLine(x0, y0, x0+w, y0);
            }

            if(bDrawRight){
                DA.DrawLine(x0+w, y0, x0+w, y0+h);
            }
            
            DA.RestorePreviousLayerToActiveLayer();
        }
        
        public static void DrawCellText(VCadDrawTool DA, double x0, double y0 , double w , double h, string str, string textStyleName, double dTxtH, ListLayerEnum textLayerType){
          
            if(str == null || str.Length == 0){
                return;
            }

            // The text layer is added before any branch; only the plain and STP branches end with
            // RestorePreviousLayerToActiveLayer.
            AddTextLayer(DA, textLayerType);
            
            double xt = x0 + w*0.5;
            double yt = y0 + h*0.5;

            // Text wider than the cell is broken at commas; a result with more than one item is
            // drawn as multiline text just above the cell centre.
            string[] texts = GetMTextItem(DA, str, w, textStyleName);

            if(texts.Length > 1){
                double _h = dTxtH * 0.125;
                yt += _h * 0.5;
                DA.DrawMText(texts, xt, yt, _h, textStyleName, dTxtH*0.5, 21, true);
                return;
            }

            // 특수문자
            char sstChar = ' '; // Start Spacial Text 변경시 INP ListDocument::ReadListElementFromString도 수정

            // STP 단면도가 아닌 경우
            if(sstChar != str[0] || str.Length < 6){
                // In display type 3 the full-width "Ｒ" marker is replaced by two spaces. The
                // TOR2.dwg block is then inserted where the marker was, shifted right from the
                // text box's left corner by the width of the text before it and scaled by the text
                // height divided by 100.
                if(ParaManager.Instance.RebarDisplayType == 3 && str != null && str.Contains("Ｒ")){ //Korean
                    int idx   = str.IndexOf("Ｒ") ; 
                    double w0 = 0;
                    if(idx != 0)
                    {
                        w0 = DA.GetTextWidthHeight(str.Substring(0, idx), textStyleName)[0];
                    }
                    double dr = DA.GetTextWidthHeight(" ", textStyleName)[0];

                    str = str.Replace("Ｒ", "  ");

                    vdText text=DA.DrawText(str, xt, yt, textStyleName, dTxtH, 0, 23,1);
                    double[] tBox = (double[])text.GetTextBox();
                    string textFile = Application.StartupPath + "\\TOR2.dwg";
                    string _blockName;
                    _blockName = DA.GetBlockFromFile(textFile, true);
                    //삽입
                    double _ratio = text.Height / 100;
                    DA.InsertBlock(tBox[0] + w0 , tBox[1], 0, _blockName, _ratio, _ratio, 0);

                    return;
                }

                DA.DrawText(str, xt, yt, textStyleName, dTxtH, 0, 23);
                return;
            }

            // 
            // STP 단면도
            //
            int ih = str.IndexOf(sstChar, 1, 5);
            // STP strings look like " 4 3 D10@200". The vertical count ends at the first space
            // found within five characters after index 1; here ih = 2 gives "4", iv = 4 gives "3",
            // and str becomes "D10@200". A missing separator ends the method without drawing.
            if(ih < 0 ){
                return;
            }
           
            string vertNumText = str.Substring(1, ih-1);
           
            int iv = str.IndexOf(sstChar, ih + 1, 5);
            if(iv < 0 ){
                return;
            }
            string hortNumText = str.Substring(ih+1, iv - (ih+1));

            str = str.Substring(iv+1);
          
     
            // Convert.ToInt32 throws FormatException if the counts are not plain integers.
            int h_iVertNum = Convert.ToInt32(vertNumText); //현재 수직방향 개수임 20130221
            int v_iHortNum = Convert.ToInt32(hortNumText); //현재 수평방향 개수임 20130221
            
            string sMid = string.Empty;
            // The summary counts only ties beyond the two edge bars, horizontal first. With
            // vertical 4 and horizontal 3 it reads "+(1+2)-D10@200"; if neither count exceeds 2 it
            // stays empty.
            if(h_iVertNum > 2 || v_iHortNum > 2) {
                if     (h_iVertNum > 2 && v_iHortNum > 2){
                    sMid = string.Format("+({0}+{1})-{2}", v_iHortNum - 2, h_iVertNum - 2, str); 
                }
                else if(h_iVertNum > 2){
                    sMid = string.Format("+({0})-{1}", h_iVertNum - 2, str); 
                }
                else if(v_iHortNum > 2){
                    sMid = string.Format("+({0})-{1}", v_iHortNum - 2, str); 
                }
            }
            
            // The icon takes a square of side h at the cell's left. The two text lines are centred
            // in the remaining width w-h at 3/4 and 1/4 of the cell height.
            double hSTPFrame = h;
            xt = x0 + hSTPFrame;
            DA.DrawText(str, xt + (w-hSTPFrame)*0.5, y0 + h*0.75, textStyleName, dTxtH, 0, 23);
            DA.DrawText(sMid, xt + (w-hSTPFrame)*0.5, y0 + h*0.25, textStyleName, dTxtH, 0, 23);
            // The icon is drawn at half the frame size, offset a quarter of h from the left; yt is
            // the cell's vertical centre, which DrawSTPIcon shifts down itself.
            DrawSTPIcon(DA, h_iVertNum, v_iHortNum, x0 + h * 0.25 , yt, hSTPFrame *0.5, hSTPFrame*0.5);
       
            DA.RestorePreviousLayerToActiveLayer();
        }
        /// <summary>
        /// Beam variant: strMain carries the main bar counts as "h,v" and decides which main bars
        /// the ties land on in the icon.
        /// </summary>
        public static void DrawCellText(VCadDrawTool DA, double x0, double y0 , double w , double h, string str, string strMain, string textStyleName, double dTxtH, ListLayerEnum textLayerType){
            
            if(str == null || str.Length == 0){
                return;
            }

            AddTextLayer(DA, textLayerType);
            
            double xt = x0 + w*0.5;
            double yt = y0 + h*0.5;

            string[] texts = GetMTextItem(DA, str, w, textStyleName);

            if(texts.Length > 1){
                double _h = dTxtH * 0.125;
                yt += _h * 0.5;
                DA.DrawMText(texts, xt, yt, _h, textStyleName, dTxtH*0.5, 21, true);
                return;
            }

            // 특수문자
            char sstChar = ' '; // Start Spacial Text 변경시 INP ListDocument::ReadListElementFromString도 수정

            // STP 단면도가 아닌 경우
            if(sstChar != str[0] || str.Length < 6 || str.IndexOf('/') < 0){
                DA.DrawText(str, xt, yt, textStyleName, dTxtH, 0, 23);
                return;
            }
            // STP 단면도
            int ih = str.IndexOf(sstChar, 1, 5);
            // Unlike the first overload, a missing separator does not abort: the count defaults to
            // "0", and iv is reset to 0 so the text starts after the first character.
            string vertNumText =  ih > 0 ? str.Substring(1, ih-1) : "0";
            int iv = str.IndexOf(sstChar,ih + 1, 5);
            string hortNumText =  iv > 0 ? str.Substring(ih+1, iv - (ih+1)) : "0";
            if(iv < 0 ){
                iv = 0;
            }
            str = str.Substring(iv+1);
            
            int h_iVertNum = Convert.ToInt32(vertNumText); //현재 수직방향 개수임 20130221
            int v_iHortNum = Convert.ToInt32(hortNumText); //현재 수평방향 개수임 20130221
            
            string sMid = string.Empty;
            if(h_iVertNum > 2 || v_iHortNum > 2) {
                if     (h_iVertNum > 2 && v_iHortNum > 2){
                    sMid = string.Format("+({0}+{1})-{2}", v_iHortNum - 2, h_iVertNum - 2, str); 
                }
                else if(h_iVertNum > 2){
                    sMid = string.Format("+({0})-{1}", h_iVertNum - 2, str); 
                }
                else if(v_iHortNum > 2){
                    sMid = string.Format("+({0})-{1}", v_iHortNum - 2, str); 
                }
            }

            int h_num = h_iVertNum;
            int v_num = v_iHortNum;
            // Main counts default to the tie counts. A failed TryParse sets that count to 0, so
            // the icon then gets no tie positions. A malformed strMain without "-" stops the
            // method before anything else is drawn.
            if (strMain.Length != 0)
            {
                string[] dotSplit = strMain.Split(new char[] { ',' });
                if (dotSplit.Length < 2
                    || false == Int32.TryParse(dotSplit[0], out h_num)
                    || false == Int32.TryParse(dotSplit[1], out v_num))
                {
                    if (strMain.Contains("-") == false)
                        return;
                }
            }
            
            double hSTPFrame = h;
            xt = x0 + hSTPFrame;

            // Same marker handling as the plain overload, but the marker becomes a single space
            // and the text sits at 0.7 of the cell height.
            if (ParaManager.Instance.RebarDisplayType == 3 && str != null && str.Contains("Ｒ")) //Korean
            {
                int idx = str.IndexOf("Ｒ");
                double w0 = 0;
                if (idx != 0)
                {
                    w0 = DA.GetTextWidthHeight(str.Substring(0, idx), textStyleName)[0];
                }

                str = str.Replace("Ｒ", " ");

                vdText text = DA.DrawText(str, xt + (w - hSTPFrame) * 0.5, y0 + h * 0.7, textStyleName, dTxtH, 0, 23, 1);
                double[] tBox = (double[])text.GetTextBox();
                string textFile = Application.StartupPath + "\\TOR2.dwg";
                string _blockName;
                _blockName = DA.GetBlockFromFile(textFile, true);
                //삽입
                double _ratio = text.Height / 100;
                DA.InsertBlock(tBox[0] + w0, tBox[1], 0, _blockName, _ratio, _ratio, 0);
            }
            else
            {
                DA.DrawText(str, xt + (w - hSTPFrame) * 0.5, y0 + h * 0.7, textStyleName, dTxtH, 0, 23);
            }
            DA.DrawText(sMid, xt + (w - hSTPFrame) * 0.5, y0 + h * 0.3, textStyleName, dTxtH, 0, 23);
            // The icon is drawn with the main counts so ties follow main bar positions. Zero tie
            // counts give a circle and a single vertical count gives a hooked bar.
            DrawSTPIcon(DA, h_iVertNum, v_iHortNum, h_num, v_num, x0 + h * 0.25, yt, hSTPFrame * 0.5, hSTPFrame * 0.5);
        }

        public static void AddTextLayer(VCadDrawTool DA, ListLayerEnum textLayerType){ 
            // The enum value is used as an index into the ParaManager style list, so the enum
            // order must match the list order.
            TextLayerStyle plst = ParaManager.Instance.TextLayerStyle_List[((int)textLayerType)];
            DA.AddLayer(plst.Name, plst.Color);
        }

        public static void AddLineLayer(VCadDrawTool DA, ListLayerEnum lineLayerType){ 
            LineLayerStyle plst = ParaManager.Instance.LineLayerStyle_List[((int)lineLayerType)];
            DA.AddLayer(plst.Name, plst.LineType_Visable, plst.LineColor, plst.LineWeight);
        }

        /// <summary>
        /// Empty or null text returns before the layer is added; justify defaults to 23 through the
        /// shorter overload.
        /// </summary>
        public static void DrawText(VCadDrawTool DA, string text, double x, double y, string textStyleName, double textHeight, int justify, ListLayerEnum textLayerType){

            if(text == null || text == string.Empty){
                return;
            }

            AddTextLayer(DA, textLayerType);
            DA.DrawText(text, x, y, textStyleName, textHeight, 0, justify);
            DA.RestorePreviousLayerToActiveLayer();
        }

        public static void DrawText(VCadDrawTool DA, string text, double x, double y, string textStyleName, double textHeight, ListLayerEnum textLayerType){
            DrawText(DA, text, x, y, textStyleName, textHeight, 23, textLayerType);
        }
        public static void DrawMText(VCadDrawTool DA, string[] texts, double x, double y, string textStyleName, double textHeight, ListLayerEnum textLayerType){

            if(texts == null || texts.Length == 0){
                return;
            }

            AddTextLayer(DA, textLayerType);
            DA.DrawMText(texts, x, y, DA.GetTextHeight(textStyleName)/2, textStyleName, textHeight, 23, true);
            DA.RestorePreviousLayerToActiveLayer();
        }
        public static void DrawLine(VCadDrawTool DA, double x1, double y1, double x2, double y2, ListLayerEnum lineLayerType){
            AddLineLayer(DA, lineLayerType);
            DA.DrawLine(x1, y1, x2, y2);
            DA.RestorePreviousLayerToActiveLayer();
        }
        public static void DrawRectPolyLine(VCadDrawTool DA, double x0, double y0, double w, double h, ListLayerEnum lineLayerType){
            double x2 = x0 + w;
            double y2 = y0 + h;
            double[,] array = new double[4,2];
            array[0, 0] = x0;
            array[0, 1] = y0;
            array[1, 0] = x2;
            array[1, 1] = y0;
            array[2, 0] = x2;
            array[2, 1] = y2;
            array[3, 0] = x0;
            array[3, 1] = y2;
            AddLineLayer(DA, lineLayerType);
            vdPolyline ply = DA.DrawPolyLine(array);
            // Setting the closed flag joins the fourth corner back to the first, completing the
            // rectangle.
            ply.flag = (VdConstPlineFlag.PlFlagCLOSE);
            DA.RestorePreviousLayerToActiveLayer();
        }
        
        /// <summary>
        /// If the string's width minus one text height fits w, it stays on one line. Otherwise the
        /// comma-separated items are packed greedily into lines up to 2*w wide, allowing one text
        /// height as margin.
        /// </summary>
        public static string[] GetMTextItem(VCadDrawTool DA, string str, double w, string textStyleName){
            double textHeight = DA.GetTextHeight(textStyleName);
            double sw         = DA.GetTextWidth(str, textStyleName) - textHeight;
            
            if(sw <= w){
                return new string[]{str};
            }

            StringList ret = new StringList();

            string[] strs = str.Split(new char[]{','});
            // Without commas there is nothing to break at, so the whole string comes back as one
            // item.
            if(strs.Length < 2){
                return strs;
            }

            double mw = w * 2;
            string pre_string = string.Empty;
            for(int i = 0; i < strs.Length; i++){
                // Each item after the first keeps its leading comma while it joins the current
                // line. When it starts a new line the comma is dropped, so "A,B,C" can become
                // "A,B" and "C".
                string cur_string = i == 0 ? strs[i] : "," + strs[i];
                double dw = DA.GetTextWidth(pre_string + cur_string, textStyleName) + textHeight;
                if(dw > mw){
                    ret.Add(pre_string);
                    pre_string = strs[i];
                }
                else{
                    pre_string = pre_string + cur_string;
                }
               
                // The last line is only added here, after the final item has been packed.
                if(i == strs.Length - 1){
                    ret.Add(pre_string);
                }
            }

            return ret.ConvertToStringArray();
        }
    }
}
