using System;
using MiviTro.Actions;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Professional.vdCollections;
using NORBEVIA.CAD.Utilities;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Base of the commands written for the .NET drawing engine (the SlabZone command, the option
    /// keywords of the view): the document, the start of the command, its undo group and the way
    /// it ends (Success/Error close the undo group and return the command's result).
    /// </summary>
    public class BaseCADCommand
    {
        private readonly vdDocument _document;
        private bool _undoOpen;

        public BaseCADCommand(vdDocument doc)
        {
            _document = doc;
        }

        public vdDocument Document
        {
            get { return _document; }
        }

        /// <summary>True when the command may not start: the document refuses actions (FreezeActions).</summary>
        protected bool RaiseActionStart(string commandName)
        {
            if (_document.FreezeActions) return true;
            _document.CommandAction.Prompt(commandName);
            return false;
        }

        /// <summary>"begin" opens one undo group for the whole command, "end" closes it.</summary>
        protected void Undo(string mode)
        {
            if (string.Equals(mode, "begin", StringComparison.OrdinalIgnoreCase))
            {
                if (_undoOpen) return;
                _document.UndoHistory.StoreUndoGroup(true);
                _undoOpen = true;
            }
            else if (string.Equals(mode, "end", StringComparison.OrdinalIgnoreCase) && _undoOpen)
            {
                _document.UndoHistory.StoreUndoGroup(false);
                _undoOpen = false;
            }
        }

        /// <summary>Clears the highlight of the figures of the named selection (of every selection when the name is empty).</summary>
        protected void HighLightOffSelectedEntity(string selectionName)
        {
            foreach (vdSelection selection in _document.Selections)
            {
                if (selectionName.Length > 0 && !string.Equals(selection.Name, selectionName, StringComparison.OrdinalIgnoreCase)) continue;
                foreach (vdFigure fig in selection)
                {
                    fig.HighLight = false;
                    fig.Invalidate();
                }
            }
        }

        protected bool Success()
        {
            Undo("end");
            return true;
        }

        protected bool Error()
        {
            Undo("end");
            return false;
        }

        /// <summary>
        /// A keyword typed while a command runs: an object snap keyword (END, MID, CEN, INS, PER,
        /// NEA, INT, NOD, QUA, TAN, NON) sets the snap mode of the document; other text goes to the
        /// running input of a BaseCADCommand, or to the document.
        /// </summary>
        public void SendCommandActionString(string text)
        {
            int snap = Utility.OsnapOf(text);
            if (snap >= 0)
            {
                _document.OsnapMode = snap;
                return;
            }
            if (!Utility.Feed(_document, text))
            {
                _document.SendCommandActionString(text);
            }
        }

        /// <summary>Cancels the innermost running action (the current input of a command).</summary>
        public void Cancel1()
        {
            if (_document.ActiveLayOut.Actions.Count > 0)
            {
                _document.ActionRemoveLast(true);
            }
        }
    }
}
