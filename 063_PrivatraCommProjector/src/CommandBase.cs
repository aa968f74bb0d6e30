namespace Privatra.Comm.Projector
{
    /// <summary>
    /// Base of every projector command. A communication class sends it and hands the reply back,
    /// and the command keeps what it read.
    /// </summary>
    public abstract class CommandBase
    {
        /// <summary>
        /// True once the reply was read into the command's values.
        /// </summary>
        protected bool _valid = false;

        /// <summary>
        /// True when the device answered the command with an error.
        /// </summary>
        protected bool _isError = false;

        /// <summary>
        /// An optional command may fail (device error, no answer on its protocol) without failing
        /// the other commands sent with it.
        /// </summary>
        public bool Option { get; set; }

        public bool Valid { get { return _valid; } }

        public bool IsError { get { return _isError; } }

        /// <summary>
        /// Clears the result of an earlier send.
        /// </summary>
        internal virtual void ResetResult()
        {
            _valid = false;
            _isError = false;
        }

        /// <summary>
        /// Marks the command as refused by the device.
        /// </summary>
        internal void SetDeviceError()
        {
            _valid = false;
            _isError = true;
        }
    }
}
