/*
 * Payload passed to listeners: a player id, a key name and a callback.
 */
using UnityEngine;

namespace CommonWorkFlow
{
    public class CEventObj
    {
        /// <summary>
        /// 共有数据
        /// </summary>
        public int PlayerID;
        public string KeyName;
        public Callback EventType0;
    }
}
