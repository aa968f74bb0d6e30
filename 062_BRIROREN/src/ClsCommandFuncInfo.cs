/*
 * Stores three function strings in one fixed array, exposed as Func1 to Func3.
 */
namespace BRIROREN
{
    public class ClsCommandFuncInfo
    {
        /// <summary>
        /// The length is fixed at three, one slot per property, and each slot is null until its
        /// property is set.
        /// </summary>
        private string[] _commandFuncStr = new string[3];

        public string Func1
        {
            get { return _commandFuncStr[0]; }
            set { _commandFuncStr[0] = value; }
        }
        public string Func2
        {
            get { return _commandFuncStr[1]; }
            set { _commandFuncStr[1] = value; }
        }
        public string Func3
        {
            get { return _commandFuncStr[2]; }
            set { _commandFuncStr[2] = value; }
        }
    }
}
