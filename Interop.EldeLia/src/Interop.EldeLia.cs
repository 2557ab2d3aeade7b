/*
 * Forwards each call of the __MiviTroProperties interface to a matching delegate field, so managed
 * code can receive these notifications by plugging handlers into the fields. Each interface method
 * checks its own field and, when it is set, invokes it with the same arguments, passing ref
 * parameters straight through so a handler's writes reach the caller. When a field is null the
 * call does nothing and every ref argument keeps its incoming value. The fields are public and are
 * read on every call, so replacing or clearing a handler takes effect on the next call.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EldeLia
{
    /// <summary>
    /// Implementation of the Sink Helper for __MiviTroProperties
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __MiviTroProperties_SinkHelper : __MiviTroProperties
    {
        /// <summary>
        /// Each delegate field backs exactly one interface method below; a null field means that
        /// method ignores the call, and a combined (multicast) delegate runs every handler in order
        /// on the same ref variables.
        /// </summary>
        public __MiviTroProperties_FormatPropertyEventHandler m_FormatPropertyDelegate;

        public __MiviTroProperties_RequestEditEventHandler m_RequestEditDelegate;

        public __MiviTroProperties_AfterPropertyChangeEventHandler m_AfterPropertyChangeDelegate;

        public __MiviTroProperties_BeforePropertyChangeEventHandler m_BeforePropertyChangeDelegate;

        public __MiviTroProperties_FilterPropertyEventHandler m_FilterPropertyDelegate;

        public __MiviTroProperties_LayerSelectedEventHandler m_LayerSelectedDelegate;

        public __MiviTroProperties_LayerChangedEventHandler m_LayerChangedDelegate;

        public __MiviTroProperties_DblClickEventHandler m_DblClickDelegate;

        public __MiviTroProperties_MouseUpEventHandler m_MouseUpDelegate;

        public __MiviTroProperties_MouseMoveEventHandler m_MouseMoveDelegate;

        public __MiviTroProperties_MouseDownEventHandler m_MouseDownDelegate;

        public __MiviTroProperties_KeyUpEventHandler m_KeyUpDelegate;

        public __MiviTroProperties_KeyPressEventHandler m_KeyPressDelegate;

        public __MiviTroProperties_KeyDownEventHandler m_KeyDownDelegate;

        public __MiviTroProperties_SelectionChangeEventHandler m_SelectionChangeDelegate;
        /// <summary>
        /// Set to zero by the constructor; nothing else in this class reads or changes it.
        /// </summary>
        public int m_dwCookie;

        public void FormatProperty(string propertyName, ref object value)
        {
            // Guards against invoking an unset handler, which would throw a NullReferenceException
            // instead of silently ignoring the notification.
            if (m_FormatPropertyDelegate != null)
            {
                this.m_FormatPropertyDelegate(propertyName, ref value);
                return;
            }
        }

        /// <summary>
        /// editDone and value come back through ref, so a handler can mark the edit as handled and
        /// supply the new value in one call; with no handler both return exactly as passed in.
        /// </summary>
        public void RequestEdit(ref string property, ref object value, ref bool editDone, int propertyIndex)
        {
            if (m_RequestEditDelegate != null)
            {
                this.m_RequestEditDelegate(ref property, ref value, ref editDone, propertyIndex);
                return;
            }
        }

        public void AfterPropertyChange(string propertyName, ref object value)
        {
            if (m_AfterPropertyChangeDelegate != null)
            {
                this.m_AfterPropertyChangeDelegate(propertyName, ref value);
                return;
            }
        }

        public void BeforePropertyChange(string propertyName, ref object value)
        {
            if (m_BeforePropertyChangeDelegate != null)
            {
                this.m_BeforePropertyChangeDelegate(propertyName, ref value);
                return;
            }
        }

        /// <summary>
        /// With two combined handlers, if the first sets allow to false the second sees false and
        /// may set it back to true; the caller gets whatever the last handler wrote, or its
        /// original value when none is set.
        /// </summary>
        public void FilterProperty(string propertyName, ref bool allow)
        {
            if (m_FilterPropertyDelegate != null)
            {
                this.m_FilterPropertyDelegate(propertyName, ref allow);
                return;
            }
        }

        public void LayerSelected(string layerName)
        {
            if (m_LayerSelectedDelegate != null)
            {
                this.m_LayerSelectedDelegate(layerName);
                return;
            }
        }

        public void LayerChanged(string oldLayerName, string newLayerName)
        {
            if (m_LayerChangedDelegate != null)
            {
                this.m_LayerChangedDelegate(oldLayerName, newLayerName);
                return;
            }
        }

        public void DblClick(string propertyName)
        {
            if (m_DblClickDelegate != null)
            {
                this.m_DblClickDelegate(propertyName);
                return;
            }
        }

        /// <summary>
        /// Button, shift and coordinates are ref, so a handler may rewrite them before they return
        /// to the caller.
        /// </summary>
        public void MouseUp(ref short button, ref short shift, ref float x, ref float y)
        {
            if (m_MouseUpDelegate != null)
            {
                this.m_MouseUpDelegate(ref button, ref shift, ref x, ref y);
                return;
            }
        }

        public void MouseMove(ref short button, ref short shift, ref float x, ref float y)
        {
            if (m_MouseMoveDelegate != null)
            {
                this.m_MouseMoveDelegate(ref button, ref shift, ref x, ref y);
                return;
            }
        }

        /// <summary>
        /// Unlike MouseUp and MouseMove, this adds a ref cancel flag the handler can set; it stays
        /// unchanged when no handler is assigned.
        /// </summary>
        public void MouseDown(ref short button, ref short shift, ref float x, ref float y, ref bool cancel)
        {
            if (m_MouseDownDelegate != null)
            {
                this.m_MouseDownDelegate(ref button, ref shift, ref x, ref y, ref cancel);
                return;
            }
        }

        public void KeyUp(ref short keyCode, ref short shift)
        {
            if (m_KeyUpDelegate != null)
            {
                this.m_KeyUpDelegate(ref keyCode, ref shift);
                return;
            }
        }

        /// <summary>
        /// keyAscii is ref, so a handler can replace the key value, for example setting it to 0,
        /// and the caller sees that change.
        /// </summary>
        public void KeyPress(ref short keyAscii)
        {
            if (m_KeyPressDelegate != null)
            {
                this.m_KeyPressDelegate(ref keyAscii);
                return;
            }
        }

        /// <summary>
        /// Carries a ref cancel flag like MouseDown, which KeyUp and KeyPress do not have.
        /// </summary>
        public void KeyDown(ref short keyCode, ref short shift, ref bool cancel)
        {
            if (m_KeyDownDelegate != null)
            {
                this.m_KeyDownDelegate(ref keyCode, ref shift, ref cancel);
                return;
            }
        }

        /// <summary>
        /// Both arguments are passed by value, so nothing the handler does flows back to the
        /// caller.
        /// </summary>
        public void SelectionChange(int action, int count)
        {
            if (m_SelectionChangeDelegate != null)
            {
                this.m_SelectionChangeDelegate(action, count);
                return;
            }
        }

        #region Constructor and Destructor

        /// <summary>
        /// Internal, so only code in this assembly can create a sink; the explicit assignments
        /// match the field defaults and leave every method inert until a handler is assigned.
        /// </summary>
        internal __MiviTroProperties_SinkHelper()
        {
            m_dwCookie = 0;
            m_FormatPropertyDelegate = null;
            m_RequestEditDelegate = null;
            m_AfterPropertyChangeDelegate = null;
            m_BeforePropertyChangeDelegate = null;
            m_FilterPropertyDelegate = null;
            m_LayerSelectedDelegate = null;
            m_LayerChangedDelegate = null;
            m_DblClickDelegate = null;
            m_MouseUpDelegate = null;
            m_MouseMoveDelegate = null;
            m_MouseDownDelegate = null;
            m_KeyUpDelegate = null;
            m_KeyPressDelegate = null;
            m_KeyDownDelegate = null;
            m_SelectionChangeDelegate = null;
        }
        #endregion
    }    
}
