/*
 * Writes a given string as one line to the Trace listeners.
 */
using System.Diagnostics;

namespace DBMS.Utility {
    public class CMiTrace {

        public CMiTrace() {

        }

        ~CMiTrace() {

        }

        public void print(string lpszFmt){
            Trace.WriteLine(lpszFmt);
        }
    }
}
