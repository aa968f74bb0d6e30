/*
 * Serializes gateway uploads through one shared queue. RequestSend builds a procedure's archive on
 * the thread pool and queues the procedure only after that, doing nothing when Utility.IsHttps
 * rejects the server address. Send drains the queue under its lock, posting each item through the
 * given DataSender and passing the result to that item's PostProcess.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using RennoTo;

using System.Xml.Serialization;
using System.Security.Cryptography;
using RennoTo.Helper;


namespace RennoTo
{
    /// <summary>
    /// 送信
    /// </summary>
    public sealed class GatewayDataSend
    {
        Queue<GatewayDataSendProcBase> _queue = new Queue<GatewayDataSendProcBase>();

        public static GatewayDataSend Instance = new GatewayDataSend();

        private GatewayDataSend()
        {

        }

        public void RequestSend(GatewayDataSendProcBase proc)
        {
            if (!Utility.IsHttps(ServerInfoCache.GetData().ServerAdress))
            {
                return;
            }
            // CreateData runs outside the lock, so building an archive does not block Send, and an
            // item becomes visible to Send only once its data exists.
            Task.Run(() =>
            {
                proc.CreateData();
                lock (_queue)
                {
                    _queue.Enqueue(proc);
                }
            });
        }


        /// <summary>
        /// データを送信する
        /// </summary>
        public void Send(DataSender dataSender)
        {
            if (_queue.Count == 0)
            {
                return;
            }
            lock (_queue)
            {
                while (_queue.Count > 0)
                {
                    bool result = false;
                    GatewayDataSendProcBase proc = _queue.Dequeue();
                    try
                    {

                        // The content, and with it the archive stream it opened, is disposed
                        // before PostProcess deletes the archive.
                        using (MultipartFormDataContent content = proc.GetHttpContent())
                        {
                            result = dataSender.Send(new ProgramDataSendCommand("GatewayDataSend", content, proc.GetJsonText()));
                        }


                    }
                    catch (Exception ex)
                    {
                    }
                    finally
                    {
                        // Runs even when GetHttpContent or the send throws; in that case result
                        // stays false.
                        proc.PostProcess(result);
                    }


                }
            }
        }
    }

}
