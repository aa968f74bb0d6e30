/*
 * Holds a list of prohibited IDs, each wrapped in a ProhibitionID object holding one string.
 * Neither class checks its input: IDs are stored as given, duplicates are kept, and the list
 * setter accepts null.
 */
using System.Collections.Generic;

namespace TALTEREL.Configuration
{
    /// <summary>
    /// 使用禁止IDの設定
    /// </summary>
    [System.Serializable]
    public class ProhibitionID
    {
        /// <summary>IDを保持する</summary>
        private string _iD = string.Empty;


        /// <summary>
        /// IDを設定する
        /// </summary>
        public string ID
        {
            get { return _iD; }
            set { _iD = value; }
        }
    }
    /// <summary>
    /// 使用禁止IDの設定
    /// </summary>
    [System.Serializable]
    public class ProhibitionIDConfig
    {
        /// <summary>保持するリスト</summary>
        private List<ProhibitionID> _prohibitionIDList = new List<ProhibitionID>();


        /// <summary>
        /// 使用禁止IDリストを設定する
        /// </summary>
        public List<ProhibitionID> ProhibitionIDList
        {
            // The getter returns the stored list itself, so callers can add or remove IDs in
            // place.
            get { return _prohibitionIDList; }
            set { _prohibitionIDList = value; }
        }
    }
}
