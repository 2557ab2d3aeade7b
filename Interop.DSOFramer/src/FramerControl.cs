namespace DSOFramer
{
    // Written for this build: the coclass interface and the event interface that
    // FramerControlClass and _DFramerCtlEvents_EventProvider name. The provider holds the
    // add_/remove_ accessors itself; nothing calls them through _DFramerCtlEvents_Event.
    public interface FramerControl : _FramerControl, _DFramerCtlEvents_Event
    {
    }

    public interface _DFramerCtlEvents_Event
    {
    }
}
