/*
 * Sends and receives framed text commands over a named pipe client that the caller has already
 * connected. SendCommand writes one UTF-8 string and blocks until the other end has read it.
 * ReceiveCommand reads until a complete <PPC> frame has arrived and hands the text to
 * PipeCommCommand_c for parsing. EndState and UploadState build outgoing strings with
 * GetSendString and follow each send with one receive.
 */
using BRIROREN.Resource;
using System;
using System.IO.Pipes;
using System.Text;

namespace BRIROREN.Proc.FirmwareUpdateProcess
{
    public class PipeCommCliant_c
    {
        public string PipeName { get; set; }
        private NamedPipeClientStream m_pipe;

        public int ReceiveCommand(out string rcv_param)
        {
            string rcv_str = string.Empty;
            rcv_param = string.Empty;
            int rcv;
            PipeCommCommand_c cmd = new PipeCommCommand_c();

            // When the pipe is not connected or a read throws, parsing still runs on whatever text
            // arrived, and an empty string parses to -1.
            if (m_pipe.IsConnected)
            {
                try
                {
                    byte[] buf = new byte[1024];
                    // Keeps reading 1 KB chunks until a complete <PPC>...</PPC> frame has arrived.
                    // Read returning 0 at end of stream ends the call with -1 and an empty parameter.
                    while (true)
                    {
                        rcv = m_pipe.Read(buf, 0, buf.Length);

                        if (rcv > 0)
                        {
                            rcv_str += Encoding.UTF8.GetString(buf, 0, rcv);
                            if (cmd.IsCommandFound(rcv_str))
                            {
                                break;
                            }
                        }
                        else
                        {
                            return -1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            else
            {
                Console.WriteLine("rcv:not connect");
            }

            // Returns 0 for an OK reply, 1 for NG and -1 otherwise, with the <PRM> text placed in
            // rcv_param.
            return cmd.GetReceiveParam(rcv_str, out rcv_param);
        }

        public int SendCommand(string send_str)
        {
            int rslt = 0;
            if (m_pipe.IsConnected)
            {
                try
                {
                    byte[] buf = Encoding.UTF8.GetBytes(send_str);

                    m_pipe.Write(buf, 0, buf.Length);
                    m_pipe.Flush();
                    // WaitForPipeDrain blocks until the other end has read every written byte, so
                    // the send is complete before the caller starts receiving.
                    m_pipe.WaitForPipeDrain();

                    // Returns the string's character count, not its UTF-8 byte count; 0 means the
                    // pipe was not connected or the write failed.
                    rslt = send_str.Length;
                }
                catch
                {
                    rslt = 0;
                }
            }
            else
            {
                Console.WriteLine("snd:not connect");
            }
            return rslt;
        }

        public PipeCommCliant_c(NamedPipeClientStream pipe)
        {
            PipeName = string.Empty;
            m_pipe = pipe;
        }
    }
}
