/*
 * Declares the data carriers and callback signatures for fifteen kinds of notification. Each class
 * holds public fields that its constructor copies unchanged from its arguments, and each delegate
 * takes an object sender plus one of those classes. The constructors check nothing, so null names
 * or values, negative rows and any short codes are stored as passed. Because the classes are
 * reference types with writable fields, a handler receives the object the caller created and can
 * assign to it. Any reply, such as a cancel or show flag, reaches the caller only if the caller
 * reads that field after invoking the delegate.
 */
namespace AxEldeLia
{
    using System.Runtime.CompilerServices;

    // Event argument classes
    public class __MiviTroProperties_FormatPropertyEvent
    {
        /// <summary>
        /// Both fields are public and writable, so a handler that replaces value changes the same
        /// object any other holder of this instance sees.
        /// </summary>
        public string propertyName;
        public object value;

        /// <summary>
        /// Stores both arguments as given; value is typed object, so a value type passed here is
        /// boxed and reads need a cast back to its type.
        /// </summary>
        public __MiviTroProperties_FormatPropertyEvent(string propertyName, object value)
        {
            this.propertyName = propertyName;
            this.value = value;
        }
    }

    /// <summary>
    /// Beyond the name and value, this class carries a cancel flag and an int row, both writable
    /// with no range check; a zero or negative row is kept as passed.
    /// </summary>
    public class __MiviTroProperties_RequestEditEvent
    {
        public string propertyName;
        public object value;
        /// <summary>
        /// Starts from whatever the caller passed rather than a fixed false; a handler may
        /// overwrite it, and this only has effect if the caller reads it afterwards.
        /// </summary>
        public bool cancel;
        public int row;

        public __MiviTroProperties_RequestEditEvent(string propertyName, object value, bool cancel, int row)
        {
            this.propertyName = propertyName;
            this.value = value;
            this.cancel = cancel;
            this.row = row;
        }
    }

    public class __MiviTroProperties_AfterPropertyChangeEvent
    {
        public string propertyName;
        public object value;

        public __MiviTroProperties_AfterPropertyChangeEvent(string propertyName, object value)
        {
            this.propertyName = propertyName;
            this.value = value;
        }
    }

    /// <summary>
    /// Has exactly the same two fields as the after-change class, so the two differ only by type,
    /// which lets their separate delegate types tell the notifications apart.
    /// </summary>
    public class __MiviTroProperties_BeforePropertyChangeEvent
    {
        public string propertyName;
        public object value;

        public __MiviTroProperties_BeforePropertyChangeEvent(string propertyName, object value)
        {
            this.propertyName = propertyName;
            this.value = value;
        }
    }

    public class __MiviTroProperties_FilterPropertyEvent
    {
        public string propertyName;
        /// <summary>
        /// Initialized from the constructor argument rather than a default, so the caller sets the
        /// starting answer and a handler may overwrite it.
        /// </summary>
        public bool showProperty;

        public __MiviTroProperties_FilterPropertyEvent(string propertyName, bool showProperty)
        {
            this.propertyName = propertyName;
            this.showProperty = showProperty;
        }
    }

    public class __MiviTroProperties_LayerSelectedEvent
    {
        public string layerName;

        public __MiviTroProperties_LayerSelectedEvent(string layerName)
        {
            this.layerName = layerName;
        }
    }

    public class __MiviTroProperties_LayerChangedEvent
    {
        public string layerName;
        /// <summary>
        /// A string, so this class carries the name of what changed but not its new value.
        /// </summary>
        public string propertyChanged;

        public __MiviTroProperties_LayerChangedEvent(string layerName, string propertyChanged)
        {
            this.layerName = layerName;
            this.propertyChanged = propertyChanged;
        }
    }

    public class __MiviTroProperties_DblClickEvent
    {
        public string propertyName;

        public __MiviTroProperties_DblClickEvent(string propertyName)
        {
            this.propertyName = propertyName;
        }
    }

    public class __MiviTroProperties_MouseUpEvent
    {
        /// <summary>
        /// button and shift are shorts and x, y are floats, copied without conversion or bounds
        /// checks; the move and down classes repeat these four fields.
        /// </summary>
        public short button;
        public short shift;
        public float x;
        public float y;

