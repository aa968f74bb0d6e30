using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// ファイル送信情報
    /// </summary>
    [DataContract]
    public class FileResponse
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="err">結果コード</param>
        /// <param name="name">ファイル名</param>
        public FileResponse(ErrorId err, string name)
        {
            // There is no parameterless constructor. DataContractSerializer still reads this type,
            // because it creates instances without calling any constructor.
            this.Result = err;
            this.FileName = name;
        }

        /// <summary>
        /// 結果コード
        /// </summary>
        [DataMember]
        public ErrorId Result { get; set; }

        /// <summary>
        /// ファイル名
        /// </summary>
        [DataMember]
        public string FileName { get; set; }
    }
}
