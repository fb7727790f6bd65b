/// <summary>
/// Gives MVC code one lazily created shared EventDispatcher, forwarding add, remove and dispatch
/// calls to it unchanged.
/// </summary>
public class MvcEventDispatcher
{

    private static MvcEventDispatcher _instance;

    EventDispatcher _dispatcher;

    /// <summary>
    /// Public constructor: instances made directly get their own dispatcher and never see events
    /// sent through instance.
    /// </summary>
    public MvcEventDispatcher()
    {
        _dispatcher = new EventDispatcher();
    }

    public static MvcEventDispatcher instance 
    {
        get {
            if (_instance == null)
            {
                _instance = new MvcEventDispatcher();
            }
            return _instance;
        }
    }

    public void addEventListener(string type, EventDispatcher.EventDelegate handler, bool once=false)
    {
        _dispatcher.addEventListener(type, handler, once);
    }

    public void removeEventListener(string type, EventDispatcher.EventDelegate handler)
    {
        _dispatcher.removeEventListener(type, handler);
    }

    public void dispatch(EventBase e)
    {
        _dispatcher.dispatch(e);
    }
}
