/*
 * Defines a value-type set of check reasons whose integer Value is passed unchanged to the native
 * check: Regular 0, ModifiedTime 1, ServiceStarted 2, ServiceStopped 3. Equality, hashing and the
 * == and != operators compare only Value.
 */
using System;

namespace RmLMService.LicenseChecker
{
    /// <summary>
    /// 各理由ごとにライセンスチェックを呼び出す
    /// </summary>
    public struct CheckReason : IEquatable<CheckReason>
    {
        private CheckReason(int value)
        {
            Value = value;
        }

        /// <summary>
        /// Each property builds a new instance; comparisons still match because equality is decided
        /// by Value alone.
        /// </summary>
        public static CheckReason Regular
        {
            get
            {
                return new CheckReason(0);
            }
        }

        public static CheckReason ModifiedTime
        {
            get
            {
                return new CheckReason(1);
            }
        }

        public static CheckReason ServiceStarted
        {
            get
            {
                return new CheckReason(2);
            }
        }

        public static CheckReason ServiceStopped
        {
            get
            {
                return new CheckReason(3);
            }
        }

        /// <summary>
        /// default(CheckReason) also has Value 0 and therefore equals Regular.
        /// </summary>
        public int Value { get; }

        public override bool Equals(object obj)
        {
            // Any object other than a boxed CheckReason, including null, compares unequal.
            if (obj != null && obj is CheckReason)
            {
                CheckReason checkReason = (CheckReason)obj;
                return Equals(checkReason);
            }

            return false;
        }

        public bool Equals(CheckReason other)
        {
            return Value == other.Value;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }

        public static bool operator ==(CheckReason left, CheckReason right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(CheckReason left, CheckReason right)
        {
            return !(left == right);
        }
    }
}
