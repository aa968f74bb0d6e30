/*
 * Turns a list of feature names into a dism.exe command line that enables them on the running
 * system, and leaves running the tool to the base class.
 */
using System.Collections.Generic;

namespace WindowsFunctionEnabler {
    internal class WindowsFunctionEnabler : DosCommandBase {
        private const string _args = "/online /Enable-Feature{0}";
        private List<string> _function = new List<string>();

        public WindowsFunctionEnabler() {
            Command = "dism.exe";
        }

        public List<string> Function {
            set {
                _function = value;
                Arguments = string.Format(_args, setArguments());
            }
        }

        /// <summary>
        /// Each name adds " /featurename:X", so ["A","B"] yields "/online /Enable-Feature
        /// /featurename:A /featurename:B". An empty list leaves only the prefix.
        /// </summary>
        private string setArguments() {
            var result = string.Empty;
            foreach (var func in _function) {
                result = $"{result} /featurename:{func}";
            }
            return result;
        }
    }
}
