/*
 * Forwards each callback of the __MiviTroProperties interface to the AxMiviTroProperties object
 * given to the constructor. Each method packs its arguments into a matching event object and
 * passes it to one of the parent's Raise methods, with the parent as sender. For each ref
 * parameter, it then copies the matching field back out of that event object. Handlers on the
 * parent can thus change a value, a cancel flag or a bDoDefault flag and have the change reach the
 * caller. Methods with no ref parameters only raise the event. The parent is the only state, and
 * every call uses it.
 */
namespace AxEldeLia
{
    using EldeLia;

    public class AxMiviTroPropertiesEventMulticaster : __MiviTroProperties
    {
        /// <summary>
        /// Set once by the constructor and never reassigned. Every forwarding method dereferences
        /// it, so a null parent makes each call throw a NullReferenceException.
        /// </summary>
        private AxMiviTroProperties parent;

        public AxMiviTroPropertiesEventMulticaster(AxMiviTroProperties parent)
        {
            this.parent = parent;
        }

        public virtual void FormatProperty(string propertyName, ref object value)
        {
            __MiviTroProperties_FormatPropertyEvent formatPropertyEvent = new __MiviTroProperties_FormatPropertyEvent(propertyName, value);
            // The parent is both the target and the sender, so handlers see the parent rather than
            // this object as the source of the event.
            this.parent.RaiseOnFormatProperty(this.parent, formatPropertyEvent);
            // The write-back must come after the raise. Whatever the event's value field holds
            // once the handlers have run is what the caller receives in place of its original
            // value.
            value = formatPropertyEvent.value;
        }

        public virtual void RequestEdit(ref string propertyName, ref object value, ref bool cancel, int row)
        {
            __MiviTroProperties_RequestEditEvent requestEditEvent = new __MiviTroProperties_RequestEditEvent(propertyName, value, cancel, row);
            this.parent.RaiseOnRequestEdit(this.parent, requestEditEvent);
            propertyName = requestEditEvent.propertyName;
            value = requestEditEvent.value;
            // Row is passed by value and not read back, so a handler can change only propertyName,
            // value and cancel.
            cancel = requestEditEvent.cancel;
        }

        public virtual void AfterPropertyChange(string propertyName, ref object value)
        {
            __MiviTroProperties_AfterPropertyChangeEvent afterPropertyChangeEvent = new __MiviTroProperties_AfterPropertyChangeEvent(propertyName, value);
            this.parent.RaiseOnAfterPropertyChange(this.parent, afterPropertyChangeEvent);
            // As with BeforePropertyChange, a handler may still replace the value even after the
            // change, because the field is copied back to the caller.
            value = afterPropertyChangeEvent.value;
        }

        public virtual void BeforePropertyChange(string propertyName, ref object value)
        {
            __MiviTroProperties_BeforePropertyChangeEvent beforePropertyChangeEvent = new __MiviTroProperties_BeforePropertyChangeEvent(propertyName, value);
            this.parent.RaiseOnBeforePropertyChange(this.parent, beforePropertyChangeEvent);
            value = beforePropertyChangeEvent.value;
        }

        public virtual void FilterProperty(string propertyName, ref bool showProperty)
        {
            __MiviTroProperties_FilterPropertyEvent filterPropertyEvent = new __MiviTroProperties_FilterPropertyEvent(propertyName, showProperty);
            this.parent.RaiseOnFilterProperty(this.parent, filterPropertyEvent);
            // showProperty is both input and result. A handler decides whether the property is
            // shown by setting the event's showProperty field.
            showProperty = filterPropertyEvent.showProperty;
        }

        public virtual void LayerSelected(string layerName)
        {
            __MiviTroProperties_LayerSelectedEvent layerSelectedEvent = new __MiviTroProperties_LayerSelectedEvent(layerName);
            // Layer events carry only strings passed by value, so nothing is copied back after
            // raising.
            this.parent.RaiseOnLayerSelected(this.parent, layerSelectedEvent);
        }

