/*
 * Lets a CExtObj container hold parts of three kinds (interface, implementation and state), each
 * in its own name-keyed map, while every part keeps a back-reference to its container. An Add
 * method rejects a name already present in that kind's map by returning false, leaving both the
 * stored part and the new part's back-reference unchanged. On success it stores the part and
 * points its back-reference at this container. Get methods return null for names that are not
 * registered. Because the three maps are separate, one name can be used once per kind.
 */
using System;

namespace DBMS.Utility
{
    ///////////////////////////////////////////////////////////////////////
    ///
    ///                      扩展对象相关类
    ///
    ///////////////////////////////////////////////////////////////////////
    /// <summary>
    /// 扩展对象接口
    /// </summary>
    public class CExtObjIntf
    {
        /// <summary>
        /// Null until the part is added to a container; CExtObj assigns it from within the same
        /// assembly.
        /// </summary>
        protected internal CExtObj m_pExtObj;   //所属于的扩展对象

        public CExtObjIntf()
        {
            m_pExtObj = null;
        }
        ~CExtObjIntf()
        {
        }

        public CExtObj GetExtObj()
        {
            return m_pExtObj;
        }
    }

    /// <summary>
    /// 扩展对象实现
    /// </summary>
    public class CExtObjImpl
    {
        /// <summary>
        /// Null until AddImpl stores this part in a container.
        /// </summary>
        protected internal CExtObj m_pExtObj;   //所属于的扩展对象

        public CExtObjImpl()
        {
            m_pExtObj = null;
        }
        ~CExtObjImpl()
        {
        }

        public CExtObj GetExtObj()
        {
            return m_pExtObj;
        }
    }

    /// <summary>
    /// 扩展对象状态
    /// </summary>
    public class CExtObjState
    {
        /// <summary>
        /// Null until AddState stores this part in a container.
        /// </summary>
        protected internal CExtObj m_pExtObj;   //所属于的扩展对象

        public CExtObjState()
        {
            m_pExtObj = null;
        }
        ~CExtObjState()
        {
        }

        public CExtObj GetExtObj()
        {
            return m_pExtObj;
        }
    }

    /// <summary>
    /// 扩展对象定义
    /// </summary>
    public class CExtObj
    {
        /// <summary>
        /// Names are unique within this map only, since the implementation and state maps are
        /// checked separately.
        /// </summary>
        private MapNameToObjIntf m_mapName2Intf;     //扩展对象接口
        private MapNameToObjImpl m_mapName2Impl;     //扩展对象实现
        private MapNameToObjState m_mapName2State;   //扩展对象状态

        public CExtObj()
        {
            m_mapName2Intf = new MapNameToObjIntf();
            m_mapName2Impl = new MapNameToObjImpl();
            m_mapName2State = new MapNameToObjState();
        }
        ~CExtObj()
        {
        }

        /// <summary>
        /// 添加一个扩展对象接口
        /// </summary>
        public bool AddIntf(String lpszIntfName, CExtObjIntf pIntf)
        {
            // A duplicate name is refused before anything is stored, so the first part registered
            // under a name keeps it.
            if (m_mapName2Intf.Contains(lpszIntfName))
            {
                return false;
            }
            else
            {
                m_mapName2Intf.Add(lpszIntfName, pIntf);
                // Set after insertion; if one part is added to a second container, its
                // back-reference points to the container that added it last.
                pIntf.m_pExtObj = this;
                return true;
            }
        }

        /// <summary>
        /// 添加一个扩展对象实现
        /// </summary>
        public bool AddImpl(String lpszImplName, CExtObjImpl pImpl)
        {
            if (m_mapName2Impl.Contains(lpszImplName))
            {
                return false;
            }
            else
            {
                m_mapName2Impl.Add(lpszImplName, pImpl);
                // Same ordering as AddIntf: the reference is stored first, then the back-reference
                // is set.
                pImpl.m_pExtObj = this;
                return true;
            }
        }

        /// <summary>
        /// 添加一个扩展对象状态
        /// </summary>
        public bool AddState(String lpszStateName, CExtObjState pState)
        {
            if (m_mapName2State.Contains( lpszStateName))
            {
                return false;
            }
            else
            {
                m_mapName2State.Add(lpszStateName, pState);
                pState.m_pExtObj = this;
                return true;
            }
        }

        /// <summary>
        /// 得到一个扩展对象接口
        /// </summary>
        public CExtObjIntf GetIntf(String lpszIntfName)
        {
            // Contains is checked before the indexer so that a missing name returns null.
            if (m_mapName2Intf.Contains(lpszIntfName))
            {
                return m_mapName2Intf[lpszIntfName];
            }
            else
            {
                return null;
            }
        }

        public CExtObjImpl GetImpl(String lpszImplName)
        {
            if (m_mapName2Impl.Contains(lpszImplName))
            {
                return m_mapName2Impl[lpszImplName];
            }
            else
            {
                return null;
            }
        }

        public CExtObjState GetState(String lpszStateName)
        {
            if (m_mapName2State.Contains(lpszStateName))
            {
                return m_mapName2State[lpszStateName];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Makes the same back-reference assignment that AddIntf performs after a successful
        /// insert.
        /// </summary>
        private void SetIntfExtObj(CExtObjIntf pIntf)
        {
            pIntf.m_pExtObj = this;
        }

        private void SetImplExtObj(CExtObjImpl pImpl)
        {
            pImpl.m_pExtObj = this;
        }

        private void SetStateExtObj(CExtObjState pState)
        {
            pState.m_pExtObj = this;
        }
    }
}
