using System;

namespace BRIROREN
{
    /// <summary>
    /// Misalignment of one piece of equipment in a CUK adjustment result (filled from the service's
    /// TALTEREL.RemoteInterface.Data.Misalignment)
    /// </summary>
    public class Misalignment
    {
        private string _equipment;
        public string Equipment
        {
            get { return _equipment; }
            set { _equipment = value; }
        }
        private double _x;
        public double X
        {
            get { return _x; }
            set { _x = value; }
        }
        private double _y;
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }
    }

    /// <summary>
    /// Detail body of a limit notification
    /// </summary>
    public class LimitNotificationDetails
    {
        private CUKMessageResource _messages;
        public CUKMessageResource Messages
        {
            get { return _messages; }
            set { _messages = value; }
        }
    }
}
