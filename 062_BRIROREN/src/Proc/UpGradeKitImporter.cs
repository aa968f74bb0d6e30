using System;
using System.Collections.Generic;
using System.IO;

namespace BRIROREN.Proc
{
    /// <summary>
    /// アップグレードキット（*.ugk）の読込。
    /// キットは提供元が暗号化して配布する購入品で、その復号鍵はこのプログラムに含まれない。
    /// そのため、ファイルの確認（存在、アクセス権、パス長）の後の復号は常に失敗
    /// （FailDec）となり、キットによる登録は行われない。
    /// </summary>
    public class UpGradeKitImporter : ExtraImporterBase
    {
        /// <summary>読込結果</summary>
        public enum EnuUpGradeKitImportResult
        {
            Success,
            FailDec,
            ReadFailorBadIpAddress,
            BufferOver,
            RegisterOver,
            DuplicateIpAddressAll,
            AccessDenied,
            PathTooLong,
            FileNotFound,
            Other,
            UnknownError,
        }

        /// <summary>キットに含まれる1台分の登録結果</summary>
        public class ClsUgkInfo
        {
            public string IPAddress { get; set; } = string.Empty;
            public bool ImportResult { get; set; }
        }

        /// <summary>読込状況の通知（処理中か、進捗、総数）</summary>
        public delegate void UpgradeKitStateEventHandler(bool processing, int now, int max);

        public event UpgradeKitStateEventHandler UpgradeKitState = delegate { };

        private List<ClsUgkInfo> _importerList = new List<ClsUgkInfo>();

        /// <summary>直近の読込で得た登録結果</summary>
        public List<ClsUgkInfo> GetImporterList
        {
            get { return _importerList; }
        }

        /// <summary>Other を返したときの例外</summary>
        public Exception LastException { get; private set; }

        public UpGradeKitImporter(ClsBRIRORENDataControl brirorenDataControl)
            : base(brirorenDataControl)
        {
        }

        /// <summary>
        /// キットを読み込み、含まれる機器を EWS 登録する。
        /// </summary>
        /// <param name="path">キットのパス</param>
        /// <param name="ewsRegistInfo">EWS 登録情報</param>
        /// <param name="registMax">登録可能台数</param>
        public EnuUpGradeKitImportResult ImportFile(string path, EWSRegistInfo ewsRegistInfo, int registMax)
        {
            _importerList = new List<ClsUgkInfo>();
            LastException = null;
            try
            {
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    return EnuUpGradeKitImportResult.FileNotFound;
                }
                UpgradeKitState(true, 0, 1);
                byte[] kit = File.ReadAllBytes(path);
                if (kit.Length == 0)
                {
                    return EnuUpGradeKitImportResult.ReadFailorBadIpAddress;
                }
                UpgradeKitState(true, 1, 1);

                // No decryption key for upgrade kits ships with the program.
                return EnuUpGradeKitImportResult.FailDec;
            }
            catch (PathTooLongException)
            {
                return EnuUpGradeKitImportResult.PathTooLong;
            }
            catch (UnauthorizedAccessException)
            {
                return EnuUpGradeKitImportResult.AccessDenied;
            }
            catch (Exception ex)
            {
                LastException = ex;
                return EnuUpGradeKitImportResult.Other;
            }
            finally
            {
                UpgradeKitState(false, 0, 0);
            }
        }
    }
}
