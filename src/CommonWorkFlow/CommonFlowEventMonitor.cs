/*
 * Event hub component whose listeners all receive a CEventObj payload. Each method forwards
 * straight to the matching generic base method, so the rules for duplicates, replacement and
 * removal are those of CEventMonitor. The class exposes them under "DB" names as an implementation
 * of IEventMonitor<CEventObj>.
 */
using UnityEngine;
using CommonWorkFlow;

namespace CommonWorkFlow
{
    /// <summary>
    /// Only one hub is allowed per GameObject, so lookups of the component on an object find a
    /// single dictionary.
    /// </summary>
    [DisallowMultipleComponent]
    public class CommonFlowEventMonitor : CEventMonitor<CEventObj>, IEventMonitor<CEventObj>
    {
        /// <summary>
        /// 添加事件监听
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="listener"></param>
        public void AddDBEventListener(string keyName, ListenerDel<CEventObj> listener)
        {
            // Appends to the key's chain and skips a listener that is already there.
            AddEventListener(keyName, listener);
        }
        /// <summary>
        /// 替换事件监听
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="listener"></param>
        public void AddDBKeyEventListener(string keyName, ListenerDel<CEventObj> listener)
        {
            // Replaces every listener under the key with this one.
            AddKeyEventListener(keyName, listener);
        }
        public void DispatchDBEvent(string keyName, CEventObj CEventObj)
        {
            DisPatchEvent(keyName, CEventObj);
        }
        public void InvokeDBEvent(string keyName, CEventObj CEventObj)
        {
            InvokeEvent(keyName, CEventObj);
        }
        public bool HasDBEventListent(string keyName)
        {
            return HasEventListener(keyName);
        }
        /// <summary>
        /// 移除某个事件监听
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="listener"></param>
        public void RemoveDBEventListener(string keyName, ListenerDel<CEventObj> listener)
        {
            RemoveEventListener(keyName, listener);
        }
    }

}
