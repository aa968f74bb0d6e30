/*
 * Holds one command and its time for sending; equality and hashing both use those two fields.
 */
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    [Serializable]
    public class CommandForSend : DataForSendBase<CommandForSend>
    {
        /// <summary>
        /// インスタンスを生成する
        /// </summary>
        /// <param name="command">指示された処理</param>
        /// <param name="time">時刻</param>
        public CommandForSend(string command, string time)
        {
            Command = command;
            Time = time;
        }

        /// <summary>
        /// インスタンスを生成する
        /// </summary>
        public CommandForSend()
        {
        }

        [JsonPropertyName(nameof(Command))]
        public string Command { get; }

        [JsonPropertyName(nameof(Time))]
        public string Time { get; }

        public override bool EqualsCore(CommandForSend data)
        {
            return Command == data.Command &&
                Time == data.Time;
        }

        /// <summary>
        /// Hashes the same two fields that EqualsCore compares.
        /// </summary>
        public override int GetHashCode()
        {
            return (Command, Time).GetHashCode();
        }

        /// <summary>
        /// A null or empty Command marks the entry invalid, which includes any instance made by the
        /// parameterless constructor; CommandList's enumerator skips such entries.
        /// </summary>
        public bool IsInvalidObject()
        {
            return string.IsNullOrEmpty(Command);
        }
    }
}
