/*
 * Data types for license activation. They cover the DataContract classes for JSON exchanged during
 * setup, a LicenseType that carries a name, helpers that turn license states and input errors into
 * display text, and SetupResult, which wraps the status code returned by a separate DLL.
 * LicenseSetupInfo and LicenseSetupInfoPlus carry the activation code, license type, period,
 * remaining attempts and an array of JsonLicenseInfo; the Plus variant adds location and
 * credential fields and an SWA750 array. SetupResult derives its success, cancel and error flags
 * from a single ErrorId and picks a localized message through ClsZendaRa.GetString.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using BRIROREN.Resource;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace BRIROREN.License
{
    /// <summary>
    /// Only members marked DataMember take part in data contract serialization; the Name arguments
    /// fix the JSON keys.
    /// </summary>
    [DataContract]
    public class LicenseSetupInfo
    {
        [DataMember]
        public string ActivationCode { get; set; }
        [DataMember]
        public LicenseType LicenseType { get; set; }
        [DataMember]
        public DateTime StartDate { get; set; }
        [DataMember]
        public DateTime EndDate { get; set; }
        [DataMember(Name = "RemainingAttempts")]
        public int RemainingAttempts { get; set; }
        [DataMember(Name = "UnavailableUntil")]
        public string UnavailableUntil { get; set; }
        [DataMember(Name = "License")]
        public JsonLicenseInfo[] License { get; set; }
    }

    /// <summary>
    /// One element of the License array. Dates are kept as strings and Status and Type as plain
    /// integers, with no conversion in this code.
    /// </summary>
    public class JsonLicenseInfo
    {
        public string EndDate { get; set; }
        public string StartDate { get; set; }
        public int Status { get; set; }
        public int Type { get; set; }
        public string TypeName { get; set; }
    }

    #region 追加アクチベーション対応

    public class LicenseSetupInfoPlus
    {
        [DataMember]
        public string ActivationCode { get; set; }
        [DataMember]
        public LicenseType LicenseType { get; set; }
        [DataMember]
        public DateTime StartDate { get; set; }
        [DataMember]
        public DateTime EndDate { get; set; }
        [DataMember]
        public string LocationID { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string URL { get; set; }
        [DataMember(Name = "RemainingAttempts")]
        public int RemainingAttempts { get; set; }
        [DataMember(Name = "UnavailableUntil")]
        public string UnavailableUntil { get; set; }
        [DataMember(Name = "License")]
        public JsonLicenseInfo[] License { get; set; }
        [DataMember(Name = "SWA750")]
        public Swa750Info[] SWA750 { get; set; }
    }

    /// <summary>
    /// One entry of the SWA750 array, holding the same location and credential fields that
    /// LicenseSetupInfoPlus has at top level.
    /// </summary>
    public class Swa750Info
    {
        public string LocationID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string URL { get; set; }
    }
    #endregion

    /// <summary>
    /// Immutable pair of id and name; ToString returns Name, so formatting or listing an instance
    /// shows the name.
    /// </summary>
    public class LicenseType
    {
        public int Id { get; }
        public string Name { get; }

        public LicenseType(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class LicenseStatusInfo
    {
        public LicenseStatus Status { get; set; }
        public LicenseType LicenseType { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    // アクティベーション取得時 接続先SLMIF・認証情報格納クラス
    public class LocationInfo
    {
        public string LocationID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ServerAddress { get; set; }
    }

    /// <summary>
    /// ToDisplayString maps the three named states and returns "None" for every other LicenseStatus
    /// value.
    /// </summary>
    public static class EnumExtentions
    {
        public static string ToDisplayString(this LicenseStatus s)
        {
            switch (s)
            {
                case LicenseStatus.PreUse: return "Pre-use";
                case LicenseStatus.Active: return "Active";
                case LicenseStatus.Expired: return "Expired";
                default: return "None";
            }
        }
    }

    public class SetupLicenseInput
    {
        public enum LicenseInputError
        {
            None = 0,
            StartDateInvalid,
            EndDateInvalid,
            EndDateAfterStartDateInvalid,
            EndDate10YearsInvalid,
            ActivationCodeEmpty,
            ActivationCodeInvalid
        };

        /// <summary>
        /// Both activation-code errors share one message; None yields string.Empty.
        /// </summary>
        public static string GetMessage(LicenseInputError _result)
        {
            if (_result == LicenseInputError.ActivationCodeEmpty
               || _result == LicenseInputError.ActivationCodeInvalid)
            {
                return ClsZendaRa.GetString("Msg.LicenseSettingForm.MessageActivationCodeInputInvalid");
            }
            else if (_result == LicenseInputError.StartDateInvalid)
            {
                return ClsZendaRa.GetString("Msg.LicenseSettingForm.MessageLicenseStartDateOutOfRange");
            }
            else if (_result == LicenseInputError.EndDateInvalid)
            {
                return ClsZendaRa.GetString("Msg.LicenseSettingForm.MessageLicenseEndDateOutOfRange");
            }
            else if (_result == LicenseInputError.EndDateAfterStartDateInvalid)
            {
                return ClsZendaRa.GetString("Msg.LicenseSettingForm.MessageLicenseEndDateAfterStartDate");
            }
            else if (_result == LicenseInputError.EndDate10YearsInvalid)
            {
                return ClsZendaRa.GetString("Msg.LicenseSettingForm.MessageLicenseEndDate10YearsInvalid");
            }
            return string.Empty;
        }
    }

    public class SetupResult
    {
        // 別DLLとやり取りするステータス
        public ErrorId ErrorId { get; set; }

        /// <summary>
        /// All three flags derive from ErrorId alone: Success and Canceled exclude each other, and
        /// every other code counts as an error.
        /// </summary>
        public bool IsSuccess => ErrorId == ErrorId.Success;
        public bool IsError => !IsSuccess && !IsCanceled;
        public bool IsCanceled => ErrorId == ErrorId.Canceled;

        // 認証できなかった場合の残認証試行回数
        public int? RemainingAttempts { get; set; }
        // 認証できなかった場合の認証試行規制解除時刻
        public DateTime? UnavailableUntil { get; set; }

        /// <summary>
        /// Used when the result is known locally; RemainingAttempts and UnavailableUntil stay null.
        /// </summary>
        public SetupResult(ErrorId errId)
        {
            ErrorId = errId;
        }

        // 別DLLからエラー戻り値をセットする
        public SetupResult(int errCd, int remain, string unavavailable)
        {
            // A code that is not defined in ErrorId becomes ErrorId.Undefined, so an unknown result
            // from the other DLL still counts as an error.
            ErrorId = Enum.IsDefined(typeof(ErrorId), errCd) ? (ErrorId)errCd : ErrorId.Undefined;
            // Attempt data is kept only for positive codes; for zero or negative codes both values
            // stay null, whatever remain and unavavailable hold.
            if (errCd > 0)
            {
                // Negative counts are clamped to 0, so -3 becomes 0 and the message never shows a
                // negative number.
                RemainingAttempts = Math.Max(0, remain);
                DateTime tmp;
                // The timestamp must be 14 digits in the yyyyMMddHHmmss form; a null, empty or
                // differently shaped string leaves UnavailableUntil null.
                if (DateTime.TryParseExact(unavavailable, "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out tmp))
                {
                    UnavailableUntil = tmp;
                }
            }
        }

        /// <summary>
        /// Both missing-DLL codes share one message. Any code without its own case, Success and
        /// Canceled included, gets the common error message.
        /// </summary>
        public string GetErrorMessage()
        {
            switch (ErrorId)
            {
                case ErrorId.CoreDllNotFound:
                case ErrorId.InterfaceDllNotFound:
                    return ClsZendaRa.GetString("Msg.LicenseSettingForm.MessageCoreDllNotFound");
                case ErrorId.TimeMismatch:
                    return ClsZendaRa.GetString("Msg.LicenseSettingForm.MessageTimeMismatch");
                case ErrorId.ComputerMismatch:
                    return ClsZendaRa.GetString("Msg.LicenseSettingForm.MessageComputerMismatch");
                case ErrorId.OverAttemptLimit:
                    // A null UnavailableUntil passes null to string.Format, which renders it as
                    // empty text in the message.
                    return string.Format(ClsZendaRa.GetString("Msg.LicenseSettingForm.MessageOverAttemptLimit"), UnavailableUntil?.ToString());
                case ErrorId.ActivationError:
                    // RemainingAttempts is passed as an int?; when it is null, the placeholder
                    // also renders empty.
                    return string.Format(ClsZendaRa.GetString("Msg.LicenseSettingForm.MessageActivationAuthenticationError"), RemainingAttempts);
                case ErrorId.LicenseWarehouseOverflow:
                    return ClsZendaRa.GetString("Msg.LicenseSettingForm.MessageLicenseWarehouseOverflow");
                case ErrorId.LicenseExisted:
                    return ClsZendaRa.GetString("Msg.LicenseSettingForm.MessageLicenseExisted");
                default:
                    return ClsZendaRa.GetString("Msg.LicenseSettingForm.MessageCommonError");
            }
        }
    }
}
