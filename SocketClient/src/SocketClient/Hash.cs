using System.Collections.Generic;

namespace SocketClient
{
    /// <summary>
    /// 按编号保存的表
    /// </summary>
    public class Hash<T>
    {
        private readonly Dictionary<string, T> table = new Dictionary<string, T>();

        public void AddHash(string id, T value)
        {
            lock (table)
            {
                table[id] = value;
            }
        }

        public T GetHashValue(string id)
        {
            lock (table)
            {
                T value;
                table.TryGetValue(id, out value);
                return value;
            }
        }

        public bool IsExists(string id)
        {
            lock (table)
            {
                return table.ContainsKey(id);
            }
        }
    }
}
