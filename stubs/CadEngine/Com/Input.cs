// Stands in for the CAD engine's ActiveX control: user input for the control's modal requests
// (get point, get string, pick an entity). While a request waits, clicks on the control and
// command strings posted to it answer it; Escape or Cancel ends it. With no visible control nobody
// can answer, so a request returns at once without a value. A request raises JobPrompt with its
// prompt; one without a prompt (the program's own requests, which show their prompt themselves)
// raises none.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using MiviTro.Geometry;

namespace AxVDrawLib5.Com
{
    internal class Input
    {
        readonly AxVDraw c;
        readonly Queue<object> items = new Queue<object>();
        bool cancelled;

        public Input(AxVDraw control) { c = control; }

        /// <summary>Number of requests waiting for the user (nested requests count each).</summary>
        public int OpenLoops { get; private set; }
        /// <summary>The base point of the waiting request, for rubber-band feedback.</summary>
        public gPoint BasePoint { get; private set; }

        /// <summary>A posted string or a picked point answers the waiting request; without one it is dropped.</summary>
        public void Give(object item) { if (OpenLoops > 0) items.Enqueue(item); }
        public void Cancel() { items.Clear(); if (OpenLoops > 0) cancelled = true; }

        object Next(string prompt, gPoint basePoint)
        {
            if (!c.IsHandleCreated || !c.Visible) return null;
            if (prompt != null) c.RaiseJobPrompt(prompt);
            gPoint oldBase = BasePoint;
            BasePoint = basePoint;
            OpenLoops++; cancelled = false;
            try
            {
                while (items.Count == 0 && !cancelled && !c.IsDisposed)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            finally { OpenLoops--; BasePoint = oldBase; }
            if (cancelled || items.Count == 0) { cancelled = false; return null; }
            return items.Dequeue();
        }

        /// <summary>A picked point, or a typed "x,y[,z]" (with "@" relative to the base point); null otherwise.</summary>
        public gPoint WaitPoint(gPoint basePoint, string prompt = "Specify point:")
        {
            object o = Next(prompt, basePoint);
            gPoint p = o as gPoint;
            if (o is string s)
            {
                bool rel = s.StartsWith("@");
                p = Cv.TryParse(rel ? s.Substring(1) : s);
                if (p != null && rel && basePoint != null) p = new gPoint(basePoint.x + p.x, basePoint.y + p.y, basePoint.z + p.z);
            }
            if (p != null) c.Document.LastPoint = Cv.A(p);
            return p;
        }

        /// <summary>A typed string; a picked point comes as "x,y". Null when cancelled.</summary>
        public string WaitString(string prompt = "Enter value:")
        {
            object o = Next(prompt, null);
            if (o is gPoint p) return Globals.Num(p.x) + "," + Globals.Num(p.y);
            return o as string;
        }
    }
}
