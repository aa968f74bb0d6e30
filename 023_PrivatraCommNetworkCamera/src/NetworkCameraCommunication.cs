using System;
using System.Net;
using System.IO;
using System.Drawing;

namespace Privatra.Comm.NetworkCamera
{
    /// <summary>
    /// Network camera communication result
    /// </summary>
    public enum NetworkCameraCommunicationResult
    {
        Success = 0,
        NetworkError,
        PasswordError,
        Error,
        // The image size result the controller (001 NetworkCameraCommUtility) tells apart; this
        // version never returns it.
        ImageSizeError,
        // Names the controller uses for the same results.
        OK = Success,
        AuthenticationError = PasswordError,
        TimeOutError = NetworkError,
    }

    /// <summary>
    /// Network camera communication
    /// </summary>
    public class NetworkCameraCommunication
    {
        private const int DEFAULT_TIME_OUT = 10000;
        private const int RECEIVE_WAIT_TIME = 10;

        //URL format for the acquisition of image data
        private readonly string[] COMMAND_FORMAT = new string[]
        {
            "http://{0}:{1}/cgi-bin/camera?quality=3",
            "http://{0}:{1}/cgi-bin/camera?resolution=1280&quality=3"
        };

        private string _ipAddress = "";
        private string _userName = "";
        private string _password = "";

        private int _timeOut = DEFAULT_TIME_OUT;
        private int _cameraPort = 80;

        /// <summary>
        /// Network camera communication
        /// </summary>
        /// <param name="ipAddress">IP address</param>
        /// <param name="userName">User name</param>
        /// <param name="password">Password</param>
        /// <param name="timeOut">Timeout</param>
        /// <param name="cameraPort">The port number of the IP camera </param>
        public NetworkCameraCommunication(string ipAddress, string userName, string password, int timeOut, int cameraPort)
        {
            _ipAddress = ipAddress;
            _userName = userName;
            _password = password;
            _timeOut = timeOut;
            _cameraPort = cameraPort;
        }

        /// <summary>
        /// Get an image from the network camera
        /// </summary>
        /// <param name="image">Image </param>
        /// <returns>Network camera communication result</returns>
        public NetworkCameraCommunicationResult GetImage(out Image image)
        {
            // Error is returned only if COMMAND_FORMAT is empty; every attempt otherwise sets ret.
            NetworkCameraCommunicationResult ret = NetworkCameraCommunicationResult.Error;
            image = null;

            Image responseStreamImage = null;
            // The default request is tried first and the resolution request only if it fails; the
            // first success breaks out, so ret reflects the last attempt when both fail.
            foreach (string urlFormat in COMMAND_FORMAT)
            {
                try
                {
                    var request = (HttpWebRequest)WebRequest.Create(string.Format(urlFormat, _ipAddress, _cameraPort));
                    request.Credentials = new NetworkCredential(_userName, _password);
                    // The timeout is in milliseconds, so the default of 10000 allows ten seconds
                    // per request, up to twenty for both.
                    request.Timeout = _timeOut;

                    // プロキシを無効にする
                    request.Proxy = new WebProxy();

                    using (var response = (HttpWebResponse)request.GetResponse())
                    {
                        using (var stream = response.GetResponseStream())
                        {
                            responseStreamImage = Image.FromStream(stream);
                            // Copying into a new Bitmap lets the caller's image outlive the stream
                            // and responseStreamImage, which the finally block disposes; an image
                            // from FromStream needs its stream kept open.
                            image = new Bitmap(responseStreamImage);

                            ret = NetworkCameraCommunicationResult.Success;
                            break;
                        }
                    }
                }
                catch (WebException ex)
                {
                    // For authorization errors that involve the user name or password
                    // that is not correct, HTTP status code 401 (Unauthorized) 
                    // is returned with a protocol error.
                    if (WebExceptionStatus.ProtocolError == ex.Status
                        && HttpStatusCode.Unauthorized == (ex.Response as HttpWebResponse).StatusCode)
                    {
                        ret = NetworkCameraCommunicationResult.PasswordError;
                    }
                    // If that is not the case, it is defined as another communication error.
                    else
                    {
                        ret = NetworkCameraCommunicationResult.NetworkError;
                    }

                    // A wrong password on the first request still lets the second request run, and
                    // its outcome replaces PasswordError.
                    continue;
                }
                catch (Exception)
                {
                    // A stream that is not a valid image also lands here and is reported as
                    // NetworkError, not Error.
                    ret = NetworkCameraCommunicationResult.NetworkError;
                    continue;
                }
                finally
                {
                    // This runs on success, break and continue alike, so the decoded image is
                    // released after each attempt and never leaks into the next one.
                    if (responseStreamImage != null)
                    {
                        responseStreamImage.Dispose();
                        responseStreamImage = null;
                    }
                }
            }
            return ret;
        }
    }
}
