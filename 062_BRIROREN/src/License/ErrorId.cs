namespace BRIROREN.License
{
    /// <summary>エラーの分類IDを表す。</summary>
    public enum ErrorId
    {
        /// <summary>Canceled</summary>
        Canceled                          = -2,

        /// <summary>未定義のエラー。</summary>
        Undefined                         = -1,

        /// <summary>成功。</summary>
        Success                           =  0,

        /// <summary>予約。使用不可。(実際には入らない)</summary>
        __InterfaceError                  = 0x00000100,

        /// <summary>コアのデジタル署名と不一致。</summary>
        UnmatchInterfaceDigitalSign       = 0x00000101,

        /// <summary>コアが見つからない。</summary>
        CoreDllNotFound                   = 0x00000102,

        /// <summary>コアのAPI呼び出しに失敗。</summary>
        CoreDllCallFailed                 = 0x00000103,

        /// <summary>コアが見つからない。</summary>
        InterfaceDllNotFound              = 0x00000104,

        /// <summary>コアのAPI呼び出しに失敗。</summary>
        InterfaceDllCallFailed            = 0x00000105,

        /// <summary>予約。使用不可。(実際には入らない)</summary>
        OtherIOError                      = 0x00000111,

        /// <summary>入力メモリ配列アクセスエラー。</summary>
        InputArrMemoryError               = 0x00000112,

        /// <summary>出力メモリ配列アクセスエラー。</summary>
        OutputArrMemoryError              = 0x00000114,

        /// <summary>出力メモリサイズ不一致。</summary>
        OutputSizeError                   = 0x00000115,


        /// <summary>コアでは除外。使用不可。(実際には入らない)</summary>
        __CoreError                       = 0x00000200,

        /// <summary>コアのデジタル署名と不一致。</summary>
        UnmatchCoreDigitalSign            = 0x00000201,

        /// <summary>入出力時のエラー。</summary>
        InputOutputError                  = 0x00000202,

        /// <summary>メモリ確保のエラー。</summary>
        BadAllocError                     = 0x00000204,

        /// <summary>Json解析エラー</summary>
        BadJsonFormat                     = 0x00000205,

        /// <summary>Json入力誤り</summary>
        BadJsonInput                      = 0x00000206,

        /// <summary>アクティベーションファイルフォーマットエラー</summary>
        BadActivationFileFormat           = 0x00000207,


        /// <summary>コアでは除外。使用不可。(実際には入らない)</summary>
        __CoreError_LicenseFileError      = 0x00000210,

        /// <summary>ライセンスファイルの読込に失敗した。</summary>
        LicenseFileReadFailed             = 0x00000211,

        /// <summary>ライセンスファイルの書込に失敗した。</summary>
        LicenseFileWriteFailed            = 0x00000212,

        /// <summary>キーファイルの読込に失敗した。</summary>
        KeyFileReadFailed                 = 0x00000213,

        /// <summary>キーファイルの書込に失敗した。</summary>
        KeyFileWriteFailed                = 0x00000214,

        /// <summary>アクティベーションファイルの読込に失敗した。</summary>
        ActivationFileReadFailed          = 0x00000215,


        /// <summary>コアでは除外。使用不可。(実際には入らない)</summary>
        __CoreError_EncryptError          = 0x00000220,

        /// <summary>暗号化を行う関数の呼び出しに失敗した。</summary>
        EncryptFunctionCallError          = 0x00000221,

        /// <summary>ハッシュ値の計算に失敗。</summary>
        HashError                         = 0x00000222,

        /// <summary>暗号化失敗。</summary>
        EncryptError                      = 0x00000223,

        /// <summary>復号化失敗。</summary>
        DecryptError                      = 0x00000224,

        /// <summary>BASE64エンコードエラー</summary>
        Base64EncodingError               = 0x00000225,

        /// <summary>BASE64デコードエラー</summary>
        Base64DecodingError               = 0x00000226,


        /// <summary>コアでは除外。使用不可。(実際には入らない)</summary>
        __CoreError_FunctionError         = 0x00000220,

        /// <summary>指定されたライセンス発行依頼ファイルは存在しない。</summary>
        InputRequestItemNotExists         = 0x00000231,

        /// <summary>システム時刻エラー error</summary>
        TimeMismatch                      = 0x00000232,

        /// <summary>コンピュータID不一致</summary>
        ComputerMismatch                  = 0x00000233,

        /// <summary>規定回数を超えて認証が失敗した。</summary>
        OverAttemptLimit                  = 0x00000234,

        /// <summary>ライセンス認証エラー</summary>
        ActivationError                   = 0x00000235,

        /// <summary>ライセンス倉庫上限エラー</summary>
        LicenseWarehouseOverflow          = 0x00000236,
        
        /// <summary>ライセンス重複エラー</summary>
        LicenseExisted                    = 0x00000237,

        /// <summary>PJAW専用エラー：機能ライセンスの認証の際に使用する。クレデンシャル管理へのアクセスエラー</summary>
        ComputerIdUnattainable            = 0x00000241,

        /// <summary>PJAW専用エラー：機能ライセンスの認証の際に使用する。クレデンシャル管理へのアクセスエラー</summary>
        CredentialManagerAccessErr        = 0x00000242,

        /// <summary>OS時刻不正</summary>
        OsTimeChanged                     = 0x00000243,
    }
}
