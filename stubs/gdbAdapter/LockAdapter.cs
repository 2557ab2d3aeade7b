// Stands in for the gdbAdapter licence-lock library (hardware/web licence lock). This stand-in
// finds no lock: CheckLock always refuses, the lock grants no module option and holds no seats.
// Only the choice/option settings the caller stores are kept, in memory.
using System;
using System.Collections;
using System.Diagnostics;

namespace gdbAdapter
{
    /// <summary>Licence information read from the lock.</summary>
    public struct T_LOCK_INFO
    {
        /// <summary>Module option bits granted by the lock: 1 pre, 2 CAD, 4 RC only, 8 steel only.</summary>
        public int nOption;
    }

    /// <summary>Access to the licence lock.</summary>
    public class LockAdapter
    {
        /// <summary>Slots 0-63 hold the used seats per option, slots 64-127 the maximums.</summary>
        public const int LOCK_COUNT_SIZE = 128;

        private int _choiceIndex;
        private int _option1;
        private int _optionInit;

        /// <summary>The owner window would receive the lock's messages; no lock sends any.</summary>
        public LockAdapter(IntPtr ownerHandle)
        {
        }

        /// <summary>Looks for a valid licence lock; none is present, so this refuses.</summary>
        public bool CheckLock()
        {
            return false;
        }

        public T_LOCK_INFO GetLockInfo()
        {
            T_LOCK_INFO info = new T_LOCK_INFO();
            info.nOption = 0;
            return info;
        }

        /// <summary>1 for a web licence, 0 for a local lock.</summary>
        public int IsWebLockType()
        {
            return 0;
        }

        /// <summary>The user registered with the lock; empty without a lock.</summary>
        public void GetAuthUserPW(ref string userId, ref string userPw)
        {
            userId = string.Empty;
            userPw = string.Empty;
        }

        /// <summary>1 when the lock asks for its protection dialog at start-up.</summary>
        public int GetStartup()
        {
            return 0;
        }

        /// <summary>Gives the licence back; none is held here.</summary>
        public void Release()
        {
        }

        public void ReleaseLicenseForceWithException()
        {
        }

        public int GetChoiceIndex()
        {
            return _choiceIndex;
        }

        public void SetChoiceIndex(int index)
        {
            _choiceIndex = index;
        }

        public int GetOption1()
        {
            return _option1;
        }

        public void SetOption1(int option)
        {
            _option1 = option;
        }

        public int GetOptionInit()
        {
            return _optionInit;
        }

        public void SetOptionInit(int init)
        {
            _optionInit = init;
        }

        /// <summary>Number of other running instances of this program.</summary>
        public int ExistRunningProcess()
        {
            Process current = Process.GetCurrentProcess();
            return Process.GetProcessesByName(current.ProcessName).Length - 1;
        }

        /// <summary>Projects (licence choices) of the lock: none without a lock.</summary>
        public void GetChoiceList(ArrayList choiceNames, ArrayList choiceIndice)
        {
        }

        /// <summary>Registers this seat with the lock; without a lock nothing is registered.</summary>
        public void RegisterLockInfo()
        {
        }

        /// <summary>Used and maximum seats per option: all zero without a lock.</summary>
        public int[] GetCurLockOptCount()
        {
            return new int[LOCK_COUNT_SIZE];
        }
    }
}