        public virtual void LayerChanged(string layerName, string propertyChanged)
        {
            __MiviTroProperties_LayerChangedEvent layerChangedEvent = new __MiviTroProperties_LayerChangedEvent(layerName, propertyChanged);
            this.parent.RaiseOnLayerChanged(this.parent, layerChangedEvent);
        }

        public virtual void DblClick(string propertyName)
        {
            __MiviTroProperties_DblClickEvent dblClickEvent = new __MiviTroProperties_DblClickEvent(propertyName);
            this.parent.RaiseOnDblClick(this.parent, dblClickEvent);
        }

        public virtual void MouseUp(ref short button, ref short shift, ref float x, ref float y)
        {
            __MiviTroProperties_MouseUpEvent mouseUpEvent = new __MiviTroProperties_MouseUpEvent(button, shift, x, y);
            this.parent.RaiseOnMouseUpEvent(this.parent, mouseUpEvent);
            button = mouseUpEvent.button;
            shift = mouseUpEvent.shift;
            x = mouseUpEvent.x;
            // All four mouse arguments are copied back, so a handler can alter the button, shift
            // state or coordinates that the caller sees.
            y = mouseUpEvent.y;
        }

        public virtual void MouseMove(ref short button, ref short shift, ref float x, ref float y)
        {
            __MiviTroProperties_MouseMoveEvent mouseMoveEvent = new __MiviTroProperties_MouseMoveEvent(button, shift, x, y);
            this.parent.RaiseOnMouseMoveEvent(this.parent, mouseMoveEvent);
            button = mouseMoveEvent.button;
            shift = mouseMoveEvent.shift;
            x = mouseMoveEvent.x;
            y = mouseMoveEvent.y;
        }

        public virtual void MouseDown(ref short button, ref short shift, ref float x, ref float y, ref bool bDoDefault)
        {
            __MiviTroProperties_MouseDownEvent mouseDownEvent = new __MiviTroProperties_MouseDownEvent(button, shift, x, y, bDoDefault);
            this.parent.RaiseOnMouseDownEvent(this.parent, mouseDownEvent);
            button = mouseDownEvent.button;
            shift = mouseDownEvent.shift;
            x = mouseDownEvent.x;
            y = mouseDownEvent.y;
            // MouseDown also returns bDoDefault along with the coordinates, which a handler can
            // set through the event object.
            bDoDefault = mouseDownEvent.bDoDefault;
        }

        public virtual void KeyUp(ref short keyCode, ref short shift)
        {
            __MiviTroProperties_KeyUpEvent keyUpEvent = new __MiviTroProperties_KeyUpEvent(keyCode, shift);
            this.parent.RaiseOnKeyUpEvent(this.parent, keyUpEvent);
            keyCode = keyUpEvent.keyCode;
            shift = keyUpEvent.shift;
        }

        public virtual void KeyPress(ref short keyAscii)
        {
            __MiviTroProperties_KeyPressEvent keyPressEvent = new __MiviTroProperties_KeyPressEvent(keyAscii);
            this.parent.RaiseOnKeyPressEvent(this.parent, keyPressEvent);
            // keyAscii is copied back, so a handler can replace the key value that the caller
            // receives.
            keyAscii = keyPressEvent.keyAscii;
        }

        public virtual void KeyDown(ref short keyCode, ref short shift, ref bool bDoDefault)
        {
            __MiviTroProperties_KeyDownEvent keyDownEvent = new __MiviTroProperties_KeyDownEvent(keyCode, shift, bDoDefault);
            this.parent.RaiseOnKeyDownEvent(this.parent, keyDownEvent);
            keyCode = keyDownEvent.keyCode;
            shift = keyDownEvent.shift;
            // KeyDown returns keyCode, shift and bDoDefault, mirroring the way MouseDown handles
            // its flag.
            bDoDefault = keyDownEvent.bDoDefault;
        }

        public virtual void SelectionChange(int lRow, int lCol)
        {
            __MiviTroProperties_SelectionChangeEvent selectionChangeEvent = new __MiviTroProperties_SelectionChangeEvent(lRow, lCol);
            // lRow and lCol are passed by value, so the selection change is only reported and
            // nothing is returned.
            this.parent.RaiseOnSelectionChange(this.parent, selectionChangeEvent);
        }
    }
}
