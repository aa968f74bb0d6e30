using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using BRIROREN.Data;
using BRIROREN.Data.Convert;
using Privatra.Crypt;

namespace BRIROREN.Proc
{
    /// <summary>
    /// OutputFileInfo の変換項目を順に1行ずつファイルへ書き出す（別スレッド）。
    /// 暗号化指定のときは、パスワード（KeyPass）か AES 鍵（AseKey/AseIV）で暗号化して保存する。
    /// </summary>
    public class FileOutputer : IDisposable
    {
        public event EventHandler<FileOutputCompletedEventArgs> FileOutputCompleted = delegate { };
        public event ProgressChangedEventHandler ProgressChanged = delegate { };

        private Thread _thread;
        private volatile bool _cancel;

        /// <summary>書き出しを開始する。開始できたら true</summary>
        public bool Execute(OutputFileInfo outputFileInfo)
        {
            if (outputFileInfo == null || string.IsNullOrEmpty(outputFileInfo.SaveFilePath) || (_thread != null && _thread.IsAlive))
            {
                return false;
            }
            _cancel = false;
            _thread = new Thread(output);
            _thread.IsBackground = true;
            _thread.Start(outputFileInfo);
            return true;
        }

        /// <summary>書き出しを中止する（次の項目の前で止まる）</summary>
        public void Cancel()
        {
            _cancel = true;
        }

        public void Dispose()
        {
            _cancel = true;
        }

        private void output(object obj)
        {
            OutputFileInfo info = (OutputFileInfo)obj;
            string tempPath = info.SaveFilePath + ".tmp";
            try
            {
                IStringConverter[] list = info.ConvertList ?? new IStringConverter[0];
                using (StreamWriter sw = new StreamWriter(tempPath, false, Encoding.UTF8))
                {
                    for (int i = 0; i < list.Length; i++)
                    {
                        if (_cancel)
                        {
                            break;
                        }
                        sw.WriteLine(list[i].Convert());
                        ProgressChanged(this, new System.ComponentModel.ProgressChangedEventArgs((i + 1) * 100 / list.Length, null));
                    }
                }
                if (_cancel)
                {
                    File.Delete(tempPath);
                    FileOutputCompleted(this, new FileOutputCompletedEventArgs(FileOutputCompletedEventArgs.Results.Abort));
                    return;
                }

                if (File.Exists(info.SaveFilePath))
                {
                    File.Delete(info.SaveFilePath);
                }
                if (!info.Encrypt)
                {
                    File.Move(tempPath, info.SaveFilePath);
                }
                else
                {
                    int ret = (info.AseKey != null && info.AseIV != null)
                        ? Cryptor.Encrypt(tempPath, info.SaveFilePath, info.AseKey, info.AseIV)
                        : AESCrypt.Encrypt(tempPath, info.SaveFilePath, info.KeyPass);
                    File.Delete(tempPath);
                    if (ret != 0)
                    {
                        FileOutputCompleted(this, new FileOutputCompletedEventArgs(FileOutputCompletedEventArgs.Results.Error));
                        return;
                    }
                }
                FileOutputCompleted(this, new FileOutputCompletedEventArgs(FileOutputCompletedEventArgs.Results.Complete));
            }
            catch (Exception ex)
            {
                try { File.Delete(tempPath); } catch { }
                FileOutputCompleted(this, new FileOutputCompletedEventArgs(FileOutputCompletedEventArgs.Results.Error, ex));
            }
        }
    }
}
