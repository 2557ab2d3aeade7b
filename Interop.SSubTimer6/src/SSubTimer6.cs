namespace SSubTimer6
{
    // Written for this build: the coclass interfaces and the timer's event interface that
    // CTimerClass, GSubclassClass, ISubclassClass and __CTimer_EventProvider name. The provider
    // holds the add_/remove_ accessors itself; nothing calls them through __CTimer_Event.
    public interface CTimer : _CTimer, __CTimer_Event
    {
    }

    public interface __CTimer_Event
    {
    }

    public interface GSubclass : _GSubclass
    {
    }

    public interface ISubclass : _ISubclass
    {
    }
}
