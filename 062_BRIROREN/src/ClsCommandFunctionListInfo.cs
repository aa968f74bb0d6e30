/*
 * Describes one entry of a command-function list: a number, a command string and a memo. The
 * number starts at zero and both strings start empty, so none of them reads as null before
 * assignment.
 */
namespace BRIROREN
{
    public class ClsCommandFunctionListInfo
    {
        private int _commandFuncNumber = 0;
        private string _commandFuncStr = string.Empty;
        private string _commandMemoStr = string.Empty;

        public int CommandFunctionNumber
        {
            get { return _commandFuncNumber; }
            set { _commandFuncNumber = value; }
        }

        public string CommandFunctionStr
        {
            get { return _commandFuncStr; }
            set { _commandFuncStr = value; }
        }

        public string CommandMemoStr
        {
            get { return _commandMemoStr; }
            set { _commandMemoStr = value; }
        }
    }
}
