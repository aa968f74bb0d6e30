/*
 * Describes one projector error as a type, a detail message ID, a list of procedure message IDs, a
 * numeric value and a list of sub statuses. It also supplies the static lookups that turn an SOS
 * error number or a no-signal control mode into those message IDs. When isFp is true, each lookup
 * puts the FP prefixes in front of the IDs it returns. Count walks the sub-status tree to size a
 * display. Equals compares two statuses by type, IDs and sub statuses only, which is what the list
 * diff in ProjectorStatus uses to tell added errors from recovered ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALTEREL.ModelInformation;
using System.Xml.Serialization;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// プロジェクタのエラー状態
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(ErrorStatusSelfCheckBit))]
    [XmlInclude(typeof(ErrorStatusContinuousOperation))]
    public partial class ErrorStatus
    {
        public const string DISCONNECTED_DETAIL_MSG_ID = "NW0001";

        public static readonly string[] DISCONNECTED_PROC_MSG_ID = new string[] { "NW0001", "NW0002", "NW0003" };

        public const string DIO_DETAIL_MSG_ID = "DIO0001";

        public static readonly string[] DIO_PROC_MSG_ID = new string[] 
        { "DIO0001", "DIO0002", "DIO0003" };

        public const string DIO_POPUP_DETAIL_MSG_ID = "DIO0002";
        public static readonly string[] DIO_POPUP_PROC_MSG_ID = new string[] 
        { "DIO0004", "DIO0005" };

        public const string FP_DETAIL_MSG_PREFIX = "FP_DM_";
        public const string FP_PROC_MSG_PREFIX = "FP_PM_";

        public const string SOS_DETAIL_MSG_ID = "SOS0001";
        /// <summary>
        /// Keys are five-digit, zero-padded error numbers matched as exact strings, so "1" finds no
        /// entry.
        /// </summary>
        public static readonly Dictionary<string, string> SOS_PROC_MSG_ID = new Dictionary<string, string>()
        {
            { "00001" , "SOS0001" },
            { "00002" , "SOS0002" },
            { "00003" , "SOS0003" },
            { "00004" , "SOS0004" },
            { "00005" , "SOS0005" },
            { "00006" , "SOS0006" },
            { "00007" , "SOS0007" },
            { "00008" , "SOS0008" },
            { "00009" , "SOS0009" },
            { "00010" , "SOS0010" },
            { "00011" , "SOS0011" },
            { "00012" , "SOS0012" },
            { "00013" , "SOS0013" },
            { "00014" , "SOS0014" },
            { "00015" , "SOS0015" },
        };
        /// <summary>
        /// Returns false with both outputs null when errorNo is not a key; a null errorNo makes
        /// ContainsKey throw ArgumentNullException. Every known number shares one detail ID and
        /// only the procedure ID varies: "00003" with isFp true gives "FP_DM_SOS0001" and
        /// "FP_PM_SOS0003".
        /// </summary>
        public static bool GetSosMessageId(string errorNo, bool isFp, out string detailMessageId, out string procMessageId)
        {
            detailMessageId = null;
            procMessageId = null;

            if (!SOS_PROC_MSG_ID.ContainsKey(errorNo))
            {
                return false;
            }

            detailMessageId = (isFp ? FP_DETAIL_MSG_PREFIX : string.Empty) + SOS_DETAIL_MSG_ID;
            procMessageId = (isFp ? FP_PROC_MSG_PREFIX : string.Empty) + SOS_PROC_MSG_ID[errorNo];
            return true;
        }

        public static string GetSosDetailMessageId(bool isFp)
        {
            return (isFp ? FP_DETAIL_MSG_PREFIX : string.Empty) + SOS_DETAIL_MSG_ID;
        }

        /// <summary>
        /// Returns one procedure ID per map entry, each with the same prefix choice, for callers
        /// that need the whole set rather than one number's ID.
        /// </summary>
        public static string[] GetSosProcMessageId(bool isFp)
        {
            return new List<string>(SOS_PROC_MSG_ID.Values).ConvertAll<string>(
                delegate (string item) { return (isFp ? FP_PROC_MSG_PREFIX : string.Empty) + item; }).ToArray();
        }

        public const string NSC_HOTPLUG_DETAIL_MSG_ID = "NSC0001";
        public const string NSC_HOTPLUG_PROC_MSG_ID = "NSC0001";

        public const string NSC_POWEROFF_DETAIL_MSG_ID = "NSC0002";
        public const string NSC_POWEROFF_PROC_MSG_ID = "NSC0002";

        public const string NSC_POWERON_DETAIL_MSG_ID = "NSC0003";
        public const string NSC_POWERON_PROC_MSG_ID = "NSC0003";

        public static bool GetNoSignalControlMessageId(SignalControlMode mode, bool isFp, out string detailMessageId, out string procMessageId)
        {
            detailMessageId = null;
            procMessageId = null;

            // The flags are tested in a fixed order, ConnectionStandby, then PowerOFF, then
            // PowerON, and the first one set wins: a mode holding both PowerOFF and PowerON yields
            // NSC0002.
            if (SignalControlMode.ConnectionStandby == (mode & SignalControlMode.ConnectionStandby))
            {
                detailMessageId = NSC_HOTPLUG_DETAIL_MSG_ID;
                procMessageId = NSC_HOTPLUG_PROC_MSG_ID;
            }
            else if (SignalControlMode.PowerOFF == (mode & SignalControlMode.PowerOFF))
            {
                detailMessageId = NSC_POWEROFF_DETAIL_MSG_ID;
                procMessageId = NSC_POWEROFF_PROC_MSG_ID;
            }
            else if (SignalControlMode.PowerON == (mode & SignalControlMode.PowerON))
            {
                detailMessageId = NSC_POWERON_DETAIL_MSG_ID;
                procMessageId = NSC_POWERON_PROC_MSG_ID;
            }
            else
            {
                // No tested flag is set: return false and leave both outputs null, with no prefix
                // applied.
                return false;
            }

            // The prefix is added after the branch so all three cases get the same FP handling.
            detailMessageId = (isFp ? FP_DETAIL_MSG_PREFIX : string.Empty) + detailMessageId;
            procMessageId = (isFp ? FP_PROC_MSG_PREFIX : string.Empty) + procMessageId;

            return true;
        }

        private ErrorType _type;

        private string _detailMessageId;

        private List<string> _procedureMessageId = new List<string>();

        private List<ErrorStatus> _subStatusList = new List<ErrorStatus>();

        /// <summary>エラーの種類</summary>
        public ErrorType Type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>類詳細メッセージ列挙</summary>
        public string DetailMessageId
        {
            get { return _detailMessageId; }
            set { _detailMessageId = value; }
        }
        /// <summary>処置メッセージ列挙</summary>
        public List<string> ProcedureMessageId
        {
            // A null field, which the constructors allow since they store the passed list as is,
            // yields a new empty list that is not stored, so items added to it are lost.
            get { return _procedureMessageId ?? new List<string>(); }
            set { _procedureMessageId = value ?? new List<string>(); }
        }

        /// <summary>詳細メッセージ</summary>
        private ErrorStatusValue _value = new ErrorStatusValue();
        /// <summary>詳細メッセージ</summary>
        public ErrorStatusValue Value
        {
            get { return _value; }
            set { _value = value; }
        }

        //エラー状態の元となる取得情報
        private ErrorReadInfo _errorReadInfo = new ErrorReadInfo();

        public ErrorReadInfo ErrorReadInfo
        {
            get { return _errorReadInfo; }
            set { _errorReadInfo = value; }
        }

        /// <summary>
        /// 下位ステータス
        /// </summary>
        public List<ErrorStatus> SubStatusList
        {
            // Same null rule as ProcedureMessageId: an empty list returned for a null field is not
            // kept.
            get { return _subStatusList ?? new List<ErrorStatus>(); }
            set { _subStatusList = value ?? new List<ErrorStatus>(); }
        }

        //エラー種類数（並べたときの行数を算出するのに使用する。下位ステータスを持つときには下位数の合計、それ以外は１となる）
        [XmlIgnore]
        public int Count
        {
            get
            {
                // A leaf status counts as 1 and a parent counts the sum of its subs, recursively:
                // one leaf sub plus one sub holding three leaves gives 1 + 3 = 4 rows.
                int count = 0;
                foreach (ErrorStatus item in _subStatusList)
                {
                    count += item.Count;
                }
                if (count == 0) { count = 1; }
                return count;
            }
        }


        /// <summary>初期化</summary>
        protected ErrorStatus() { }

        /// <summary>
        /// Each shorter constructor forwards to the next, filling in an empty procedure list and
        /// then a new ErrorStatusValue.
        /// </summary>
        public ErrorStatus(ErrorType type, string detailMessageId)
            : this(type, detailMessageId, new List<string>()) { }

        public ErrorStatus(ErrorType type, string detailMessageId, List<string> procedureMessageId)
            : this(type, detailMessageId, procedureMessageId, new ErrorStatusValue()) { }

        public ErrorStatus(ErrorType type, string detailMessageId, List<string> procedureMessageId, ErrorStatusValue statusValue)
        {
            _type = type;
            _detailMessageId = detailMessageId;
            _procedureMessageId = procedureMessageId;
            _value = statusValue;
        }

        /// <summary>
        /// 等価判定
        /// </summary>
        public bool Equals(ErrorStatus status)
        {

            // Cheap checks first: a differing type or detail ID, or differing counts of procedure
            // IDs or sub statuses, end the test early. ErrorReadInfo takes no part.
            if ((status.Type != _type) ||
                (status.DetailMessageId != _detailMessageId) ||
                (status.ProcedureMessageId.Count != _procedureMessageId.Count) ||
                (status.SubStatusList.Count != _subStatusList.Count))
            {
                return false;
            }

            // Procedure IDs are matched by presence, so order does not matter; each of this
            // instance's IDs is looked up in the other list.
            foreach (string procedureId in _procedureMessageId)
            {
                if (!status.ProcedureMessageId.Contains(procedureId))
                {
                    return false;
                }
            }

            // Sub statuses are matched recursively with this same Equals, in any order.
            foreach (ErrorStatus sub in _subStatusList)
            {
                if (!status.SubStatusList.Exists(delegate(ErrorStatus item)
                { return item.Equals(sub); }))
                {
                    return false;
                }
            }

            // 値に関しては問わないこととする。

            return true;

        }
    }
}