        public __MiviTroProperties_MouseUpEvent(short button, short shift, float x, float y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class __MiviTroProperties_MouseMoveEvent
    {
        public short button;
        public short shift;
        public float x;
        public float y;

        public __MiviTroProperties_MouseMoveEvent(short button, short shift, float x, float y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    public class __MiviTroProperties_MouseDownEvent
    {
        public short button;
        public short shift;
        public float x;
        public float y;
        /// <summary>
        /// The one field added over the up and move classes; like cancel, this writable bool
        /// matters only if the caller reads it after handlers run.
        /// </summary>
        public bool bDoDefault;

        public __MiviTroProperties_MouseDownEvent(short button, short shift, float x, float y, bool bDoDefault)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
            this.bDoDefault = bDoDefault;
        }
    }

    public class __MiviTroProperties_KeyUpEvent
    {
        public short keyCode;
        public short shift;

        public __MiviTroProperties_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public class __MiviTroProperties_KeyPressEvent
    {
        /// <summary>
        /// A short, so the class carries a numeric code rather than a char; any conversion is left
        /// to the handler.
        /// </summary>
        public short keyAscii;

        public __MiviTroProperties_KeyPressEvent(short keyAscii)
        {
            this.keyAscii = keyAscii;
        }
    }

    public class __MiviTroProperties_KeyDownEvent
    {
        public short keyCode;
        public short shift;
        /// <summary>
        /// Added over the key-up class; as with the mouse-down flag, a handler's change counts only
        /// if the caller reads it back.
        /// </summary>
        public bool bDoDefault;

        public __MiviTroProperties_KeyDownEvent(short keyCode, short shift, bool bDoDefault)
        {
            this.keyCode = keyCode;
            this.shift = shift;
            this.bDoDefault = bDoDefault;
        }
    }

    public class __MiviTroProperties_SelectionChangeEvent
    {
        /// <summary>
        /// Plain ints with no lower bound enforced.
        /// </summary>
        public int lRow;
        public int lCol;

        public __MiviTroProperties_SelectionChangeEvent(int lRow, int lCol)
        {
            this.lRow = lRow;
            this.lCol = lCol;
        }
    }

    // Event Handler Delegates
    public delegate void __MiviTroProperties_AfterPropertyChangeEventHandler(object sender, __MiviTroProperties_AfterPropertyChangeEvent e);
    /// <summary>
    /// Each delegate pairs with exactly one argument class, and all of them return void, so
    /// handlers can answer only by writing fields of e.
    /// </summary>
    public delegate void __MiviTroProperties_BeforePropertyChangeEventHandler(object sender, __MiviTroProperties_BeforePropertyChangeEvent e);
    public delegate void __MiviTroProperties_DblClickEventHandler(object sender, __MiviTroProperties_DblClickEvent e);
    public delegate void __MiviTroProperties_FilterPropertyEventHandler(object sender, __MiviTroProperties_FilterPropertyEvent e);
    public delegate void __MiviTroProperties_FormatPropertyEventHandler(object sender, __MiviTroProperties_FormatPropertyEvent e);
    public delegate void __MiviTroProperties_KeyDownEventHandler(object sender, __MiviTroProperties_KeyDownEvent e);
    public delegate void __MiviTroProperties_KeyPressEventHandler(object sender, __MiviTroProperties_KeyPressEvent e);
    public delegate void __MiviTroProperties_KeyUpEventHandler(object sender, __MiviTroProperties_KeyUpEvent e);
    public delegate void __MiviTroProperties_LayerChangedEventHandler(object sender, __MiviTroProperties_LayerChangedEvent e);
    public delegate void __MiviTroProperties_LayerSelectedEventHandler(object sender, __MiviTroProperties_LayerSelectedEvent e);
    public delegate void __MiviTroProperties_MouseDownEventHandler(object sender, __MiviTroProperties_MouseDownEvent e);
    public delegate void __MiviTroProperties_MouseMoveEventHandler(object sender, __MiviTroProperties_MouseMoveEvent e);
    public delegate void __MiviTroProperties_MouseUpEventHandler(object sender, __MiviTroProperties_MouseUpEvent e);
    public delegate void __MiviTroProperties_RequestEditEventHandler(object sender, __MiviTroProperties_RequestEditEvent e);
    /// <summary>
    /// A handler written for one delegate type cannot be attached through another, even where the
    /// argument classes share fields, because each class is a distinct type.
    /// </summary>
    public delegate void __MiviTroProperties_SelectionChangeEventHandler(object sender, __MiviTroProperties_SelectionChangeEvent e);
}
