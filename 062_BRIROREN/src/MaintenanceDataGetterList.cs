/*
 * Removes finished maintenance-data getter threads from a list that otherwise only grows.
 */
using System.Collections.Generic;

namespace BRIROREN
{
    /// <summary>
    /// メンテナンスデータ取得スレッドのリスト
    /// </summary>
    internal class MaintenanceDataGetterList : List<MaintenanceDataGetter>
    {
        /// <summary>
        /// 終了したスレッドをリストから削除する。
        /// </summary>
        public void Cleanup()
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].IsAlive == false)
                {
                    this.RemoveAt(i);
                    // Stepping i back after RemoveAt makes the loop recheck the item that shifted
                    // into slot i, so adjacent finished threads are all removed.
                    i--;
                }
            }
        }
    }
}
