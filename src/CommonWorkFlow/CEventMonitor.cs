/*
 * Keyed event hub that maps each string key to one multicast delegate. Components register
 * listeners under a key. Either the listener is appended to that key's chain, skipping a
 * duplicate, or the chain is replaced outright. Firing the key calls every listener in the chain
 * in the order it was added. Removing a listener deletes the key once its chain becomes empty, so
 * the guards that look up a key never see a null delegate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace CommonWorkFlow
{
    public class CEventMonitor<T> : MonoBehaviour
    {
        /// <summary>
        /// Holds one combined delegate per key, never a null one, because of the cleanup in
        /// RemoveEventListener.
        /// </summary>
        private readonly Dictionary<string, ListenerDel<T>> _listeners = new Dictionary<string, ListenerDel<T>>();//定义字典


        public void DisPatchEvent(string keyName, T cEventObj)
        {
            // An unregistered key is ignored, so firing early is harmless.
            if (!_listeners.ContainsKey(keyName))
            {
                return;
            }
            _listeners[keyName](keyName, cEventObj);
        }
        /// <summary>
        /// Behaves exactly like DisPatchEvent.
        /// </summary>
        public void InvokeEvent(string keyName, T cEventObj)
        {
            if (!_listeners.ContainsKey(keyName))
            {
                return;
            }
            _listeners[keyName](keyName, cEventObj);
        }

        public bool HasEventListener(string type)
        { return _listeners.ContainsKey(type); }


        //注册事件监听（可注册多个）
        public void AddEventListener(string type, ListenerDel<T> listener)
        {
            if (_listeners.ContainsKey(type))
            {
                // Scans the existing chain so the same delegate is never added twice under one
                // key.
                foreach (ListenerDel<T> del in _listeners[type].GetInvocationList())
                {
                    if (listener == del)
                    {
                        return;
                    }
                }

                // Combine appends, so listeners run in registration order.
                _listeners[type] = (ListenerDel<T>)ListenerDel<T>.Combine(_listeners[type], listener);//将参数绑定到_listeners[type]中
                return;
            }
            _listeners.Add(type, listener);//将参数添加到字典中_listeners
        }

        //注册事件监听（只能注册一个）
        public void AddKeyEventListener(string type, ListenerDel<T> listener)
        {
            if (_listeners.ContainsKey(type))
            {
                // Overwrites the whole chain, dropping every listener already registered under
                // this key.
                _listeners[type] = listener;
                return;
            }
            _listeners.Add(type, listener);
        }
        //移除某个监听
        public void RemoveEventListener(string type, ListenerDel<T> listener)
        {
            if (!_listeners.ContainsKey(type))
            {
                return;
            }
            Delegate[] dels = _listeners[type].GetInvocationList();
            // Removes at most one matching delegate. Removing a listener that was never added
            // leaves the chain unchanged.
            foreach (ListenerDel<T> del in dels)
            {
                if (listener == del)
                {
                    _listeners[type] = (ListenerDel<T>)ListenerDel<T>.Remove(_listeners[type], listener);
                    break;
                }
            }
            // Removing the last listener yields null. Deleting the key keeps HasEventListener
            // accurate and keeps dispatch from calling a null delegate.
            if (_listeners[type] == null)
            {
                _listeners.Remove(type);
            }
        }
    }

}
