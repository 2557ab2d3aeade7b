namespace VDrawI5
{
    // Written for this build (the interop lacked them): the coclass interface of VDProClass and
    // the event interface that VDProClass and _DVdrawEvents_EventProvider name. The provider holds
    // the add_/remove_ accessors itself; nothing calls them through this interface.
    public interface VDPro : _DVdraw
    {
    }

    public interface _DVdrawEvents_Event
    {
    }
}
