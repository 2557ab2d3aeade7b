/*
 * Hosts a COM ActiveX control, identified by its CLSID, inside Windows Forms through AxHost, and
 * exposes the control's properties, methods and events as .NET members. AxHost calls
 * AttachInterfaces to store the typed interface in ocx, and CreateSink to connect an event
 * multicaster through a connection point; DetachSink disconnects that sink. CreateSink reads ocx,
 * so it depends on AttachInterfaces having set it first. Nearly every member throws
 * InvalidActiveXStateException while ocx is null, and otherwise forwards the call, converting OLE
 * colors and fonts to and from their System.Drawing forms. BackColor, ForeColor and Font are the
 * exception: they fall back to the base Control values, so they can be used before the control
 * exists.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace AxEldeLia
{
    /// <summary>
    /// DefaultEvent makes SelectionChange the event the Windows Forms designer wires up when the
    /// control is double-clicked. DesignTimeVisible lets the control appear in the designer. The
    /// Clsid attribute names the COM class, using the same GUID the constructor passes to AxHost.
    /// </summary>
    [DefaultEvent("SelectionChange")]
    [DesignTimeVisible(true)]
    [AxHost.ClsidAttribute(@"{af587839-0fec-4200-af68-18b1431fc29e}")]
    public class AxMiviTroProperties : AxHost
    {
        
        /// <summary>
        /// Typed COM interface of the hosted control, assigned only in AttachInterfaces. It is null
        /// before that call and stays null if the cast there fails. Every forwarding member below
        /// tests it before use.
        /// </summary>
        private EldeLia.MiviTroProperties___v0 ocx;
        
        /// <summary>
        /// Receives the control's COM events. It is created in CreateSink with a reference to this
        /// wrapper and handed to the connection point as the sink object.
        /// </summary>
        private AxMiviTroPropertiesEventMulticaster eventMulticaster;

        /// <summary>
        /// Connection-point registration made in CreateSink and ended in DetachSink. It remains
        /// null if CreateSink never ran or threw before assigning it.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// The GUID string matches the Clsid attribute but has no braces, and AxHost uses it to
        /// create the COM instance. No other state is set here: ocx and the event sink are filled
        /// in later, when AxHost attaches the created control.
        /// </summary>
        public AxMiviTroProperties() : 
                base("af587839-0fec-4200-af68-18b1431fc29e")
        {
        }
        
        /// <summary>
        /// The value is typed object, so whatever the control returns (a COM object, a variant
        /// value or null) passes through unchanged and callers must cast it themselves. Hidden
        /// serialization, used on every property here, keeps the designer from writing the value
        /// into generated initialization code.
        /// </summary>
        [DispId(1073938449)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object oControl
        {
            get
            {
                // The pattern used by almost every member starts here. While ocx is null, the call
                // fails with InvalidActiveXStateException, which names the member and says whether
                // it was a property get, a property set or a method call. This replaces the
                // NullReferenceException that a direct dereference would raise.
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("oControl", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.oControl;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("oControl", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.oControl = value;
            }
        }
        
        /// <summary>
        /// The name is CtlEnabled rather than Enabled, so the host's Control.Enabled stays a
        /// separate setting. This property reads and writes the COM control's own Enabled flag, and
        /// the two values can differ.
        /// </summary>
        [DispId(1745027161)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool CtlEnabled
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlEnabled", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Enabled;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("CtlEnabled", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Enabled = value;
            }
        }
        
        [DispId(1745027160)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Editable
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Editable", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Editable;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Editable", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Editable = value;
            }
        }
        
        /// <summary>
        /// The enum value passes straight through with no range check on the .NET side. A C# enum
        /// variable can hold any integer of its underlying type, so an undefined value reaches the
        /// control as that integer. The same holds for GridLineMode and BorderStyle.
        /// </summary>
        [DispId(1745027150)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EldeLia.ECGScrollBarStyles ScrollBarStyle
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ScrollBarStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ScrollBarStyle;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ScrollBarStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ScrollBarStyle = value;
            }
        }
        
        [DispId(1745027133)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool GridLines
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("GridLines", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.GridLines;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("GridLines", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.GridLines = value;
            }
        }
        
        [DispId(1745027130)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EldeLia.ECGGridLineMode GridLineMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("GridLineMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.GridLineMode;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("GridLineMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.GridLineMode = value;
            }
        }
        
        /// <summary>
        /// -501 is the standard OLE dispatch ID of the stock BackColor property. -513 and -512
        /// below are the stock ForeColor and Font IDs, and -504 is stock BorderStyle. ComAliasName
        /// records that the COM side stores the color as an unsigned 32-bit OLE_COLOR.
        /// </summary>
        [DispId(-501)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(true)]
        [ComAliasName("System.UInt32")]
        public override System.Drawing.Color BackColor
        {
            get
            {
                // Unlike most properties here, reading does not throw without a control. When ocx
                // is null, or PropsValid() reports that the control's properties cannot be read
                // yet, the getter returns the value held by the base Control instead.
                if (((this.ocx != null) 
                            && this.PropsValid()))
                {
                    // GetColorFromOleColor is AxHost's helper that turns the control's OLE_COLOR
                    // value into a System.Drawing.Color.
                    return GetColorFromOleColor(this.ocx.BackColor);
                }
                return base.BackColor;
            }
            set
            {
                // The base value is written first and on every call, so a color assigned before
                // the control exists is still kept, and the getter's fallback returns it. The COM
                // control itself is updated only when ocx is present.
                base.BackColor = value;
                if ((this.ocx != null))
                {
                    this.ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }
        
        /// <summary>
        /// Unlike BackColor, this color and the other non-stock colors below have no fallback: they
        /// throw when ocx is null. In both directions they convert through AxHost's OLE color
        /// helpers.
        /// </summary>
        [DispId(1745027124)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color NoFocusHighlightBackColor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NoFocusHighlightBackColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.NoFocusHighlightBackColor);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NoFocusHighlightBackColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NoFocusHighlightBackColor = GetOleColorFromColor(value);
            }
        }
        
        [DispId(1745027123)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color NoFocusHighlightForeColor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NoFocusHighlightForeColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.NoFocusHighlightForeColor);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("NoFocusHighlightForeColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.NoFocusHighlightForeColor = GetOleColorFromColor(value);
            }
        }
        
        [DispId(-513)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(true)]
        [ComAliasName("System.UInt32")]
        public override System.Drawing.Color ForeColor
        {
            get
            {
                // Same fallback as BackColor: the base ForeColor is returned until the control
                // exists and PropsValid() is true.
                if (((this.ocx != null) 
                            && this.PropsValid()))
                {
                    return GetColorFromOleColor(this.ocx.ForeColor);
                }
                return base.ForeColor;
            }
            set
            {
                // As in BackColor, the base is set before the control is updated, so the value
                // survives while ocx is null.
                base.ForeColor = value;
                if ((this.ocx != null))
                {
                    this.ocx.ForeColor = GetOleColorFromColor(value);
                }
            }
        }
        
        [DispId(1745027118)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color GridLineColor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("GridLineColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.GridLineColor);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("GridLineColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.GridLineColor = GetOleColorFromColor(value);
            }
        }
        
        [DispId(1745027117)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color GridFillLineColor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("GridFillLineColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.GridFillLineColor);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("GridFillLineColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.GridFillLineColor = GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// Font follows the same fallback pattern as BackColor and ForeColor, but converts between
        /// an OLE font object and System.Drawing.Font.
        /// </summary>
        [DispId(-512)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [BrowsableAttribute(true)]
        [ComAliasName("stdole.StdFont")]
        public override System.Drawing.Font Font
        {
            get
            {
                if (((this.ocx != null) 
                            && this.PropsValid()))
                {
                    // GetFontFromIFont converts the control's OLE font object into a
                    // System.Drawing.Font.
                    return GetFontFromIFont(this.ocx.Font);
                }
                return base.Font;
            }
            set
            {
                // The base font is already updated before the conversion below. If the conversion
                // or cast then throws, the base value and the COM control's value stay different.
                base.Font = value;
                if ((this.ocx != null))
                {
                    // GetIFontFromFont returns object. The explicit cast to stdole.StdFont throws
                    // InvalidCastException if the result is of any other type.
                    this.ocx.Font = ((stdole.StdFont)(GetIFontFromFont(value)));
                }
            }
        }
        
        /// <summary>
        /// Read-only, with no setter. Browsable(false) hides it from the property grid, and its
        /// value is whatever integer the control reports.
        /// </summary>
        [Browsable(false)]
        [DispId(1745027113)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.Int32")]
        public virtual int hwnd
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("hwnd", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.hwnd;
            }
        }
        
        [DispId(1745027104)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Header
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Header", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Header;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Header", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Header = value;
            }
        }
        
        /// <summary>
        /// Columns and Rows below are read-only counts reported by the control. The wrapper caches
        /// nothing, so each read is a fresh COM call.
        /// </summary>
        [DispId(1745027082)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Columns
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Columns", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Columns;
            }
        }
        
        [DispId(1745027081)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Rows
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Rows", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Rows;
            }
        }
        
        [DispId(-504)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual EldeLia.ECGBorderStyle BorderStyle
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BorderStyle;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BorderStyle = value;
            }
        }
        
        /// <summary>
        /// Read-only state reported by the control. CancelEdit further down is the forwarded method
        /// that acts on an edit in progress.
        /// </summary>
        [DispId(1745027078)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool InEditMode
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("InEditMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.InEditMode;
            }
        }
        
        /// <summary>
        /// Read-only text taken from the control on every access. No setter is exposed.
        /// </summary>
        [DispId(1745027076)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Caption
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("Caption", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Caption;
            }
        }
        
        /// <summary>
        /// PropertiesBkColor and ValuesBkColor both throw when the control is absent, and convert
        /// the OLE color in both directions.
        /// </summary>
        [DispId(1745027075)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color PropertiesBkColor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PropertiesBkColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.PropertiesBkColor);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("PropertiesBkColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PropertiesBkColor = GetOleColorFromColor(value);
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DispId(1745027074)]
        [ComAliasName("System.UInt32")]
        public virtual System.Drawing.Color ValuesBkColor
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ValuesBkColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.ValuesBkColor);
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ValuesBkColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ValuesBkColor = GetOleColorFromColor(value);
            }
        }
        
        /// <summary>
        /// ShowToolBar and ShowDescription are plain bool pass-throughs. The control decides how a
        /// change takes effect.
        /// </summary>
        [DispId(1745027073)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowToolBar
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ShowToolBar", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowToolBar;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ShowToolBar", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowToolBar = value;
            }
        }
        
        [DispId(1745027072)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShowDescription
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ShowDescription", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ShowDescription;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ShowDescription", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ShowDescription = value;
            }
        }
        
        /// <summary>
        /// Each event below is raised only through its matching RaiseOn method. Its arguments are
        /// the COM-specific event classes, not the standard Windows Forms EventArgs types.
        /// </summary>
        public event __MiviTroProperties_FormatPropertyEventHandler FormatProperty;
        
        public event __MiviTroProperties_RequestEditEventHandler RequestEdit;
        
        public event __MiviTroProperties_AfterPropertyChangeEventHandler AfterPropertyChange;
        
        public event __MiviTroProperties_BeforePropertyChangeEventHandler BeforePropertyChange;
        
        public event __MiviTroProperties_FilterPropertyEventHandler FilterProperty;
        
        public event __MiviTroProperties_LayerSelectedEventHandler LayerSelected;
        
        public event __MiviTroProperties_LayerChangedEventHandler LayerChanged;
        
        /// <summary>
        /// DblClick is separate from Control.DoubleClick, which the base class still declares.
        /// Handlers attached to one do not receive the other.
        /// </summary>
        public event __MiviTroProperties_DblClickEventHandler DblClick;
        
        /// <summary>
        /// MouseUpEvent, MouseMoveEvent and MouseDownEvent carry the Event suffix, so they do not
        /// collide with the MouseUp, MouseMove and MouseDown events inherited from Control. Those
        /// inherited events remain separate events.
        /// </summary>
        public event __MiviTroProperties_MouseUpEventHandler MouseUpEvent;
        
        public event __MiviTroProperties_MouseMoveEventHandler MouseMoveEvent;
        
        public event __MiviTroProperties_MouseDownEventHandler MouseDownEvent;
        
        /// <summary>
        /// The key events use the same suffix, so they stay apart from Control's KeyUp, KeyPress
        /// and KeyDown.
        /// </summary>
        public event __MiviTroProperties_KeyUpEventHandler KeyUpEvent;
        
        public event __MiviTroProperties_KeyPressEventHandler KeyPressEvent;
        
        public event __MiviTroProperties_KeyDownEventHandler KeyDownEvent;
        
        public event __MiviTroProperties_SelectionChangeEventHandler SelectionChange;
        
        /// <summary>
        /// The code page is exposed as a method rather than a property and returns the control's
        /// 16-bit value unchanged.
        /// </summary>
        public virtual short get_TextBoxCodePage()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_TextBoxCodePage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_TextBoxCodePage();
        }
        
        /// <summary>
        /// Both arguments are typed object and are passed to COM as-is. The control does the
        /// formatting and returns the string.
        /// </summary>
        public virtual string ValueToString(object value, object propName)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ValueToString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ValueToString(value, propName);
        }
        
        /// <summary>
        /// Returns the control's own bool result. propText is an object and editRow an int, and
        /// both are forwarded untouched.
        /// </summary>
        public virtual bool SaveProperty(string propertyName, object value, object propText, int editRow)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SaveProperty", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SaveProperty(propertyName, value, propText, editRow);
        }
        
        /// <summary>
        /// Forwards the row index with no bounds check on the .NET side. Interpreting the index is
        /// left to the control.
        /// </summary>
        public virtual void vdSetCurrentRow(int nRow)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("vdSetCurrentRow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.vdSetCurrentRow(nRow);
        }
        
        /// <summary>
        /// Returns whatever object the control reports as current, typed object, so callers must
        /// cast it.
        /// </summary>
        public virtual object GetCurrentObject()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetCurrentObject", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetCurrentObject();
        }
        
        /// <summary>
        /// This overload lets callers omit the row. It calls the interface method by reflection and
        /// passes Missing.Value as the second argument, which COM interop sends as an omitted
        /// optional parameter, so no ref variable is needed.
        /// </summary>
        public virtual void ShowVectorLayer(object vNewValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowVectorLayer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Reflection's Invoke needs one array slot per declared parameter, so the array has
            // two slots even though only one value is supplied.
            object[] pars = new object[2];
            pars[0] = vNewValue;
            pars[1] = System.Reflection.Missing.Value;
            // The method is looked up by name on the _MiviTroProperties interface type at every
            // call. Invoke then dispatches it on ocx, the COM object that implements that
            // interface.
            Type ovm = typeof(EldeLia._MiviTroProperties);
            System.Reflection.MethodInfo o = ovm.GetMethod("ShowVectorLayer");
            // Any exception thrown by the control arrives wrapped in TargetInvocationException,
            // because it passes through reflection. The other members in this class receive such
            // exceptions directly.
            o.Invoke(this.ocx, pars);
        }
        
        /// <summary>
        /// This overload calls the interface directly. nRow is passed by reference, so any value
        /// the control writes back is visible to the caller afterwards.
        /// </summary>
        public virtual void ShowVectorLayer(object vNewValue, ref object nRow)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowVectorLayer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ShowVectorLayer(vNewValue, ref nRow);
        }
        
        /// <summary>
        /// Forwards a single object to the control without checking it.
        /// </summary>
        public virtual void ShowVectorObject(object vNewValue)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ShowVectorObject", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ShowVectorObject(vNewValue);
        }
        
        /// <summary>
        /// The flag is forwarded unchanged. Its meaning is defined by the control.
        /// </summary>
        public virtual void vdClear(bool lClearGridAlso)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("vdClear", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.vdClear(lClearGridAlso);
        }
        
        public virtual void CancelEdit()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CancelEdit", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CancelEdit();
        }
        
        /// <summary>
        /// Both indices are forwarded with no range check on the .NET side.
        /// </summary>
        public virtual void EnsureVisible(int lRow, int lCol)
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnsureVisible", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnsureVisible(lRow, lCol);
        }
        
        /// <summary>
        /// Forwards the request to the control. The host's own Invalidate or Refresh is not
        /// involved.
        /// </summary>
        public virtual void Draw()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Draw", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Draw();
        }
        
        /// <summary>
        /// Exposed as a method rather than a property. The control's OLE_COLOR is converted to a
        /// Color, exactly as the color properties do.
        /// </summary>
        public virtual System.Drawing.Color get_HighlightForeColor()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_HighlightForeColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_HighlightForeColor());
        }
        
        /// <summary>
        /// Counterpart of get_HighlightForeColor, converted the same way. No setter is exposed for
        /// either highlight color.
        /// </summary>
        public virtual System.Drawing.Color get_HighlightBackColor()
        {
            if ((this.ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("get_HighlightBackColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_HighlightBackColor());
        }
        
        /// <summary>
        /// This is called by AxHost after the control is created. It connects the multicaster to
        /// the control's __MiviTroProperties source interface so COM events reach .NET handlers.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                // The multicaster must exist before the cookie is created, because the
                // ConnectionPointCookie constructor takes it as the sink and attaches it to ocx's
                // __MiviTroProperties connection point immediately.
                this.eventMulticaster = new AxMiviTroPropertiesEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EldeLia.__MiviTroProperties));
            }
            catch (System.Exception ex)
            {
                // A failure is only written to debug output. The control keeps working, but none
                // of its events reach the .NET handlers, and cookie may stay null.
                System.Diagnostics.Debug.WriteLine("Exception Creating __MiviTroProperties_Sink :");
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
        }
        
        protected override void DetachSink()
        {
            try
            {
                // Ends the connection-point subscription. If CreateSink failed and cookie is null,
                // the resulting exception is caught here and logged like any other failure.
                this.cookie.Disconnect();
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Exception Releasing __MiviTroProperties_Sink :");
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
        }
        
        protected override void AttachInterfaces()
        {
            try
            {
                // The cast checks the created COM object against the expected interface. If it
                // fails, ocx stays null, so every forwarding member throws
                // InvalidActiveXStateException and CreateSink has no object to connect to.
                this.ocx = ((EldeLia.MiviTroProperties___v0)(this.GetOcx()));
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Exception attaching COM interfaces for control from wapper AxEldeLia.AxMiviTroProperties");
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
        }
        
        /// <summary>
        /// Each RaiseOn method checks for subscribers and, if there are any, invokes the delegate
        /// synchronously with the sender and event object it was given. With no handler attached,
        /// the event is dropped. They are internal, so only code in this assembly can call them.
        /// </summary>
        internal void RaiseOnFormatProperty(object sender, __MiviTroProperties_FormatPropertyEvent e)
        {
            if ((this.FormatProperty != null))
            {
                this.FormatProperty(sender, e);
            }
        }
        
        internal void RaiseOnRequestEdit(object sender, __MiviTroProperties_RequestEditEvent e)
        {
            if ((this.RequestEdit != null))
            {
                this.RequestEdit(sender, e);
            }
        }
        
        internal void RaiseOnAfterPropertyChange(object sender, __MiviTroProperties_AfterPropertyChangeEvent e)
        {
            if ((this.AfterPropertyChange != null))
            {
                this.AfterPropertyChange(sender, e);
            }
        }
        
        internal void RaiseOnBeforePropertyChange(object sender, __MiviTroProperties_BeforePropertyChangeEvent e)
        {
            if ((this.BeforePropertyChange != null))
            {
                this.BeforePropertyChange(sender, e);
            }
        }
        
        internal void RaiseOnFilterProperty(object sender, __MiviTroProperties_FilterPropertyEvent e)
        {
            if ((this.FilterProperty != null))
            {
                this.FilterProperty(sender, e);
            }
        }
        
        internal void RaiseOnLayerSelected(object sender, __MiviTroProperties_LayerSelectedEvent e)
        {
            if ((this.LayerSelected != null))
            {
                this.LayerSelected(sender, e);
            }
        }
        
        internal void RaiseOnLayerChanged(object sender, __MiviTroProperties_LayerChangedEvent e)
        {
            if ((this.LayerChanged != null))
            {
                this.LayerChanged(sender, e);
            }
        }
        
        /// <summary>
        /// DblClick is raised here, not through Control.OnDoubleClick.
        /// </summary>
        internal void RaiseOnDblClick(object sender, __MiviTroProperties_DblClickEvent e)
        {
            if ((this.DblClick != null))
            {
                this.DblClick(sender, e);
            }
        }
        
        /// <summary>
        /// Mouse events are raised here without going through Control's OnMouseUp machinery, so
        /// overriding those virtual methods does not intercept them.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, __MiviTroProperties_MouseUpEvent e)
        {
            if ((this.MouseUpEvent != null))
            {
                this.MouseUpEvent(sender, e);
            }
        }
        
        internal void RaiseOnMouseMoveEvent(object sender, __MiviTroProperties_MouseMoveEvent e)
        {
            if ((this.MouseMoveEvent != null))
            {
                this.MouseMoveEvent(sender, e);
            }
        }
        
        internal void RaiseOnMouseDownEvent(object sender, __MiviTroProperties_MouseDownEvent e)
        {
            if ((this.MouseDownEvent != null))
            {
                this.MouseDownEvent(sender, e);
            }
        }
        
        /// <summary>
        /// The key events follow the same path, separate from Control's key handling methods.
        /// </summary>
        internal void RaiseOnKeyUpEvent(object sender, __MiviTroProperties_KeyUpEvent e)
        {
            if ((this.KeyUpEvent != null))
            {
                this.KeyUpEvent(sender, e);
            }
        }
        
        internal void RaiseOnKeyPressEvent(object sender, __MiviTroProperties_KeyPressEvent e)
        {
            if ((this.KeyPressEvent != null))
            {
                this.KeyPressEvent(sender, e);
            }
        }
        
        internal void RaiseOnKeyDownEvent(object sender, __MiviTroProperties_KeyDownEvent e)
        {
            if ((this.KeyDownEvent != null))
            {
                this.KeyDownEvent(sender, e);
            }
        }
        
        /// <summary>
        /// SelectionChange is also the designer's default event, set by the attribute on the class.
        /// </summary>
        internal void RaiseOnSelectionChange(object sender, __MiviTroProperties_SelectionChangeEvent e)
        {
            if ((this.SelectionChange != null))
            {
                this.SelectionChange(sender, e);
            }
        }
    }
}
