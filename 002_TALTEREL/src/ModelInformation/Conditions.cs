using System;
using System.Collections.Generic;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.ModelInformation
{
    /// <summary>
    /// 閾値条件セット。
    /// One threshold conditions file: the rules in file order, each a threshold that applies when
    /// all of its data conditions hold for the device.
    /// </summary>
    [Serializable]
    public class Conditions
    {
        private List<ConditionalValue> _list = new List<ConditionalValue>();

        /// <summary>Set id (with the definition set prefix) that parts definitions refer to.</summary>
        public string Id { get; set; } = string.Empty;

        public List<ConditionalValue> List
        {
            get { return _list ?? new List<ConditionalValue>(); }
            set { _list = value ?? new List<ConditionalValue>(); }
        }

        /// <summary>
        /// The first rule whose conditions all hold for the device; false with a null value when
        /// none does.
        /// </summary>
        public bool IsMatch(DeviceInfoBase device, out ConditionalValue value)
        {
            value = List.Find(item => item.IsMatch(device));
            return value != null;
        }

        /// <summary>The threshold (Value) of the first rule that holds; 0 when none does.</summary>
        public bool IsMatch(DeviceInfoBase device, out double threshold)
        {
            ConditionalValue value;
            bool isMatch = IsMatch(device, out value);
            threshold = isMatch ? value.Value : 0;
            return isMatch;
        }
    }

    /// <summary>
    /// 閾値条件（1行）。
    /// </summary>
    [Serializable]
    public class ConditionalValue
    {
        private List<ProjectorDataCondition> _conditions = new List<ProjectorDataCondition>();

        public double Value { get; set; }

        public double Value2 { get; set; }

        public double WarningLevel { get; set; }

        public List<ProjectorDataCondition> Conditions
        {
            get { return _conditions ?? new List<ProjectorDataCondition>(); }
            set { _conditions = value ?? new List<ProjectorDataCondition>(); }
        }

        public bool IsMatch(DeviceInfoBase device)
        {
            return Conditions.TrueForAll(item => item.IsMatch(device));
        }
    }

    /// <summary>
    /// 機器データの条件。
    /// Compares the value of one internal data of the device with Value.
    /// </summary>
    [Serializable]
    public class ProjectorDataCondition
    {
        public InternalDataId DataId { get; set; }

        public ConditionalOperator Operator { get; set; }

        public string Value { get; set; } = string.Empty;

        /// <summary>
        /// Any holds always; every other operator needs the device to hold a valid value of DataId.
        /// </summary>
        public bool IsMatch(DeviceInfoBase device)
        {
            if (Operator == ConditionalOperator.Any) { return true; }

            ProjectorInternalData data = device?.GetData(DataId);
            if (data == null || !data.IsValueValid) { return false; }

            string text = data.ToValueString();
            double number, limit;
            switch (Operator)
            {
                case ConditionalOperator.Equals:
                    return text.Equals(Value);
                case ConditionalOperator.GreaterThan:
                    return double.TryParse(text, out number) && double.TryParse(Value, out limit) && number > limit;
                case ConditionalOperator.LessThan:
                    return double.TryParse(text, out number) && double.TryParse(Value, out limit) && number < limit;
                case ConditionalOperator.StartsWith:
                    return text.StartsWith(Value, StringComparison.Ordinal);
                case ConditionalOperator.EndsWith:
                    return text.EndsWith(Value, StringComparison.Ordinal);
                default:
                    return false;
            }
        }
    }
}
