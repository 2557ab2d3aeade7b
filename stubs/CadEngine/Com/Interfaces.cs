// Stands in for the CAD engine's ActiveX object model: the interop types the program uses that the
// 005 interop does not declare (the control's command action and utility objects, an update flag).
using System;
using System.Runtime.InteropServices;

namespace VDrawI5
{
    public enum VdUpdateFlag { vdRedraw = 1 }
    public enum VdConstMode { VdNormalMode = 1 }
    public enum VdConstDirection { vdToBack = 1 }
    public enum VdConstPolyhatchPath { vdPHPsubpath = 0 }
    public enum VdConstDimTextHorJust { VdDIMTEXT_CENTER = 0 }

    /// <summary>The control's command action: undo, views, and the editing commands.</summary>
    public interface vdCommand
    {
        /// <summary>Number of user inputs the control is waiting for.</summary>
        int OpenLoops { get; }
        void Cancel();
        bool Undo(string mode);
        bool View3D(string mode);
        bool Zoom(string mode, object value1, object value2);
        bool Pan();
        void RegenAll();
        bool CmdSelect(object selectionOrMode);
        bool CmdCopy(vdSelection selection, object fromPoint, object toPoint);
        bool CmdMove(vdSelection selection, object fromPoint, object toPoint);
        bool CmdRotate(vdSelection selection, object basePoint, object angle);
        bool CmdScale(vdSelection selection, object basePoint, object factor);
        bool CmdMirror(vdSelection selection, object point1, object point2, object deleteSource);
        bool CmdStretch(vdSelection selection, object corner1, object corner2, object fromPoint, object toPoint);
        bool CmdTrim(vdSelection edges, object figures);
        bool CmdExtend(vdSelection edges, object figures);
        bool CmdBreak(vdFigure figure, object point1, object point2);
        bool CmdOffset(vdFigure figure, double distance, object sidePoint);
        bool CmdArrayRectangular(vdSelection selection, int rows, int columns, double rowDistance, double columnDistance);
        bool CmdArrayPolar(vdSelection selection, object center, int count, double angle, string rotateItems);
        bool CmdCircle(string mode, object value);
        bool CmdDim(VdConstDimType type, object point1, object point2, object linePosition);
        bool CmdClipCopy(vdSelection selection);
        bool CmdClipCut(vdSelection selection);
        bool CmdClipPaste(object insertionPoint);
        bool CmdInsert(string blockName, object insertionPoint, object xScale, object yScale, object rotation);
        bool CmdMakeBlock(string blockName, object origin, object selection);
        bool CmdWBlock(string fileName, object blockNameOrSelection);
    }

    /// <summary>The control's utility object: user input and geometry helpers.</summary>
    public interface vdUtility
    {
        object GetPoint();
        object GetCorner(object firstCorner);
        object GetLine(object firstPoint);
        object GetDist(object basePoint);
        vdFigure GetEntity(ref object pickPoint);
        bool GetString(ref string value);
        bool GetReal(ref double value);
        bool GetInt(ref int value);
        double geomDistance(object point1, object point2);
        double geomAngle(object point1, object point2);
        object geomPolar(object point, double angle, double distance);
        object geomDivide(vdFigure figure, int segments);
        double geomAreaFromPoints(object points);
        double geomDegreesToRad(double degrees);
        double geomRadToDegrees(double radians);
        bool getOsnapPoint(object pickPoint, object refPoint, short osnapMode, ref object snapPoint);
        string ConvertString(string text);
        bool Fillet2ObjectsRadius(double radius, vdFigure figure1, object pick1, vdFigure figure2, object pick2, ref vdArc arc);
        vdColor GetColorDlgEx(int enableByLayer, int enableByBlock, vdColor color, string caption);
        int GetLineTypeDlg(int index, bool enableByLayer);
        VdConstLineWeight GetLineWeightDlg(VdConstLineWeight lineWeight);
        string GetHatchPatternDlg(string pattern);
        string GetOpenFileName(int flags, string filter, int parentHandle);
        void GetFonts(ref object fontNames, ref object fontFiles, ref object fontTypes);
    }
}
