using System;

namespace NamedPipe.Data
{
    /// <summary>
    /// Reply of a two-way request: the handler's return values with their type names, or the
    /// message of the exception that the handler threw.
    /// </summary>
    [Serializable()]
    internal class ResultData
    {
        public string? Message { get; set; }
        public object[]? Value { get; set; }
        public string[]? ValueType { get; set; }
    }
}
