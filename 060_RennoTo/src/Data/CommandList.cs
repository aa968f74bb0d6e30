using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RennoTo.Data
{
    [Serializable]
    public sealed class CommandList
        : DataForSendBase<CommandList>
        , IEnumerable<CommandForSend>
    {
        private List<CommandForSend> _list
            = new List<CommandForSend>();
        public int Count => _list.Count;

        /// <summary>
        /// 値の比較を行います。
        /// </summary>
        /// <param name="data">比較対象のデータ</param>
        /// <returns>一致する場合は True</returns>
        public override bool EqualsCore(CommandList data)
        {
            // Both sides are enumerated through the filtered enumerator, so invalid entries are
            // ignored on either side.
            return this.SequenceEqual(data);
        }

        /// <summary>
        /// コマンドをリストに追加します。
        /// </summary>
        public void Add(CommandForSend commandForSend)
        {
            _list.Add(commandForSend);
        }

        /// <summary>
        /// Commands with a null or empty Command are skipped when enumerated and so never reach the
        /// JSON.
        /// </summary>
        public IEnumerator<CommandForSend> GetEnumerator()
        {
            foreach(var command in _list)
            {
                if(!command.IsInvalidObject())
                {
                    yield return command;
                }
            }
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
