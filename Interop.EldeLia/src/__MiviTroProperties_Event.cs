using System.Runtime.InteropServices;


namespace EldeLia
{
    // Written for this build: the coclass interface, the event interface and the eight event
    // delegates that MiviTroPropertiesClass, the sink helper and the event provider name. The
    // delegates follow __MiviTroProperties; the provider holds the add_/remove_ accessors itself.
    public interface MiviTroProperties : _MiviTroProperties, __MiviTroProperties_Event
    {
    }

    public interface __MiviTroProperties_Event
    {
    }

    [ComVisible(false)]
    public delegate void __MiviTroProperties_DblClickEventHandler([In] string PropertyName);

    [ComVisible(false)]
    public delegate void __MiviTroProperties_LayerChangedEventHandler([In] string LayerName, [In] string PropertyChanged);

    [ComVisible(false)]
    public delegate void __MiviTroProperties_LayerSelectedEventHandler([In] string LayerName);

    [ComVisible(false)]
    public delegate void __MiviTroProperties_FilterPropertyEventHandler([In] string PropertyName, ref bool ShowProperty);

    [ComVisible(false)]
    public delegate void __MiviTroProperties_BeforePropertyChangeEventHandler([In] string PropertyName, ref object Value);

    [ComVisible(false)]
    public delegate void __MiviTroProperties_AfterPropertyChangeEventHandler([In] string PropertyName, ref object Value);

    [ComVisible(false)]
    public delegate void __MiviTroProperties_RequestEditEventHandler(ref string PropertyName, ref object Value, ref bool Cancel, [In] int Row);

    [ComVisible(false)]
    public delegate void __MiviTroProperties_FormatPropertyEventHandler([In] string PropertyName, ref object Value);
}
