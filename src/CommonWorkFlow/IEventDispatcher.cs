/*
 * Contract for an event hub keyed by string names, where every listener receives both the key and
 * a payload of type T.
 */
namespace CommonWorkFlow
{
    //事件分发器接口类
    public delegate void ListenerDel<T>(string keyName,T CEventObj);
    public interface IEventMonitor<T> 
    {

        bool HasDBEventListent(string keyName);

        void DispatchDBEvent(string keyName, T CEventObj);

        void InvokeDBEvent(string keyName, T CEventObj);

        void AddDBEventListener(string keyName, ListenerDel<T> listener);

        void RemoveDBEventListener(string keyName, ListenerDel<T> listener);
    }

   
}
