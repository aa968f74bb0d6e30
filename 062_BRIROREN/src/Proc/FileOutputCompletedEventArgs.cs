/*
 * Carries how a file output ended, as Complete, Error or Abort, together with an optional
 * exception. It is read-only after construction. FileOutputManager maps it onto its own result
 * type.
 */
using System;

namespace BRIROREN.Proc
{
    /// <summary>ファイル出力の完了を通知するイベント引数です</summary>
    public class FileOutputCompletedEventArgs : EventArgs
    {
        /// <summary>出力結果を表す列挙子です</summary>
        public enum Results
        {
            /// <summary>完了</summary>
            Complete,
            /// <summary>エラー</summary>
            Error,
            /// <summary>中止</summary>
            Abort,
        }

        /// <summary>結果ステータスを格納するプロパティです</summary>
        private Results _result;
        /// <summary>Exceptionを格納するプロパティです</summary>
        private Exception _ex;

        /// <summary>出力の結果を返すプロパティです</summary>
        public Results Result
        {
            get { return _result; }
        }

        /// <summary>Exceptionを返すプロパティです</summary>
        public Exception Ex
        {
            get { return _ex; }
        }

        /// <summary>コンストラクタです</summary>
        /// <param name="result">出力結果</param>
        public FileOutputCompletedEventArgs(Results result)
        {
            _result = result;
            // The one-argument form leaves Ex null, so readers must check Ex before using it.
            _ex = null;
        }

        /// <summary>コンストラクタです</summary>
        /// <param name="result">出力結果</param>
        /// <param name="ex">Exception</param>
        public FileOutputCompletedEventArgs(Results result, Exception ex)
        {
            _result = result;
            _ex = ex;
        }
    }
}
