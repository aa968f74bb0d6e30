/*
 * Pipe request as JSON: method name, arguments, and each argument's type name.
 */
using System;

namespace NamedPipe.Data
{
    [Serializable()]
    internal class SendData
    {
        public string MethodName { get; set; } = string.Empty;
        public object[]? Value { get; set; }
        public string[]? ValueType { get; set; }

    }
}
