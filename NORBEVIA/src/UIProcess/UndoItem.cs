/*
 * Holds a named selection with a transformation matrix and a loop count. Undo and Redo both invert
 * the matrix and transform the selection by it. Either one returns false without changing anything
 * when the selection or the matrix is null.
 */
using System;
using System.Windows.Forms;

using NORBEVIA.UIProcess.Base;

using MiviTro.Actions;
using MiviTro.Geometry;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdObjects;
using MiviTro.Render;

namespace NORBEVIA.UIProcess
{
    public class UndoItem
    {
        public String UndoName;
        public int LoopNum;

        public VDrawI5.vdSelection UndoSel;
        public VDrawI5.vdmatrix UndoMat;
      

        public bool Undo() 
        {
            bool isSuccess = false;
            if (UndoSel != null && UndoMat != null)
            {
                UndoMat.Inverse();
                UndoSel.Transformby(UndoMat);
                isSuccess = true;                
            }                       
            return isSuccess;
        }

        public bool Redo()
        {
            bool isSuccess = false;
            if (UndoSel != null && UndoMat != null)
            {
                // Redo repeats Undo's steps, applying the inverse of the matrix as it stands when
                // the call is made.
                UndoMat.Inverse();
                UndoSel.Transformby(UndoMat);
                isSuccess = true;
            }
            return isSuccess;
        }

    }
}
