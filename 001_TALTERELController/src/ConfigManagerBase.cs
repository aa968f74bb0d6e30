using System;
using TALTEREL.DataAccesser;

namespace TALTEREL.Controller
{
    /// <summary>
    /// 単一ファイルのコンフィグ管理クラスの基底クラス
    /// (派生クラスが _Initialize で _accessor を用意し、Load/Save で _config を読み書きする)
    /// </summary>
    /// <typeparam name="T">コンフィグの型</typeparam>
    public abstract class ConfigManagerBase<T> where T : class, new()
    {
        #region メンバ変数

        /// <summary>コンフィグ</summary>
        protected T _config = new T();

        /// <summary>ファイルアクセサ</summary>
        protected XmlFileAccess<T> _accessor;

        #endregion

        #region メソッド

        /// <summary>アクセサを初期化する</summary>
        protected abstract void _Initialize();

        /// <summary>
        /// ファイルからコンフィグを読み込む。読めない、または空の場合は false で、_config はそのまま。
        /// </summary>
        protected bool Load()
        {
            try
            {
                T data;
                if (_accessor != null && _accessor.GetData(out data) && data != null)
                {
                    _config = data;
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            return false;
        }

        /// <summary>コンフィグをファイルに書き込む</summary>
        protected bool Save()
        {
            try
            {
                return _accessor != null && _accessor.SetData(_config);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                return false;
            }
        }

        #endregion
    }
}
