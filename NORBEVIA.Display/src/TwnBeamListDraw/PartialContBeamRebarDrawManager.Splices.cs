/*
 * Splits a continuous beam bar, a ContRebarInfo running from beam IndexStart to IndexEnd, into
 * lapped pieces wherever the bar length built up from its start passes a limit returned by
 * GetRebarLength. Each Apply method reads memberLengthList as columns and beams in turn: beam i
 * sits at 2i+1, its left column at 2i and its right column at 2i+2, while beam heights are indexed
 * by beam. Each method starts from the share of the start end given by GetEndBeamRebarLength,
 * which uses GetHookSumLength for hooked ends, then walks the beams from left to right. At each
 * split it adds a clone that ends at the splice and moves the start of the passed ContRebarInfo to
 * that same splice. Pieces come back in order from left to right; in every case except a split
 * one-beam top bar, the last entry is the passed object itself, changed in place.
 */
using NORBEVIA.Code;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MiviTro.Actions;
using MiviTro.Geometry;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdPrimaries;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    public partial class PartialContBeamRebarDrawManager
    {
        #region 외부부재는 철근을 짤라서 연결부기준으로 하는데
        //그것을 분리 joint별로 분리를 하면 된다.번호 짤리는 경우 이음표시가 맞아.
        //정착.내부부재는 철근이 연결 시작하나 끝나는 것 처리
        #region ApplySpliceBotRebarSeismic
        static private List<ContRebarInfo> ApplySpliceBotRebarSeismicEachGIrder(ContRebarInfo contRebarInfo,
            List<double> memberLengthList,
            List<double> memberHeightList,
            bool isTop,
            bool isGirder)
        {
            // Seismic split of a bottom bar. The running length grows by a column and a beam for
            // each span. When the check against fd trips, the piece is closed in the previous
            // beam, at mid-span or at the right-hand position (PosEnd 2). The choice compares a
            // quarter of that beam with half of effedLength plus the critical distance.
            List<ContRebarInfo> returnList = new List<ContRebarInfo>();

            // Only element 0 of each array is read here; the two values reach
            // GetEndBeamRebarLength as ratioTop and ratioBot.
            double[] ratio = ContRebarBeamConnectUnit.GetSectionLengthRatio(isGirder, false,0);
            double[] ratio2 = ContRebarBeamConnectUnit.GetSectionLengthRatio(isGirder, false, 1);

            ////////////////////////서포트 철근 끝 정착 길이 get////////////////////////////////////////////
            int coverBeam = ParaManager.Instance.BeamCode.Cover_Inner;
            int coverColumn = ParaManager.Instance.ColumnCode.Cover_Inner;

            uint fc = ParaManager.Instance.GetConcFc(contRebarInfo.ConcGrade);
            uint fy = ParaManager.Instance.GetRebarFy(contRebarInfo.RebarGrade);
            uint dia = (uint)ParaManager.Instance.GetBarDia(contRebarInfo.RebarDia);
            double sEffedLen, effedLength, sHooklength, fd;
            // The outputs bind by position. Here sEffedLen feeds the end shares, effedLength the
            // splice offsets and the quarter test, and fd is the limit. The top method binds the
            // same positions to other names, so go by the out order, not the name.
            GetRebarLength(isTop, fc, fy, dia, out sEffedLen, out effedLength, out sHooklength, out fd);
            /////////////////////////////
            int seismicType = ParaManager.Instance.SeismicType;

            ///////////////////////////시작 부재 길이/////////////////////////////////////////////////////
            double beamLength = memberLengthList[contRebarInfo.IndexStart * 2 + 1];
            // The start share uses the start beam, its left column and ConnectTypeStart; for a
            // SpliceCenter start it is sEffedLen plus the whole beam.
            double beamHeight = memberHeightList[contRebarInfo.IndexStart];
            double leftLength = memberLengthList[contRebarInfo.IndexStart * 2]; // 왼쪽 열 길이
            double beamRebarLength_Start = GetEndBeamRebarLength(beamLength,
        beamHeight,
        leftLength,
        sEffedLen,
        sHooklength,
        contRebarInfo.ConnectTypeStart,
        true, ratio[0], ratio2[0]);  // 끝 부재 길이

            ////////////////////////////
            //시작 끝길이 합 구하기
            for (int idx = contRebarInfo.IndexStart + 1; idx <= contRebarInfo.IndexEnd; idx++)
            {
                double spanlength = memberLengthList[idx * 2];
                double beamrightLength = memberLengthList[idx * 2 + 2];
                double beamLength2 = memberLengthList[idx * 2 + 1];
                double leftBeamLength = memberLengthList[idx * 2 - 1];
                beamHeight = memberHeightList[idx];
                // The critical distance depends on the height of beam idx and on the global
                // seismic type.
                double criticalDist = RebarCode_IT.INST.GetBeamCriticalDist(beamHeight, seismicType);
                // Example: a 6000 beam with effedLength 1000 and criticalDist 1200 gives 1500 <
                // 1700, so isCentheight is true; an 8000 beam gives 2000, which is not less, so it
                // is false.
                bool isCentheight = 0.25 * beamLength2 < effedLength / 2 + criticalDist ? true : false;

                // The length test guards only the first span after the start. For any later idx
                // the third clause is true: IndexStart either stays put or becomes idx - 1, so idx
                // never equals IndexStart + 1 again, and each later beam closes a piece. On the
                // first span the reach checked runs to half of beam idx (isCentheight) or three
                // quarters of it, plus half of effedLength.
                if (idx == contRebarInfo.IndexStart + 1 && isCentheight && beamRebarLength_Start + spanlength + beamLength2 / 2 + effedLength / 2 > fd ||
                    idx == contRebarInfo.IndexStart + 1 && !isCentheight && beamRebarLength_Start + spanlength + beamLength2 * 0.75 + effedLength / 2 > fd ||
                    idx != contRebarInfo.IndexStart + 1)
                {
                    //for each글더
                    beamHeight = memberHeightList[idx - 1];
                    criticalDist = RebarCode_IT.INST.GetBeamCriticalDist(beamHeight, seismicType);
                    double beamLength3 = memberLengthList[(idx - 1) * 2 + 1];
                    double beamwidth3 = memberLengthList[(idx - 1) * 2];
                    isCentheight = 0.25 * beamLength3 < effedLength / 2 + criticalDist ? true : false;
                    // The clone keeps the current start index, position and type and gets only a
                    // new end, so each piece begins where the remainder began.
                    ContRebarInfo newContRebarInfo = contRebarInfo.Clone();
                    newContRebarInfo.IndexEnd = idx - 1;
                    if (isCentheight)
                    {
                        newContRebarInfo.PosEnd = 1;
                        newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceCenter;
                        // The remainder now starts inside beam idx - 1 at the same splice.
                        contRebarInfo.IndexStart = idx - 1;
                        contRebarInfo.PosStart = 1;
                        contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceCenter;
                        // The new running length is half of the spliced beam, half of effedLength,
                        // the column and all of beam idx. Example: beam 6000, effedLength 1000,
                        // column 500 and next beam 7000 give 3000+500+500+7000 = 11000.
                        beamRebarLength_Start = beamLength3 / 2 + effedLength / 2 + spanlength + beamLength2;
                    }
                    else
                    {
                        newContRebarInfo.PosEnd = 2;
                        newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceRight;
                        contRebarInfo.IndexStart = idx - 1;
                        contRebarInfo.PosStart = 2;
                        contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceRight;
                        // A right-position splice leaves a quarter of the beam to its right, hence
                        // beamLength3 / 4 instead of half.
                        beamRebarLength_Start = beamLength3 / 4 + effedLength / 2 + spanlength + beamLength2;
                    }
                    returnList.Add(newContRebarInfo);
                }
                else
                {
                    // No split: the bar runs on over the column and the whole of beam idx.
                    beamRebarLength_Start += spanlength + beamLength2;
                }

                if (idx == contRebarInfo.IndexEnd)
                {
                    // On the last span the beam length is taken off, and the end-member length is
                    // added just below. The beam length is taken off below instead when the bar
                    // covers only one beam.
                    beamRebarLength_Start -= beamLength2;
                }
            }

            //보 끝
            double beamLength_End = memberLengthList[contRebarInfo.IndexEnd * 2 + 1];
            // The end share uses the end beam, its right column and ConnectTypeEnd. For hooked or
            // SpliceCenter ends it includes the end beam, whose length was taken off on the last
            // pass of the loop.
            double rightLength_End = memberLengthList[contRebarInfo.IndexEnd * 2 + 2]; // 오른쪽 열 길이
            double beamHeight_End = memberHeightList[contRebarInfo.IndexEnd];
            beamRebarLength_Start += GetEndBeamRebarLength(beamLength_End,
                beamHeight_End,
                rightLength_End,
                sEffedLen,
                sHooklength,
                contRebarInfo.ConnectTypeEnd,
                false, ratio[0], ratio2[0]);  // 끝 부재 길이

            //grider end Length
            if (contRebarInfo.IndexStart == contRebarInfo.IndexEnd)
            {
                // This holds only for a one-beam input. A split inside the loop sets IndexStart to
                // idx - 1, which is at most IndexEnd - 1, so here the loop did not run and both
                // end shares counted the same beam.
                beamRebarLength_Start -= beamLength_End;
            }

            //정착 길이 --->  겹침이음 변경
            if (beamRebarLength_Start > fd)
            {
                // A remainder still longer than fd is split once more inside the end beam itself,
                // with the same quarter test; the final remainder is not measured again.
                double beamWidth_End = memberLengthList[contRebarInfo.IndexEnd * 2];
                double rightLength_End_ = memberLengthList[contRebarInfo.IndexEnd * 2 + 2];
                double beamLength_End2 = memberLengthList[contRebarInfo.IndexEnd * 2 + 1];
                double beamHeight_End2 = memberHeightList[contRebarInfo.IndexEnd];
                double criticalDist_End = RebarCode_IT.INST.GetBeamCriticalDist(beamHeight_End2, seismicType);
                bool isCentheight_End = 0.25 * beamLength_End2 < effedLength / 2 + criticalDist_End ? true : false;

                // The closed piece and the remainder both refer to the end beam and differ only in
                // PosEnd and PosStart.
                ContRebarInfo newContRebarInfo = contRebarInfo.Clone();
                newContRebarInfo.IndexEnd = contRebarInfo.IndexEnd;
                if (isCentheight_End)
                {
                    newContRebarInfo.PosEnd = 1;
                    newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceCenter;
                    contRebarInfo.IndexStart = contRebarInfo.IndexEnd;
                    contRebarInfo.PosStart = 1;
                    contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceCenter;
                }
                else
                {
                    newContRebarInfo.PosEnd = 2;
                    newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceRight;
                    contRebarInfo.IndexStart = contRebarInfo.IndexEnd;
                    contRebarInfo.PosStart = 2;
                    contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceRight;
                }
                returnList.Add(newContRebarInfo);
            }
            // The passed object, changed by any splits above, goes last.
            returnList.Add(contRebarInfo);
            return returnList;
        }
        #endregion

        #region ApplySpliceTopRebarEach
        /// <summary>
        /// Splits a top bar. Every interior beam gets a mid-span splice with no length test; only
        /// the stretches at the start and end beams are checked against oneSideDevLength. All
        /// splices here are SpliceCenter with position 1.
        /// </summary>
        static private List<ContRebarInfo> ApplySpliceTopRebarEachGIrder(ContRebarInfo contRebarInfo,
            List<double> memberLengthList,
            List<double> memberHeightList,
            bool isTop,
            bool isGirder)
        {
            List<ContRebarInfo> returnList = new List<ContRebarInfo>();

            double[] ratio = ContRebarBeamConnectUnit.GetSectionLengthRatio(isGirder, true, 0);
            double[] ratio2 = ContRebarBeamConnectUnit.GetSectionLengthRatio(isGirder, true, 1);

            ////////////////////////서포트 철근 끝 정착 길이 get////////////////////////////////////////////
            int coverBeam = ParaManager.Instance.BeamCode.Cover_Inner;
            int coverColumn = ParaManager.Instance.ColumnCode.Cover_Inner;

            uint fc = ParaManager.Instance.GetConcFc(contRebarInfo.ConcGrade);
            uint fy = ParaManager.Instance.GetRebarFy(contRebarInfo.RebarGrade);
            uint dia = (uint)ParaManager.Instance.GetBarDia(contRebarInfo.RebarDia);
            double effedLength, fd, sHooklength, oneSideDevLength;
            // Note the binding: the first output, named effedLength here, feeds the end shares.
            // The second, named fd, is halved at each splice. The fourth, oneSideDevLength, is the
            // limit every test uses.
            GetRebarLength(isTop, fc, fy, dia, out effedLength, out fd, out sHooklength, out oneSideDevLength);

            /////////////////////////////
            int seismicType = ParaManager.Instance.SeismicType;

            ///////////////////////////시작 부재 길이/////////////////////////////////////////////////////
            double beamLength = memberLengthList[contRebarInfo.IndexStart * 2 + 1];
            double beamHeight = memberHeightList[contRebarInfo.IndexStart];

            double leftLength = memberLengthList[contRebarInfo.IndexStart * 2]; // 왼쪽 열 길이
            double beamRebarLength_Start = GetEndBeamRebarLength(beamLength,
        beamHeight,
        leftLength,
        effedLength,
        sHooklength,
        contRebarInfo.ConnectTypeStart,
        true, ratio[0], ratio2[0]);  // 끝 부재 길이
            // Both end shares are computed first because the one-beam branch needs them together,
            // and the multi-beam branch adds the end share only after the interior splits.
            double beamLength_End = memberLengthList[contRebarInfo.IndexEnd * 2 + 1];
            double rightLength_End = memberLengthList[contRebarInfo.IndexEnd * 2 + 2]; // 오른쪽 열 길이
            double beamHeight_End = memberHeightList[contRebarInfo.IndexEnd];
            double beamRebarLength_End = GetEndBeamRebarLength(beamLength_End,
                beamHeight_End,
                rightLength_End,
                effedLength,
                sHooklength,
                contRebarInfo.ConnectTypeEnd,
                false, ratio[0], ratio2[0]);  // 끝 부재 길이

            if (contRebarInfo.IndexStart == contRebarInfo.IndexEnd)
            {
                // With hooked or SpliceCenter ends both shares include the beam, so it is taken
                // off once. Example: 1800+6000 and 1800+6000 with a 6000 beam give 9600.
                double totalLength = beamRebarLength_Start + beamRebarLength_End - beamLength_End;

                // Too long for one bar: two clones meet at mid-span of the single beam, and the
                // passed object is not in the result.
                if (totalLength > oneSideDevLength)
                {
                    ContRebarInfo newContRebarInfo = contRebarInfo.Clone();
                    newContRebarInfo.IndexEnd = contRebarInfo.IndexStart;
                    newContRebarInfo.PosEnd = 1;
                    newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceCenter;
                    returnList.Add(newContRebarInfo);

                    ContRebarInfo newContRebarInfo2 = contRebarInfo.Clone();
                    newContRebarInfo2.IndexStart = contRebarInfo.IndexEnd;
                    newContRebarInfo2.PosStart = 1;
                    newContRebarInfo2.ConnectTypeStart = RebarConnectType.SpliceCenter;
                    returnList.Add(newContRebarInfo2);
                }
                else
                {
                    returnList.Add(contRebarInfo);
                }
            }
            else
            {
                //정착길이 비교 
                double sumLength = beamRebarLength_Start;
                // The indices follow IndexStart: the column right of the start beam and the next
                // beam.
                double spanLength = memberLengthList[contRebarInfo.IndexStart * 2 + 2];
                double beaml = memberLengthList[contRebarInfo.IndexStart * 2 + 3];
                // The reach runs from the start end to mid-span of the next beam plus half of fd.
                // If it is too long, the first piece stops at mid-span of the start beam, and the
                // remainder keeps IndexStart but now starts at that center.
                if (sumLength + spanLength + beaml / 2 + fd / 2 > oneSideDevLength)
                {
                    ContRebarInfo newContRebarInfo = contRebarInfo.Clone();
                    newContRebarInfo.IndexEnd = contRebarInfo.IndexStart;
                    newContRebarInfo.PosEnd = 1;
                    newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceCenter;
                    returnList.Add(newContRebarInfo);

                    contRebarInfo.PosStart = 1;
                    contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceCenter;
                    // Restart at the center of the start beam: half of fd plus half the beam. With
                    // no interior beams this value goes straight to the end test.
                    sumLength = fd / 2 + beamLength / 2;

                }
                // Every beam strictly between start and end closes a piece at its center without a
                // check. Example: IndexStart 0 and IndexEnd 3 give pieces ending at beams 1 and 2,
                // leaving a remainder from beam 2 to beam 3.
                for (int idx = contRebarInfo.IndexStart + 1; idx < contRebarInfo.IndexEnd; idx++)
                {
                    ContRebarInfo newContRebarInfo = contRebarInfo.Clone();
                    newContRebarInfo.IndexEnd = idx;
                    newContRebarInfo.PosEnd = 1;
                    newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceCenter;
                    returnList.Add(newContRebarInfo);
                    contRebarInfo.IndexStart = idx;
                    contRebarInfo.PosStart = 1;
                    contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceCenter;
                    double beamLength3 = memberLengthList[idx * 2 + 1];
                    // Only the value from the last interior beam survives: half of that beam plus
                    // half of fd.
                    sumLength = fd / 2 + beamLength3 / 2;
                }
                //마지막 여유 보장
                double XXdelete = memberLengthList[contRebarInfo.IndexEnd * 2];
                sumLength += XXdelete;
                sumLength += beamRebarLength_End;

                // If the tail is still too long, a last piece ends at mid-span of the end beam,
                // and the remainder becomes a one-beam piece that starts there.
                if (sumLength > oneSideDevLength)
                {
                    ContRebarInfo newContRebarInfo = contRebarInfo.Clone();
                    newContRebarInfo.PosEnd = 1;
                    newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceCenter;
                    returnList.Add(newContRebarInfo);
                    contRebarInfo.IndexStart = contRebarInfo.IndexEnd;
                    contRebarInfo.PosStart = 1;
                    contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceCenter;
                }
                returnList.Add(contRebarInfo);
            }

            return returnList;
        }
        #endregion

        #region ApplySpliceSeismicAll
        /// <summary>
        /// Seismic split for top and bottom bars in one loop. Top bars are tested on each span
        /// against the reach to mid-span of beam idx and always split at mid-span of beam idx - 1.
        /// Bottom bars use the quarter test of the bottom-only method but check the length on every
        /// span, not only the first.
        /// </summary>
        static private List<ContRebarInfo> ApplySpliceSeismicAllGirder(ContRebarInfo contRebarInfo,
            List<double> memberLengthList,
            List<double> memberHeightList,
            bool isTop,
            bool isGirder)
        {
            List<ContRebarInfo> returnList = new List<ContRebarInfo>();

            double[] ratio = ContRebarBeamConnectUnit.GetSectionLengthRatio(isGirder, true, 0);
            double[] ratio2 = ContRebarBeamConnectUnit.GetSectionLengthRatio(isGirder, true, 1);

            ////////////////////////서포트 철근 끝 정착 길이 get////////////////////////////////////////////
            int coverBeam = ParaManager.Instance.BeamCode.Cover_Inner;
            int coverColumn = ParaManager.Instance.ColumnCode.Cover_Inner;

            uint fc = ParaManager.Instance.GetConcFc(contRebarInfo.ConcGrade);
            uint fy = ParaManager.Instance.GetRebarFy(contRebarInfo.RebarGrade);
            uint dia = (uint)ParaManager.Instance.GetBarDia(contRebarInfo.RebarDia);
            double sEffedLen, effedLength, sHooklength, fd;
            GetRebarLength(isTop, fc, fy, dia, out sEffedLen, out effedLength, out sHooklength, out fd);
            /////////////////////////////
            int seismicType = ParaManager.Instance.SeismicType;

            ///////////////////////////시작 부재 길이/////////////////////////////////////////////////////
            double beamLength = memberLengthList[contRebarInfo.IndexStart * 2 + 1];
            double beamHeight = memberHeightList[contRebarInfo.IndexStart];

            double leftLength = memberLengthList[contRebarInfo.IndexStart * 2]; // 왼쪽 열 길이
            double beamRebarLength_Start = GetEndBeamRebarLength(beamLength,
        beamHeight,
        leftLength,
        sEffedLen,
        sHooklength,
        contRebarInfo.ConnectTypeStart,
        true, ratio[0], ratio2[0]);  // 끝 부재 길이

            ////////////////////////////
            //시작 끝길이 합 구하기
            for (int idx = contRebarInfo.IndexStart + 1; idx <= contRebarInfo.IndexEnd; idx++)
            {
                double spanlength = memberLengthList[idx * 2];
                double beamrightLength = memberLengthList[idx * 2 + 2];
                double beamLength2 = memberLengthList[idx * 2 + 1];
                double leftBeamLength = memberLengthList[idx * 2 - 1];
                beamHeight = memberHeightList[idx];
                double criticalDist = RebarCode_IT.INST.GetBeamCriticalDist(beamHeight, seismicType);
                bool isCentheight = 0.25 * beamLength2 < effedLength / 2 + criticalDist ? true : false;

                // Example: running length 7000, column 500, beam 6000 and effedLength 1000 give
                // 7000+500+3000+500 = 11000; with fd at 10000 the bar splits.
                if (isTop && beamRebarLength_Start + spanlength + beamLength2 / 2 + effedLength / 2 > fd)
                {
                    ContRebarInfo newContRebarInfo = contRebarInfo.Clone();

                    newContRebarInfo.IndexEnd = idx - 1;

                    newContRebarInfo.PosEnd = 1;
                    newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceCenter;
                    returnList.Add(newContRebarInfo);
                    contRebarInfo.IndexStart = idx - 1;
                    contRebarInfo.PosStart = 1;
                    contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceCenter;
                    // leftBeamLength is beam idx - 1, so the restart counts half of it, half of
                    // effedLength, the column and beam idx.
                    beamRebarLength_Start = leftBeamLength / 2 + effedLength / 2 + spanlength + beamLength2;
                }
                else if (!isTop && (isCentheight && beamRebarLength_Start + spanlength + beamLength2 / 2 + effedLength / 2 > fd ||
                    !isCentheight && beamRebarLength_Start + spanlength + beamLength2 * 0.75 + effedLength / 2 > fd))
                {
                    //for each글더
                    beamHeight = memberHeightList[idx - 1];
                    criticalDist = RebarCode_IT.INST.GetBeamCriticalDist(beamHeight, seismicType);
                    double beamLength3 = memberLengthList[(idx - 1) * 2 + 1];
                    double beamwidth3 = memberLengthList[(idx - 1) * 2];
                    isCentheight = 0.25 * beamLength3 < effedLength / 2 + criticalDist ? true : false;
                    ContRebarInfo newContRebarInfo = contRebarInfo.Clone();
                    newContRebarInfo.IndexEnd = idx - 1;
                    if (isCentheight)
                    {
                        newContRebarInfo.PosEnd = 1;
                        newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceCenter;
                        contRebarInfo.IndexStart = idx - 1;
                        contRebarInfo.PosStart = 1;
                        contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceCenter;
                        beamRebarLength_Start = beamLength3 / 2 + effedLength / 2 + spanlength + beamLength2;
                    }
                    else
                    {
                        newContRebarInfo.PosEnd = 2;
                        newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceRight;
                        contRebarInfo.IndexStart = idx - 1;
                        contRebarInfo.PosStart = 2;
                        contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceRight;
                        beamRebarLength_Start = beamLength3 / 4 + effedLength / 2 + spanlength + beamLength2;
                    }
                    returnList.Add(newContRebarInfo);
                }
                else
                {
                    beamRebarLength_Start += spanlength + beamLength2;
                }
                if (idx == contRebarInfo.IndexEnd)
                {
                    // On the last span the beam length is taken off, as in the bottom-only method.
                    beamRebarLength_Start -= beamLength2;
                }
            }

            //보 끝
            double beamLength_End = memberLengthList[contRebarInfo.IndexEnd * 2 + 1];
            double rightLength_End = memberLengthList[contRebarInfo.IndexEnd * 2 + 2]; // 오른쪽 열 길이
            double beamHeight_End = memberHeightList[contRebarInfo.IndexEnd];
            beamRebarLength_Start += GetEndBeamRebarLength(beamLength_End,
                beamHeight_End,
                rightLength_End,
                sEffedLen,
                sHooklength,
                contRebarInfo.ConnectTypeEnd,
                false, ratio[0], ratio2[0]);  // 끝 부재 길이

            //grider end Length
            if (contRebarInfo.IndexStart == contRebarInfo.IndexEnd)
            {
                // Reached only with a one-beam input, because splits in the loop leave IndexStart
                // at most IndexEnd - 1.
                beamRebarLength_Start -= beamLength_End;
            }

            //정착 길이 --->  겹침이음 변경
            if (beamRebarLength_Start > fd)
            {
                double beamWidth_End = memberLengthList[contRebarInfo.IndexEnd * 2];
                double rightLength_End_ = memberLengthList[contRebarInfo.IndexEnd * 2 + 2];
                double beamLength_End2 = memberLengthList[contRebarInfo.IndexEnd * 2 + 1];
                if (isTop)
                {
                    ContRebarInfo newContRebarInfo = contRebarInfo.Clone();
                    newContRebarInfo.IndexEnd = contRebarInfo.IndexEnd;
                    newContRebarInfo.PosEnd = 1;
                    newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceCenter;
                    returnList.Add(newContRebarInfo);
                    contRebarInfo.IndexStart = contRebarInfo.IndexEnd;
                    contRebarInfo.PosStart = 1;
                    contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceCenter;
                }
                else
                {
                    double beamHeight_End2 = memberHeightList[contRebarInfo.IndexEnd];
                    double criticalDist_End = RebarCode_IT.INST.GetBeamCriticalDist(beamHeight_End2, seismicType);
                    bool isCentheight_End = 0.25 * beamLength_End2 < effedLength / 2 + criticalDist_End ? true : false;

                    ContRebarInfo newContRebarInfo = contRebarInfo.Clone();
                    newContRebarInfo.IndexEnd = contRebarInfo.IndexEnd;
                    if (isCentheight_End)
                    {
                        newContRebarInfo.PosEnd = 1;
                        newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceCenter;
                        contRebarInfo.IndexStart = contRebarInfo.IndexEnd;
                        contRebarInfo.PosStart = 1;
                        contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceCenter;
                    }
                    else
                    {
                        newContRebarInfo.PosEnd = 2;
                        newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceRight;
                        contRebarInfo.IndexStart = contRebarInfo.IndexEnd;
                        contRebarInfo.PosStart = 2;
                        contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceRight;
                    }
                    returnList.Add(newContRebarInfo);
                }
            }
            returnList.Add(contRebarInfo);
            return returnList;
        }
        #endregion
        /// <summary>
        /// Returns the length one bar end adds, chosen by connection type. Hooked ends give the
        /// hook sum plus the whole beam, and CutttingCenter gives beamLength * (1 - ratioBot). A
        /// start cut right or an end cut left gives beamLength * ratioTop, and SpliceCenter gives
        /// devLength plus the beam. Any other type, such as SpliceRight, SpliceColumn or a start
        /// cut left, gives 0.
        /// </summary>
        static private double GetEndBeamRebarLength(double beamLength,
            double beamHeight,
            double columnWidth,
            double devLength,
            double hookLength,
            RebarConnectType connectionType,
            bool isStartBeam, double ratioTop, double ratioBot)
        {
            double beamRebarLength = 0;
            if (connectionType == RebarConnectType.HookColumn
                || connectionType == RebarConnectType.HookBeam)
            {
                double hookHeight_Start;
                // beamHeight and columnWidth here are those of the end member passed by the
                // caller.
                hookHeight_Start = GetHookSumLength(beamHeight,
                    columnWidth,
                    devLength,
                    hookLength);
                beamRebarLength += hookHeight_Start;
                beamRebarLength += beamLength;
            }
            else if (connectionType == RebarConnectType.CutttingCenter)
            {
                // Example: a 6000 beam with ratioBot 0.25 gives 4500.
                beamRebarLength = beamLength * (1 - ratioBot);
            }
            else if (isStartBeam && connectionType == RebarConnectType.CutttingRight
                || !isStartBeam && connectionType == RebarConnectType.CutttingLeft)
            {
                // Example: a 6000 beam with ratioTop 0.25 gives 1500. isStartBeam picks which cut
                // side counts, so the other side falls through to later branches.
                double rebarLengthCutted = beamLength * ratioTop;
                beamRebarLength = rebarLengthCutted;
            }
            else if ((int)connectionType == (int)RebarConnectType.SpliceCenter)
            {
                // As with hooks, the result includes the whole beam; the callers take a beam
                // length off where a span and an end share would both count it.
                beamRebarLength = devLength + beamLength;
            }
            return beamRebarLength;
        }

        #region ApplySpliceNonSeismicAll
        /// <summary>
        /// Non-seismic split. Top bars split at mid-span of the previous beam, as in the seismic
        /// all-girder method. Bottom bars split at the column left of beam idx: the piece ends at
        /// the right of beam idx - 1 (PosEnd 2, SpliceColumn), and the remainder starts at beam idx
        /// (PosStart 0). Only top bars get a final split in the end beam.
        /// </summary>
        static private List<ContRebarInfo> ApplySpliceNonSeismicAllGirder(ContRebarInfo contRebarInfo,
        List<double> memberWidthList,
        List<double> beamHeightList,
        bool isTop,
        bool isGIrder)
        {
            List<ContRebarInfo> returnList = new List<ContRebarInfo>();

            double[] ratio = ContRebarBeamConnectUnit.GetSectionLengthRatio(isGIrder, true, 0);
            double[] ratio2 = ContRebarBeamConnectUnit.GetSectionLengthRatio(isGIrder, true, 1);

            uint fc = ParaManager.Instance.GetConcFc(contRebarInfo.ConcGrade);
            uint fy = ParaManager.Instance.GetRebarFy(contRebarInfo.RebarGrade);
            uint dia = (uint)ParaManager.Instance.GetBarDia(contRebarInfo.RebarDia);
            double effedLength, fd, sHooklength, oneSideDevLength;
            // Same order as the seismic methods. The first output, named oneSideDevLength here,
            // feeds the end shares; the second is the splice allowance; the fourth, fd, is the
            // limit.
            GetRebarLength(isTop, fc, fy, dia, out oneSideDevLength, out effedLength, out sHooklength, out fd);

            /////////////////////////////
            ///////////////////////////시작 부재 길이/////////////////////////////////////////////////////
            double beamWidth = memberWidthList[contRebarInfo.IndexStart * 2 + 1];
            double beamHeight = beamHeightList[contRebarInfo.IndexStart];
            // rightWidth comes from slot IndexStart * 2, the column left of the start beam, and is
            // passed as the column width.
            double rightWidth = memberWidthList[contRebarInfo.IndexStart * 2];

            double beamRebarLength_Start = GetEndBeamRebarLength(beamWidth,
        beamHeight,
        rightWidth,
        oneSideDevLength,
        sHooklength,
        contRebarInfo.ConnectTypeStart,
        true, ratio[0], ratio2[0]);  // 끝 부재 길이

            ////////////////////////////
            //시작 끝길이 합 구하기
            int idx;
            for (idx = contRebarInfo.IndexStart + 1; idx <= contRebarInfo.IndexEnd; idx++)
            {
                // leftWidth is the column left of beam idx, RightWidth the column right of it,
                // _beamWidth beam idx and _leftWidth beam idx - 1.
                double leftWidth = memberWidthList[idx * 2];
                double RightWidth = memberWidthList[idx * 2 + 2];
                double _beamWidth = memberWidthList[idx * 2 + 1];
                double _leftWidth = memberWidthList[idx * 2 - 1];
                if (isTop && beamRebarLength_Start + leftWidth + _beamWidth / 2 + effedLength / 2 > fd)
                {
                    ContRebarInfo newContRebarInfo = contRebarInfo.Clone();
                    newContRebarInfo.IndexEnd = idx - 1;
                    newContRebarInfo.PosEnd = 1;
                    newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceCenter;
                    returnList.Add(newContRebarInfo);
                    contRebarInfo.IndexStart = idx - 1;
                    contRebarInfo.PosStart = 1;
                    contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceCenter;
                    // Restart from mid-span of beam idx - 1: half of effedLength, half of that
                    // beam, the column and beam idx.
                    beamRebarLength_Start = effedLength / 2 + _leftWidth / 2 + leftWidth + _beamWidth;
                }
                else if (!isTop && beamRebarLength_Start + leftWidth + _beamWidth + RightWidth / 2 + effedLength / 2 > fd)
                {
                    ContRebarInfo newContRebarInfo = contRebarInfo.Clone();
                    newContRebarInfo.IndexEnd = idx - 1;
                    newContRebarInfo.PosEnd = 2;
                    newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceColumn;
                    returnList.Add(newContRebarInfo);
                    // Unlike the mid-span splits, the remainder moves on to beam idx. Its length
                    // restarts at half of effedLength, half the left column and beam idx.
                    contRebarInfo.IndexStart = idx;
                    contRebarInfo.PosStart = 0;
                    contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceColumn;
                    beamRebarLength_Start = effedLength / 2 + leftWidth / 2 + _beamWidth;
                }
                else
                {
                    beamRebarLength_Start += leftWidth + _beamWidth;
                }
                if (idx == contRebarInfo.IndexEnd)
                {
                    // Taken off on the last span because the end share added next includes the end
                    // beam for hooked and SpliceCenter ends.
                    beamRebarLength_Start -= _beamWidth;
                }
            }

            //보 끝
            double _beamLength_End = memberWidthList[contRebarInfo.IndexEnd * 2 + 1];
            double _rightLength_End = memberWidthList[contRebarInfo.IndexEnd * 2 + 2]; // 오른쪽 열 길이
            double _beamHeight_End = beamHeightList[contRebarInfo.IndexEnd];
            beamRebarLength_Start += GetEndBeamRebarLength(_beamLength_End,
                _beamHeight_End,
                _rightLength_End,
                oneSideDevLength,
                sHooklength,
                contRebarInfo.ConnectTypeEnd,
                false, ratio[0], ratio2[0]);  // 끝 부재 길이

            //grider end Length
            if (contRebarInfo.IndexStart == contRebarInfo.IndexEnd)
            {
                // IndexStart equals IndexEnd either for a one-beam input or after a bottom column
                // split on the last span, which moves the start to beam idx.
                beamRebarLength_Start -= _beamLength_End;
            }

            //정착 길이 --->  겹침이음 변경
            if (beamRebarLength_Start > fd)
            {
                double _beamWidth_End = memberWidthList[contRebarInfo.IndexEnd * 2];
                double _rightLength_End_ = memberWidthList[contRebarInfo.IndexEnd * 2 + 2];
                double _beamLength_End2 = memberWidthList[contRebarInfo.IndexEnd * 2 + 1];
                if (isTop)
                {
                    ContRebarInfo newContRebarInfo = contRebarInfo.Clone();
                    newContRebarInfo.IndexEnd = contRebarInfo.IndexEnd;
                    newContRebarInfo.PosEnd = 1;
                    newContRebarInfo.ConnectTypeEnd = RebarConnectType.SpliceCenter;
                    returnList.Add(newContRebarInfo);
                    contRebarInfo.IndexStart = contRebarInfo.IndexEnd;
                    contRebarInfo.PosStart = 1;
                    contRebarInfo.ConnectTypeStart = RebarConnectType.SpliceCenter;
                }
            }
            returnList.Add(contRebarInfo);
            return returnList;
        }

        /// <summary>
        /// Length of a hooked end. The straight run is the column width less the column cover.
        /// Whatever devLength still needs is bent down through the beam depth less two beam covers.
        /// Any rest beyond that is added but is never less than hookLength.
        /// </summary>
        private static double GetHookSumLength(double beamHeight, double columnWidth, double devLength, double hookLength)
        {
            #region get hook length

            // Covers come from the shared ParaManager settings, not from parameters, so every end
            // in a run uses the same values.
            int coverBeam = ParaManager.Instance.BeamCode.Cover_Inner;
            int coverColumn = ParaManager.Instance.ColumnCode.Cover_Inner;

            double frontLength = columnWidth - coverColumn;
            // backLength is what devLength still needs after the straight run; it is negative when
            // the straight run alone is longer.
            double backLength = devLength - (columnWidth - coverColumn);

            // Example with column 600, column cover 40 (front 560), beam 700 and beam cover 40
            // (room 620), and hook 300. devLength 700 leaves 140, below the hook, so the result is
            // 860. devLength 1000 leaves 440, within the room, giving 1000. devLength 1500 leaves
            // 940, so 620 is added, 320 remains and max(320, 300) is added, giving 1500.
            if (backLength < hookLength)
                frontLength += hookLength;
            else if (backLength > beamHeight - 2 * coverBeam)
            {
                frontLength += beamHeight - 2 * coverBeam;     //되꺽도 에리어 길이
                backLength -= beamHeight - 2 * coverBeam;      //잔존 길이 

                //되꺽고 남음< 확인
                frontLength += Math.Max(backLength, hookLength);
            }
            else
                frontLength += backLength;

            #endregion
            // In each branch the result is at least devLength; it is larger only when the hook
            // must be longer than what is still needed.
            return frontLength;
        }
        #endregion
        #endregion
    }
}
