/*
 * Provides one shared ResourceManager that wraps a CommonResourceInfo bound to the "AwsResource"
 * resources of the executing assembly, used for strings, the localized font and culture changes.
 * Detail messages, procedure messages and parts names are looked up through
 * DefinitionManager.Instance. The two message getters fill macros in the fetched template from an
 * error status value via MacroStringReplacer, and return an empty string when replacement reports
 * failure.
 */
using System;
using System.Reflection;
using System.Drawing;

using TALTEREL.Definition;

namespace TALTEREL.Resource
{
	/// <summary>AwsResource情報保持管理クラス</summary>
	/// <remarks>
	/// 本クラスインスタンスは、外部で保有しない単一インスタンスモデル
	/// （シングルトンモデル）とする。
	///	AwsResourceリソースの情報(文字列、定義メッセージ)を取得する
    ///	リソースマネージャクラス
	/// </remarks>
	public class ResourceManager
    {
		/// <summary>
		/// The only instance state; it is set once in the constructor and then used by every caller
		/// reaching this object through Instance.
		/// </summary>
		private CommonResourceInfo _resourceInfo;

        /// <summary>シングルトンインスタンスの取得</summary>
        public static ResourceManager Instance
        {
            // The static initializer has already run by the time this getter is called, so the
            // value is the single instance the private constructor produced.
            get { return _instance; }
        }

        /// <summary>AwsResourceのリソース取扱オブジェクト</summary>
        public CommonResourceInfo ResourceInfo
        {
            get { return this._resourceInfo; }
        }

        /// <summary>コンストラクタ</summary>
        private ResourceManager()
        {
			// リソースを扱うための変数を生成
			this._resourceInfo = new CommonResourceInfo("AwsResource", Assembly.GetExecutingAssembly());
        }

        /// <overloads>
        /// 	<summary>リソースの文字列取得</summary>
        /// </overloads>
        /// <summary>リソースから文字列を取得する。</summary>
        /// <param name="name">
        /// リソースから取得する文字列のID。
        /// </param>
        public string GetString(string name)
        {
            return _resourceInfo.GetString(name);
        }

        /// <summary>指定されたIDの詳細表示メッセージの取得を行う。</summary>
        /// <param name="messageId">取得対象のメッセージID</param>
        /// <param name="value">エラー情報</param>
        public string GetDetailMessage(string messageId,
            TALTEREL.ProjectorInformation.ErrorStatusValue value)
        {
            string message;//取得されたメッセージ
            // When ReplaceMacro returns false, the caller gets string.Empty instead of whatever
            // was left in message.
            if (!MacroStringReplacer.ReplaceMacro(
                DefinitionManager.Instance.GetDetailMessage(messageId),
                value, out message))
            {
                return string.Empty;
            }

            return message;
        }

        /// <summary>指定されたIDのシステム定義プロシージャメッセージの取得を行う。</summary>
        /// <param name="messageId">取得対象のメッセージID</param>
        /// <param name="value">エラー情報</param>
        public string GetProcedureMessage(string messageId,
            TALTEREL.ProjectorInformation.ErrorStatusValue value)
        {
            string message;//取得されたメッセージ
            // Same handling as GetDetailMessage, using the procedure message template instead.
            if (!MacroStringReplacer.ReplaceMacro(
                DefinitionManager.Instance.GetProcedureMessage(messageId),
                value, out message))
            {
                return string.Empty;
            }

            return message;
        }
        
        /// <summary>指定されたIDの部品名称を取得する。</summary>
        /// <param name="partsId">取得対象のID</param>
        public string GetPartsName(string partsId)
        {
            // Unlike the message getters, the parts name is passed through with no macro
            // replacement.
            return DefinitionManager.Instance.GetPartsName(partsId);
        }
        
        /// <summary>
        /// 現在のカルチャに対応したフォントを取得
        /// </summary>
        public Font GetLocalizeFont()
        {
            return this._resourceInfo.GetLocalizeFont();
        }

        /// <summary>言語コードを再設定する。</summary>
        /// <param name="install_path">インストールパス</param>
        public void ResetCulture(String install_path)
        {
            // Because the instance is shared, the culture change applies to every later user of
            // this object.
            _resourceInfo.SetCulture(install_path);
        }

        /// <summary>シングルトン</summary>
        private static ResourceManager _instance = new ResourceManager();
    }
}
