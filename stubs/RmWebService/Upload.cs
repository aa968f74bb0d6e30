// Stand-in for the remote-maintenance server (RMWebService): one upload as it was received and kept.
using System;

namespace RmWebService
{
    public sealed class Upload
    {
        public Upload(string command, string contentType, byte[] body, string filePath)
        {
            Command = command;
            ContentType = contentType;
            Body = body;
            FilePath = filePath;
            ReceivedAt = DateTime.Now;
        }

        /// <summary>Last part of the path, e.g. InitialSend, DataSend, KeepAlive, LogDataSend, ProgramDataSend.</summary>
        public string Command { get; }

        public string ContentType { get; }

        public byte[] Body { get; }

        /// <summary>File under the data directory that holds the body.</summary>
        public string FilePath { get; }

        public DateTime ReceivedAt { get; }

        public string BodyText => System.Text.Encoding.UTF8.GetString(Body);
    }
}
