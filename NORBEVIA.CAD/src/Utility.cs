using System;
using System.Globalization;
using System.Windows.Forms;
using MiviTro.Actions;
using MiviTro.Geometry;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdCollections;

namespace NORBEVIA.CAD.Utilities
{
    public enum ResultStatus
    {
        Success,
        Cancel,
    }

    /// <summary>What a user input gave: a point, a keyword, a selection; or Cancel.</summary>
    public class ResultStruct
    {
        public ResultStatus Status;
        public object ResultValue;

        public ResultStruct(ResultStatus status, object value)
        {
            Status = status;
            ResultValue = value;
        }
    }

    /// <summary>
    /// User input for the .NET engine commands. Each call prompts, adds an input action to the
    /// document and waits (pumping the UI) until the action ends: a picked point or selection
    /// becomes the value, typed text is a keyword of the call or a coordinate ("x,y",
    /// "@dx,dy" from the reference point, "@d&lt;angle"); anything else shows the error text and
    /// asks again. Escape (a cancelled action) gives Cancel.
    /// </summary>
    public class Utility
    {
        /// <summary>The input action a call waits on; typed text is handed to it through Feed.</summary>
        public class InputAction : ActionGetPoint
        {
            public readonly BaseAction.valueType Kind;
            public InputAction(BaseAction.valueType kind) { Kind = kind; }
        }

        private readonly vdDocument _document;

        public Utility(vdDocument doc)
        {
            _document = doc;
        }

        public ResultStruct GetUserPointEx(string prompt, string[] keywords, string options, string errorMessage, BaseAction.valueType kind)
        {
            return Ask(prompt, keywords, errorMessage, null, kind);
        }

        public ResultStruct GetUserRefPointEx(string prompt, string[] keywords, string options, string errorMessage, gPoint refPoint)
        {
            return Ask(prompt, keywords, errorMessage, refPoint, BaseAction.valueType.vdPoint);
        }

        public ResultStruct GetUserMultySelectionEx(string prompt, string[] keywords, string options, string errorMessage, bool multiple)
        {
            return Ask(prompt, keywords, errorMessage, null, BaseAction.valueType.vdSelection);
        }

        private ResultStruct Ask(string prompt, string[] keywords, string errorMessage, gPoint refPoint, BaseAction.valueType kind)
        {
            string text = prompt;
            while (true)
            {
                _document.CommandAction.Prompt(text);
                InputAction action = new InputAction(kind);
                if (refPoint != null) action.MouseLocation = refPoint;
                if (!Wait(action)) return new ResultStruct(ResultStatus.Cancel, null);

                object value = action.Value;
                string typed = value as string;
                if (typed == null)
                {
                    if (value != null) return new ResultStruct(ResultStatus.Success, value);
                    return new ResultStruct(ResultStatus.Cancel, null);
                }

                typed = typed.Trim();
                if (keywords != null)
                {
                    foreach (string keyword in keywords)
                    {
                        if (string.Equals(keyword, typed, StringComparison.OrdinalIgnoreCase)) return new ResultStruct(ResultStatus.Success, keyword);
                    }
                }
                gPoint point = kind == BaseAction.valueType.vdSelection ? null : ParsePoint(typed, refPoint);
                if (point != null) return new ResultStruct(ResultStatus.Success, point);
                text = errorMessage;
            }
        }

        /// <summary>Adds the action and pumps the UI until it ends; false when it was cancelled.</summary>
        private bool Wait(InputAction action)
        {
            bool done = false;
            vdDocument.ActionFinishEventHandler finished = (sender, a) => { if (a == action) done = true; };
            _document.ActionFinish += finished;
            try
            {
                _document.ActionAdd(action);
                while (!done)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(5);
                }
            }
            finally
            {
                _document.ActionFinish -= finished;
            }
            return !action.Cancelled;
        }

        /// <summary>Gives typed text to the input a Utility call waits on; false when none waits.</summary>
        public static bool Feed(vdDocument document, string text)
        {
            InputAction action = document.ActiveLayOut.OverAllActiveAction as InputAction;
            if (action == null) return false;
            action.Value = text;
            action.End();
            return true;
        }

        /// <summary>
        /// A typed coordinate: "x,y" absolute, "@dx,dy" relative to the reference point and
        /// "@dist&lt;angle" (degrees) polar from it; null for anything else.
        /// </summary>
        public static gPoint ParsePoint(string text, gPoint refPoint)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            bool relative = text.StartsWith("@");
            string body = relative ? text.Substring(1) : text;
            gPoint origin = relative ? (refPoint ?? new gPoint()) : new gPoint();
            double a, b;
            string[] polar = body.Split('<');
            if (relative && polar.Length == 2
                && double.TryParse(polar[0].Trim(), NumberStyles.Float, inv, out a)
                && double.TryParse(polar[1].Trim(), NumberStyles.Float, inv, out b))
            {
                double rad = b * Math.PI / 180.0;
                return new gPoint(origin.x + a * Math.Cos(rad), origin.y + a * Math.Sin(rad), origin.z);
            }
            string[] xy = body.Split(',');
            if (xy.Length == 2
                && double.TryParse(xy[0].Trim(), NumberStyles.Float, inv, out a)
                && double.TryParse(xy[1].Trim(), NumberStyles.Float, inv, out b))
            {
                return new gPoint(origin.x + a, origin.y + b, origin.z);
            }
            return null;
        }

        /// <summary>The snap bit of an object snap keyword (0 for NON), -1 for other text.</summary>
        public static int OsnapOf(string text)
        {
            switch ((text ?? string.Empty).Trim().ToUpperInvariant())
            {
                case "NON": return 0;
                case "END": return 1;
                case "MID": return 2;
                case "CEN": return 4;
                case "INS": return 8;
                case "PER": return 16;
                case "NEA": return 32;
                case "INT": return 64;
                case "NOD": return 128;
                case "QUA": return 256;
                case "TAN": return 512;
                default: return -1;
            }
        }
    }
}
