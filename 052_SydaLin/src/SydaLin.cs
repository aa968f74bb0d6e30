/*
 * Talks to networked projectors over HTTP. It sends hex-encoded command frames to a CGI page, or
 * fetches other CGI pages, and turns the replies into display strings, numbers or fields of a
 * ClsHttpProjInfo. All traffic goes through sendHttpCommand, which tries plain HTTP and, if that
 * throws, repeats the same path over HTTPS with the same credentials and timeout. sendSd95cgi and
 * sendSd95cgi256Over wrap it for command frames: they read a fixed-size start of the reply page,
 * treat recognised error frames as null data, and otherwise pull out the first run of
 * space-separated hex pairs as bytes or chars. GetInfo routes an EnuHttpCommand through
 * MakeHttpCommand and then GetHttpProjData, which decodes fields at fixed offsets, while the other
 * sd95cgi getters build or pick their own command and decode the reply inline with the same
 * helpers. Failures come back as ClsHttpErrInfo codes, -1, false, an empty string or "---",
 * depending on the method.
 */
using System.Net;
using System.Net.Security;
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace SydaLin
{
    /// <summary>
    /// Keeps no projector state of its own: each call receives a ClsHttpProjInfo carrying address
    /// and credentials, and results are either returned or written into that object. The only
    /// instance state is timeZoneTable, built on first use. The cookie container is static, so it
    /// is shared by every instance.
    /// </summary>
    public class SydaLin
    {
        /// <summary>
        /// Shared by all instances. When a request asks for cookies, sendHttpCommand copies the
        /// cookies held here for the request URI into a fresh per-request container, so cookies set
        /// by a response land in that copy and not here.
        /// </summary>
        private static CookieContainer cContainer = new CookieContainer();

        /// <summary>
        /// 80 × 1024 = 81,920 bytes, the most GetProjectorProfile reads from the profile response;
        /// a longer body is cut at this length.
        /// </summary>
        private const int PROFILE_BUFFER_SIZE = 80 * 1024;

        // Communication command with the Projector.
        private const string queryLampSelectCmd = "0251534c03";
        /// <summary>
        /// Like every command string in this block, this starts with 02 and ends with 03, the start
        /// and end bytes that the reply parsers and the Japanese note in GetOSDSettingInfo also
        /// rely on. It is sent as hex text in the cm parameter of the sd95cgi page.
        /// </summary>
        private const string queryLampOutputCmd = "02514c5003";
        private const string queryLampOpeModeCmd = "025156583a4f5045493103";	/* for LL2 */
        private const string queryInputAirTemperatureCmd = "0251544d3a3003";
        /// <summary>
        /// The *_ERR temperature queries are decoded by GetHttpProjData as four 16-bit big-endian
        /// values starting at offset 4 of the reply.
        /// </summary>
        private const string queryWarningInputAirTemperatureCmd = "0200fba203";
        private const string queryOutputAirTemperatureCmd = "0251544d3a3103";
        private const string queryOutputAirLD1TemperatureCmd = "0251544d3a313103";
        private const string queryOutputAirLD2TemperatureCmd = "0251544d3a313203";
        private const string queryOutputAirLD3TemperatureCmd = "0251544d3a313303";
        private const string queryOutputAirLD4TemperatureCmd = "0251544d3a313403";
        private const string queryWarningOutputAirTemperatureCmd = "0200fba303";
        private const string queryWarningOutputAirLD1TemperatureCmd = "0200fba503";
        private const string queryWarningOutputAirLD2TemperatureCmd = "0200fba603";
        private const string queryWarningOutputAirLD3TemperatureCmd = "0200fba703";
        private const string queryWarningOutputAirLD4TemperatureCmd = "0200fba803";
        private const string queryOpticsModuleTemperatureCmd = "0251544d3a3203";
        private const string queryWarningOpticsModuleTemperatureCmd = "0200fba403";
        /// <summary>
        /// Maps to LAMP1_RUNTIME in MakeHttpCommand. GetHttpProjData reads lamp 1 hours at offset 4
        /// of this reply.
        /// </summary>
        private const string queryLamp1UsedTime_ConversionCmd = "02008e0303";	/* for LL2 */
        private const string queryLamp1WarningAndShutdownTimeCmd = "0200fb9503";
        /// <summary>
        /// Same string as queryLamp1UsedTime_ConversionCmd, so lamps 1 and 2 get the same reply and
        /// are told apart only by the offset GetHttpProjData reads, 4 or 6.
        /// </summary>
        private const string queryLamp2UsedTime_ConversionCmd = "02008e0303";	/* for LL2 */
        private const string queryLamp2WarningAndShutdownTimeCmd = "0200fb9603";
        /// <summary>
        /// Reply for LAMP3_RUNTIME; GetHttpProjData reads lamp 3 hours at offset 12.
        /// </summary>
        private const string queryLamp3UsedTime_ConversionCmd = "02008e0603";	/* for LL2 */
        private const string queryLamp3WarningAndShutdownTimeCmd = "0200fb9703";
        /// <summary>
        /// Same string as queryLamp3UsedTime_ConversionCmd; lamp 4 is read at offset 14 of that
        /// shared reply.
        /// </summary>
        private const string queryLamp4UsedTime_ConversionCmd = "02008e0603";	/* for LL2 */
        private const string queryLamp4WarningAndShutdownTimeCmd = "0200fb9803";
        /// <summary>
        /// Same string as the lamp 1 and 2 runtime queries and queryPowerOnCountCmd. SET_RUNTIME
        /// reads this reply as a 32-bit value at offset 8, while GetPowerOnCount reads a 16-bit
        /// value at offset 12.
        /// </summary>
        private const string queryUsedTimeCmd = "02008e0303";
        /// <summary>
        /// Holds the same string as queryLD1_LD2_UsedTimeCmd.
        /// </summary>
        private const string queryUsedTimeExtCmd = "02008e1303";
        /// <summary>
        /// Chosen by MakeHttpCommand for SELFDIAGNOSES when cmdIndex is 0 or 1.
        /// </summary>
        private const string querySelfDiagnosisCmd = "0200fe03";
        /// <summary>
        /// Chosen for SELFDIAGNOSES for every cmdIndex other than 0 and 1.
        /// </summary>
        private const string querySelfDiagnosisCmd_QUADRA = "0200fefe03";	/* for Quadra only */
        /// <summary>
        /// MakeHttpCommand maps this to SELFDIAGNOSES256LEN. GetHttpProjData has no case for that
        /// command, so its reply is fetched but not stored.
        /// </summary>
        private const string querySelfDiagnosis256Cmd_Len = "025156583a45524c493103";
        /// <summary>
        /// Used with GetInfo256Over. There the reply goes through the char-based parser, because it
        /// can be longer than the byte path's 1024-character read.
        /// </summary>
        private const string querySelfDiagnosis256Cmd = "025156583a455252533103";
        private const string querySerialNumberCmd = "0251534e03";
        private const string queryInputSignalInfoCmd = "0200fbaa03";
        /// <summary>
        /// Sent for INPUT_SIGNAL whenever cmdIndex is not 1. GetHttpProjData decodes it only for
        /// cmdIndex 2.
        /// </summary>
        private const string queryInputSignalInfoCmd_LL2 = "0200c3000003"; /* for LL2 */
        private const string queryInputSignalInfoSubCmd = "0200fb6303";
        private const string queryInputSignalInfoExtCmd = "0200fbae03";
        private const string queryLamp1RemainTimeCmd = "0200fb9303";
        private const string queryLamp2RemainTimeCmd = "0200fb9403";
        private const string queryLamp3RemainTimeCmd = "0200fbd403";
        private const string queryLamp4RemainTimeCmd = "0200fbd603";
        private const string querySubMicomVersionCmd = "02008b03";
        /// <summary>
        /// The {0} slot takes four lowercase hex digits from SetMaxTargetGain, for example "012c"
        /// for a gain of 300.
        /// </summary>
        private const string querySetMaxTargetGainCmd = "0200fae0{0}03";
        private const string queryTargetGainCmd = "0200fbe103";
        private const string queryAdjustmentModeCmd = "025156583a42434d493003";
        private const string queryClosedCaptionCmd = "0251434303";
        private const string queryLamp1TurnOnCountCmd = "02008e0103";	/* for LL2 */
        private const string queryLamp2TurnOnCountCmd = "02008e0203";	/* for LL2 */
        private const string queryLamp3TurnOnCountCmd = "02008e0403";	/* for LL2 */
        private const string queryLamp4TurnOnCountCmd = "02008e0503";	/* for LL2 */
        private const string queryLamp1SerialNumberCmd = "025156583a4c534e533003";
        private const string queryLamp2SerialNumberCmd = "025156583a4c534e533103";
        private const string queryLamp3SerialNumberCmd = "025156583a4c534e533203";
        private const string queryLamp4SerialNumberCmd = "025156583a4c534e533303";
        private const string queryFilterRuntimeCmd = "025146493a3003";
        private const string queryFilterWindCountCmd = "025146493a3103";
        private const string queryFilterTypeCmd = "025146493a3203";
        private const string queryFilterWindIntervalCmd = "025146493a3303";
        private const string queryFilterTimeFromWindCmd = "025146493a3403";
        private const string queryFilterRemainTimeCmd = "025146493a3503";
        private const string queryBrightSensorValueCmd = "0200fbe303";
        private const string queryBrightSensorFactoryValueCmd = "0200fbe403";
        private const string queryHighAltitudeModeCmd = "0251464d03";
        private const string queryCoolingConditionCmd = "0251445203";
        private const string queryPJInstallationCmd = "0251535003";
        private const string queryDateSettingCmd = "0251435403";
        /// <summary>
        /// Same string as queryUsedTimeCmd, so GetPowerOnCount reads a different field of the reply
        /// that SET_RUNTIME decodes.
        /// </summary>
        private const string queryPowerOnCountCmd = "02008e0303";
        /// <summary>
        /// Used by GetEcoLevel. GetEcoLevel is called both directly and from the ECO_SETTING case
        /// of GetHttpProjData.
        /// </summary>
        private const string queryEcoLevelCmd = "0200a2e00003";
        /// <summary>
        /// Sent by both GetWirelessSetting and GetSignageSetting. They apply the same frame check
        /// and differ only in how they map the five status characters.
        /// </summary>
        private const string queryWirelessSettingCmd = "025156583a574c53493103";

        /// <summary>
        /// Plain text rather than hex. SetDigitalLinkBoxInput appends its parameter, then
        /// stringToMISCommandAppendStxEtx adds 02 and 03 and hex-encodes the whole string.
        /// </summary>
        private const string queryDigitalLinkBoxCmd = "IIS:DL1:";
        /// <summary>
        /// The {0} slot takes the hex of the six-character date built in GetElectricPowerLog,
        /// encoded without markers because the template already has 02 in front and 03 behind.
        /// </summary>
        private const string queryElectricPowerLogCmd = "025156583a45434953313d{0}03";
        /// <summary>
        /// Every sd95cgi command travels as the cm query parameter of this relative path.
        /// sendHttpCommand adds the scheme and the projector address.
        /// </summary>
        private const string querySd95cgi = "cgi-bin/sd95cgi?cm={0}";

        /// <summary>
        /// Filled by GetLog with the log type in decimal and the start and end values as given;
        /// display=off is always appended.
        /// </summary>
        private const string queryGetLogCmd = "cgi-bin/getlogdata.cgi?select={0}&start={1}&end={2}&display=off";
        /// <summary>
        /// Relative page read by sendImgCondition. The trailing "?" is kept with no parameters
        /// after it.
        /// </summary>
        private const string queryGetImgCondition = "cgi-bin/getimgcondition.cgi?";
        private const string queryGetSignageCondition = "cgi-bin/get_signage_condition.cgi";
        private const string queryLD1PowerOnCountCmd = "02008e1103";	/* for Eiger only */
        private const string queryLD2PowerOnCountCmd = "02008e1203";	/* for Eiger only */
        private const string queryLD1_LD2_UsedTimeCmd = "02008e1303";	/* for Eiger only */
        private const string queryLD1UsedTimeCmd = "02008e3103";/* for Eiger only */
        private const string queryLD2UsedTimeCmd = "02008e3203";/* for Eiger only */

        private const string queryOSDSettingCmd = "02514f5303";
        private const string queryACVoltageCmd = "025156583a564d4f493203";
        /// <summary>
        /// Fetched by requestRebootCommand. Only whether the request completes is used, never the
        /// page content.
        /// </summary>
        private const string requestRebootCmd = "cgi-bin/re_power.cgi";
        /// <summary>
        /// Requested directly as a relative path, not through sd95cgi. The body is read as raw
        /// bytes rather than hex text.
        /// </summary>
        private const string queryGetProjectorProfile = "PJMI";

        // HTTP
        private const string queryHttp = "http://{0}/{1}";
        // HTTPS
        private const string queryHttps = "https://{0}/{1}";
        // Timeout.
        private const int HTTP_TIMEOUT = 10000;

        // Time table (LocalTime -> GMT) 
        private Hashtable timeZoneTable;

        /// <summary>
        /// Fixed hex text that convertLog puts in front of the log body when isHeader is true. It
        /// is wrapped into 64-character lines and lowercased together with the body.
        /// </summary>
        private string _lampLogHeader = "000050616e61514432763130300000004d756c7469504a4d6f6e69746f7200000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";


        /// <summary>
        /// Does nothing. timeZoneTable stays null until getTimeZone first needs it.
        /// </summary>
        public SydaLin()
        {
        }

        /// <summary>
        /// Conversion of the binary information by character information from the HTTP response.
        /// </summary>
        /// <param name="recvData">The HTTP response</param>
        /// <returns>Conversion result (Success)
        /// </returns>
        private byte[] GetBinaryResponse(string text)
        {

            // Looks for the first "02 " followed by one or more two-character groups, each trailed
            // by a space, anywhere in the page.
            Regex byteline = new Regex(@"02 ([0-9a-zA-Z][0-9a-zA-Z] )+");
            Match m = byteline.Match(text);
            // A page with no such run returns null. sendSd95cgi passes that on as recvData while
            // still reporting success.
            if (!m.Success)
            {
                return null;
            }
            // Each matched unit is two characters plus a space, so the length divides by three.
            // For example, "02 30 31 03 " is 12 characters and yields four bytes 0x02, 0x30, 0x31,
            // 0x03. A last pair counts only if a space follows it.
            byte[] buf = new byte[m.Value.Length / 3];
            for (int i = 0; i < m.Value.Length; i += 3)
            {
                // The regex admits letters beyond a–f. A pair such as "zz" therefore makes
                // Convert.ToByte throw FormatException, which sendSd95cgi's general catch turns
                // into HTTP_ERR_EXCEPTION without retrying.
                buf[i / 3] = Convert.ToByte(m.Value.Substring(i, 2), 16);
            }

            return buf;
        }

        /// <summary>
        /// Conversion of the binary information by character information from the HTTP response.
        /// </summary>
        /// <param name="recvData">The HTTP response</param>
        /// <returns>Conversion result (Success)
        /// </returns>
        private char[] GetBinaryResponse256Over(string text)
        {

            Regex byteline = new Regex(@"02 ([0-9a-zA-Z][0-9a-zA-Z] )+");
            Match m = byteline.Match(text);
            if (!m.Success)
            {
                return null;
            }
            // The array is fixed at 256 × 8 = 2048 slots whatever the match length; unused slots
            // stay '\0', which MISCharToString treats as end of data. The caller reads at most
            // 2048 characters, so the match holds at most 682 pairs and the index stays in range.
            char[] buf = new char[256 * 8];
            for (int i = 0; i < m.Value.Length; i += 3)
            {
                // Each pair becomes a char whose code is 0 to 255, rather than a byte.
                char data = (char)Convert.ToInt32(m.Value.Substring(i, 2), 16);
                buf[i / 3] = data;
            }

            return buf;
        }






        /// <summary>
        /// Response check by MIS and BIN.
        /// </summary>
        /// <param name="text">Conversion result</param>
        /// <returns>Check result (Error:false)</returns>
        private bool isErrorResponse(string text)
        {
            // Both checkers return false when they find an error frame, so each negation here
            // marks the page as an error. Testing the MIS pattern first does not change the
            // outcome.
            if (!checkMISCommandErrorResponse(text))
            {
                return true;
            }
            if (!checkBINCommandErrorResponse(text))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Response check by MIS.
        /// </summary>
        /// <param name="text">Conversion result</param>
        /// <returns>Check result (Error:false)</returns>
        private bool checkMISCommandErrorResponse(string text)
        {
            // Matches a fixed four-byte lead, then two arbitrary pairs, then the 03 end byte, for
            // example "02 45 52 34 30 31 03". The first occurrence anywhere in the page decides
            // the check.
            Regex byteline = new Regex(@"02 45 52 34 ([a-zA-Z0-9][a-zA-Z0-9]) ([a-zA-Z0-9][a-zA-Z0-9]) 03");
            Match m = byteline.Match(text);
            if (!m.Success)
            {
                // No error frame was found, so true here means the reply passed this check.
                return true;
            }
            return false;
        }


        /// <summary>
        /// Response check by BIN.
        /// </summary>
        /// <param name="text">Conversion result</param>
        /// <returns>Check result (Error:false)</returns>
        private bool checkBINCommandErrorResponse(string text)
        {
            // A four-byte frame made of 02, any byte, FF and 03 (hex letters in either case)
            // counts as an error reply.
            Regex byteline1 = new Regex(@"02 ([a-zA-Z0-9][a-zA-Z0-9]) ([fF][fF]) 03");
            Match m1 = byteline1.Match(text);
            if (m1.Success)
            {
                return false;
            }

            // The same frame with one extra byte before the end marker: 02, any byte, FF, any
            // byte, 03.
            Regex byteline2 = new Regex(@"02 ([a-zA-Z0-9][a-zA-Z0-9]) ([fF][fF]) ([a-zA-Z0-9][a-zA-Z0-9]) 03");
            Match m2 = byteline2.Match(text);
            if (m2.Success)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// HTTP communication with the projector by MIS command. (No Retry Communication timeout is 10seconds)
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <param name="command">message</param>
        /// <param name="recvData">If has response you will get</param>
        /// <returns>Communication result, 0:Success</returns>
        private int sendSd95cgi(ClsHttpProjInfo httpProjInfo, string command, ref byte[] recvData)
        {
            // Makes one attempt with the 10,000 ms default; a retryCount of 0 means the loop below
            // runs once.
            return sendSd95cgi(httpProjInfo, command, HTTP_TIMEOUT, 0, ref recvData);
        }

        /// <summary>
        /// HTTP communication with the projector by MIS command. (Retry count defined by retryCount)
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <param name="command">message</param>
        /// <param name="timeOut">milliseconds</param>
        /// <param name="retryCount">count</param>
        /// <param name="recvData">If has response you will get</param>
        /// <returns>Communication result, 0:Success</returns>
        private int sendSd95cgi(ClsHttpProjInfo httpProjInfo, string command, int timeOut, int retryCount, ref byte[] recvData)
        {
            int ret = 0;

            // Runs retryCount + 1 attempts. Only a WebException, which covers transport failures
            // and non-success HTTP status codes, moves on to another attempt; a completed exchange
            // or any other exception leaves the loop at once.
            for (int i = 0; i < retryCount + 1; i++)
            {
                try
                {
                    // Response data acquisition processing and response parse processing
                    string cm = string.Format(querySd95cgi, command);
                    // For example, command "0251534c03" becomes "cgi-bin/sd95cgi?cm=0251534c03",
                    // and sendHttpCommand adds the scheme and the address from httpProjInfo.
                    using (HttpWebResponse resp = sendHttpCommand(httpProjInfo, cm, timeOut, false))
                    using (Stream strm = resp.GetResponseStream())
                    using (StreamReader streamread = new StreamReader(strm, Encoding.UTF8))
                    {
                        // Only the first 1024 characters of the page are read. Slots ReadBlock
                        // leaves unfilled stay '\0' inside szBuf, and the regexes that follow scan
                        // past them.
                        char[] cbuf = new char[1024];
                        streamread.ReadBlock(cbuf, 0, cbuf.Length);
                        string szBuf = new string(cbuf);

                        // If error responsed then set null
                        if (isErrorResponse(szBuf))
                        {
                            // An error frame still counts as a completed exchange. ret stays 0,
                            // and only the null data tells the caller that the projector refused
                            // the command.
                            recvData = null;
                        }
                        else
                        {
                            // parse the response data
                            recvData = GetBinaryResponse(szBuf);
                        }
                        ret = 0;
                        break;
                    }
                }
                catch (WebException)
                {
                    // recvData keeps whatever the caller passed in. If the last attempt also
                    // fails, this code is what the method returns.
                    ret = ClsHttpErrInfo.HTTP_ERR_EXCEPTION;
                }
                catch (Exception)
                {
                    // Failures other than WebException, such as a FormatException from
                    // GetBinaryResponse, are reported without any further attempt.
                    ret = ClsHttpErrInfo.HTTP_ERR_EXCEPTION;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// HTTP communication with the projector by MIS command. (No Retry Communication timeout is 10seconds)
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <param name="command">message</param>
        /// <param name="recvData">If has response you will get</param>
        /// <returns>Communication result, 0:Success</returns>
        private int sendSd95cgi256Over(ClsHttpProjInfo httpProjInfo, string command, ref char[] recvData)
        {
            // Makes one attempt with the 10,000 ms default, like the byte version.
            return sendSd95cgi256Over(httpProjInfo, command, HTTP_TIMEOUT, 0, ref recvData);
        }

        /// <summary>
        /// HTTP communication with the projector by MIS command. (Retry count defined by retryCount)
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <param name="command">message</param>
        /// <param name="timeOut">milliseconds</param>
        /// <param name="retryCount">count</param>
        /// <param name="recvData">If has response you will get</param>
        /// <returns>Communication result, 0:Success</returns>
        private int sendSd95cgi256Over(ClsHttpProjInfo httpProjInfo, string command, int timeOut, int retryCount, ref char[] recvData)
        {
            int ret = 0;
            // Uses the same attempt rules as sendSd95cgi: a WebException tries again, while
            // success or any other exception ends the loop.
            for (int i = 0; i < retryCount + 1; i++)
            {
                try
                {
                    // Response data acquisition processing and response parse processing
                    string cm = string.Format(querySd95cgi, command);
                    using (HttpWebResponse resp = sendHttpCommand(httpProjInfo, cm, timeOut, false))
                    using (Stream strm = resp.GetResponseStream())
                    using (StreamReader streamread = new StreamReader(strm, Encoding.UTF8))
                    {
                        // Reads up to 2048 characters, twice the byte path. This matches the
                        // 2048-slot buffer GetBinaryResponse256Over allocates, so every pair read
                        // fits in it.
                        char[] cbuf = new char[2048];
                        streamread.ReadBlock(cbuf, 0, cbuf.Length);
                        string szBuf = new string(cbuf);

                        // If error responsed then set null
                        if (isErrorResponse(szBuf))
                        {
                            // An error frame gives null data with ret 0, so GetInfo256Over skips
                            // decoding but reports success.
                            recvData = null;
                        }
                        else
                        {
                            // parse the response data
                            recvData = GetBinaryResponse256Over(szBuf);
                        }
                        ret = 0;
                        break;
                    }
                }
                catch (WebException)
                {
                    // After the final failed attempt, this code is returned and recvData stays as
                    // the caller passed it.
                    ret = ClsHttpErrInfo.HTTP_ERR_EXCEPTION;
                }
                catch (Exception)
                {
                    ret = ClsHttpErrInfo.HTTP_ERR_EXCEPTION;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Http communication with the projector. (No Retry Communication timeout is 10seconds)
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <param name="command">message</param>
        /// <returns>HttpWebResponse</returns>
        private static HttpWebResponse sendHttpCommand(ClsHttpProjInfo httpProjInfo, string command, bool container = false)
        {
            // Uses the 10,000 ms default timeout. container decides whether shared cookies are
            // attached.
            return sendHttpCommand(httpProjInfo, command, HTTP_TIMEOUT, container);
        }

        /// <summary>
        /// Http communication with the projector. 
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <param name="command">message</param>
        /// <param name="timeOut">milliseconds</param>
        /// <returns>HttpWebResponse</returns>
        private static HttpWebResponse sendHttpCommand(ClsHttpProjInfo httpProjInfo, string command, int timeOut, bool container = false)
        {
           
            HttpWebResponse resp = null;
            bool isSuccess = false;

            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(string.Format(queryHttp, httpProjInfo.IPAddress, command));
                // The user and password from httpProjInfo go on every request; the request answers
                // the server's authentication challenge with them.
                req.Credentials = new NetworkCredential(httpProjInfo.User, httpProjInfo.Password);
                // timeOut is in milliseconds; for example, SetDigitalLinkBoxInput passes 6000.
                req.Timeout = timeOut;
                req.Proxy = new WebProxy(); // Avoid 4-second wait time in .NET 1.0 & .NET 1.1 https://support.microsoft.com/en-us/kb/2792873

                if (container)
                {
                    // A fresh container per request receives copies of the cookies cContainer
                    // holds for this exact URI. Cookies the response sets therefore stay with this
                    // request.
                    req.CookieContainer = new CookieContainer();
                    req.CookieContainer.Add(cContainer.GetCookies(req.RequestUri));
                }

                // GetResponse throws WebException both for connection failures and for non-success
                // status codes. Either case lands in the empty catch below and leads to the HTTPS
                // attempt.
                resp = (HttpWebResponse)req.GetResponse();
                isSuccess = true;

                // The caller owns the response and must dispose it; every caller in this class
                // wraps it in using.
                return resp;
            }
            catch
            {
            }

            // Reaching this point means the HTTP attempt threw. The same path is requested over
            // HTTPS with the same credentials, timeout and cookie handling.
            if (!isSuccess)
            {
                try
                {
                    string url_https = string.Format(queryHttps, httpProjInfo.IPAddress, command);
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url_https);
                    // Projectors use self-signed certificates; accept them for this request only.
                    req.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);
                    req.Method = "GET";
                    req.Timeout = HTTP_TIMEOUT;
                    req.Credentials = new NetworkCredential(httpProjInfo.User, httpProjInfo.Password);
                    req.Timeout = timeOut;
                    req.Proxy = new WebProxy(); // Avoid 4-second wait time in .NET 1.0 & .NET 1.1 https://support.microsoft.com/en-us/kb/2792873

                    if (container)
                    {
                        req.CookieContainer = new CookieContainer();
                        req.CookieContainer.Add(cContainer.GetCookies(req.RequestUri));
                    }

                    // This second attempt is the last. Its exception is rethrown, while the
                    // exception from the HTTP attempt is discarded.
                    resp = (HttpWebResponse)req.GetResponse();
                    isSuccess = true;

                    return resp;
                }
                catch
                {
                    // Callers therefore see the HTTPS failure. GetProjectorProfile, for example,
                    // reads the status code from this exception.
                    throw;
                }
            }

            return resp;
        }

        public static bool OnRemoteCertificateValidationCallback(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // DON'T check Certificate for signage box
            return true;
        }

        /// <summary>
        /// Getting the projector logging message.
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <param name="command">Command message</param>
        /// <param name="selfDiagnoses">Self diagnosis</param>
        /// <returns></returns>
        private int sendGetLogData(ClsHttpProjInfo httpProjInfo, string command, ref string recvData)
        {
            // Returns 0 even when the page holds no hex run; in that case recvData becomes null
            // and GetLog shows "---".
            int ret = 0;

            try
            {
                // command is the full relative log URL built by GetLog from queryGetLogCmd.
                using (HttpWebResponse resp = sendHttpCommand(httpProjInfo, command))
                {
                    Stream strm = resp.GetResponseStream();
                    StreamReader streamread = new StreamReader(strm, System.Text.Encoding.UTF8);
                    // Up to 30,000 characters of the page are read; anything beyond that is not
                    // part of the log body.
                    char[] cbuf = new char[30000];
                    streamread.ReadBlock(cbuf, 0, cbuf.Length);
                    string szBuf = new string(cbuf);

                    // Acquisition of the log body
                    recvData = getLogBody(szBuf);
                    // The reader and stream are closed explicitly here. The using block on the
                    // response disposes the response itself.
                    streamread.Close();
                    strm.Close();
                }
            }
            catch
            {
                // Any failure returns HTTP_ERR_EXCEPTION and leaves recvData as the caller passed
                // it.
                ret = ClsHttpErrInfo.HTTP_ERR_EXCEPTION;
            }

            return ret;
        }

        /// <summary>
        /// Acquisition of the log body.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string getLogBody(string text)
        {
            // Takes the first run of space-separated hex pairs. Unlike GetBinaryResponse, it needs
            // no leading 02 and accepts only hex digits.
            Regex io = new Regex(@"([0-9a-fA-F][0-9a-fA-F] )+");
            Match m = io.Match(text, 0, text.Length);
            if (!m.Success)
            {
                return null;
            }

            // Spaces are removed, so "0a 1b 2c " becomes "0a1b2c", ready for convertLog to wrap
            // into lines.
            return m.Value.Replace(" ", "");
        }


        /// <summary>
        /// Getting image conditions of the ZIP web.
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <param name="recvData">The response</param>
        /// <returns>Communication result, 0:Success</returns>
        private int sendImgCondition(ClsHttpProjInfo httpProjInfo, ref byte[] recvData)
        {
            // Returns 0 on a completed request even if no hex value is found; in that case
            // recvData is null.
            int ret = 0;

            try
            {
                using (HttpWebResponse resp = sendHttpCommand(httpProjInfo, queryGetImgCondition))
                using (Stream strm = resp.GetResponseStream())
                using (StreamReader streamread = new StreamReader(strm, Encoding.UTF8))
                {
                    // Reads up to 30,000 characters of the page before searching it for the
                    // four-digit hex value.
                    char[] cbuf = new char[30000];
                    streamread.ReadBlock(cbuf, 0, cbuf.Length);
                    string szBuf = new string(cbuf);

                    // Acquisition of the image body
                    recvData = getImgConditionBody(szBuf);
                }
            }
            catch
            {
                // On failure recvData keeps its incoming value. GetImgCondition passes null, so it
                // then sees null.
                ret = ClsHttpErrInfo.HTTP_ERR_EXCEPTION;
            }

            return ret;
        }

        private byte[] getImgConditionBody(string text)
        {
            // Picks the first four consecutive hex digits anywhere in the page, even inside a
            // longer run, and turns them into two bytes. For example, "0102" gives {0x01, 0x02},
            // which GetImgCondition reads as ver 1 and state 2.
            Regex resp = new Regex(@"[0-9a-fA-F][0-9a-fA-F][0-9a-fA-F][0-9a-fA-F]");
            Match m = resp.Match(text, 0, text.Length);
            if (!m.Success)
            {
                return null;
            }

            // Four digits always give a two-byte array, so the length check in GetImgCondition
            // passes whenever a match exists.
            byte[] buf = new byte[m.Value.Length / 2];
            for (int i = 0; i < m.Value.Length; i += 2)
            {
                buf[i / 2] = Convert.ToByte(m.Value.Substring(i, 2), 16);
            }
            return buf;
        }

        /// <summary>
        /// Getting signage conditions of the ZIP web.
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <param name="recvData">The response</param>
        /// <returns>Communication result, 0:Success</returns>
        private int sendSignageCondition(ClsHttpProjInfo httpProjInfo, ref byte[] recvData)
        {
            int ret = 0;

            try
            {
                using (HttpWebResponse resp2 = sendHttpCommand(httpProjInfo, queryGetSignageCondition))
                using (Stream strm = resp2.GetResponseStream())
                using (StreamReader streamread = new StreamReader(strm, Encoding.UTF8))
                {
                    // Only the first 128 characters are read, so the eight hex digits must appear
                    // within them to be found.
                    char[] cbuf = new char[128];
                    streamread.ReadBlock(cbuf, 0, cbuf.Length);
                    string szBuf = new string(cbuf);

                    // Acquisition of the image body
                    recvData = getSignageConditionBody(szBuf);
                }
            }
            catch (Exception)
            {
                ret = ClsHttpErrInfo.HTTP_ERR_EXCEPTION;
            }

            return ret;
        }

        private byte[] getSignageConditionBody(string text)
        {
            // The first eight consecutive hex digits become four bytes. For example, "01000100"
            // gives {1, 0, 1, 0}, and GetSignageCondition uses only the first three.
            Regex resp = new Regex(@"[0-9a-fA-F][0-9a-fA-F][0-9a-fA-F][0-9a-fA-F][0-9a-fA-F][0-9a-fA-F][0-9a-fA-F][0-9a-fA-F]");
            Match m = resp.Match(text, 0, text.Length);
            if (!m.Success)
            {
                return null;
            }

            byte[] buf = new byte[m.Value.Length / 2];
            for (int i = 0; i < m.Value.Length; i += 2)
            {
                buf[i / 2] = Convert.ToByte(m.Value.Substring(i, 2), 16);
            }
            return buf;
        }

        /// <summary>
        /// Getting information from the projector. (Enumeration designation)
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <param name="commandInfo">Device command (Enumeration)</param>
        /// <returns>Getting the information result(Success: 0)</returns>
        public int GetInfo(ClsHttpProjInfo httpProjInfo, EnuHttpCommand commandInfo, int cmdIndex)
        {
            string strSendMsg;
            // The placeholder is replaced by sendSd95cgi on any completed exchange. When every
            // attempt throws, it stays a one-byte array, which the ret check below keeps from
            // being parsed.
            byte[] recvData = new byte[1];

            // cmdIndex selects a command variant in MakeHttpCommand and a reply layout in
            // GetHttpProjData, so the same value must reach both.
            strSendMsg = MakeHttpCommand(commandInfo, cmdIndex);
            int ret = sendSd95cgi(httpProjInfo, strSendMsg, ref recvData);
            // Error frames and pages without hex come back as null with ret 0. They are skipped
            // here, the method still returns 0, and httpProjInfo keeps its previous values.
            if (ret == 0 && recvData != null)
            {
                GetHttpProjData(httpProjInfo, commandInfo, cmdIndex, recvData);
            }

            return ret;
        }

        /// <summary>
        /// Getting information from the projector. (Enumeration designation)
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <param name="commandInfo">Device command (Enumeration)</param>
        /// <returns>Getting the information result(Success: 0)</returns>
        public int GetInfo256Over(ClsHttpProjInfo httpProjInfo, EnuHttpCommand commandInfo, int cmdIndex)
        {
            string strSendMsg;
            // Sized like GetBinaryResponse256Over's buffer. It is replaced by sendSd95cgi256Over
            // on any completed exchange.
            char[] recvData = new char[256 * 8];

            strSendMsg = MakeHttpCommand(commandInfo, cmdIndex);
            int ret = sendSd95cgi256Over(httpProjInfo, strSendMsg, ref recvData);
            if (ret == 0 && recvData != null)
            {
                // Only SELFDIAGNOSES256 has a decoder on this path; for any other command the
                // reply is fetched and then dropped.
                GetHttpProjData256Over(httpProjInfo, commandInfo, cmdIndex, recvData);
            }

            return ret;
        }

        /// <summary>
        /// Reads the five characters from offset 8 up to the 03 end byte and maps 00000, 00001 and
        /// 00002 to OFF, ON and PC. A communication failure returns an empty string, while an error
        /// frame or unknown value returns "---".
        /// </summary>
        public string GetAdjustmentMode(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryAdjustmentModeCmd, ref recvData);
            // sendSd95cgi returns either 0 or HTTP_ERR_EXCEPTION, so the else branch runs only
            // after a completed exchange.
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else
            {
                // If recvData is null (an error frame), MISBytesToString catches the resulting
                // exception and returns "", which the switch maps to "---".
                strRet = MISBytesToString(recvData, 8);
                switch (strRet)
                {
                    case "00000":
                        {
                            strRet = "OFF";
                            break;
                        }
                    case "00001":
                        {
                            strRet = "ON";
                            break;
                        }
                    case "00002":
                        {
                            strRet = "PC";
                            break;
                        }
                    default:
                        {
                            strRet = "---";
                            break;
                        }
                }
            }

            return strRet;
        }

        /// <summary>
        /// Returns the 16-bit gain at offset 6 only when the 16-bit mode value at offset 12 reads
        /// "0". For example, bytes 0x01, 0xF4 at offsets 6 and 7 give "500". Any other mode, a
        /// failed request or a reply too short for offset 12 gives an empty string.
        /// </summary>
        public string GetTargetGain(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = new byte[1];
            string strTargetGain = string.Empty;
            string strMode = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryTargetGainCmd, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                strTargetGain = BytesToShortString(recvData, 6);
                strMode = BytesToShortString(recvData, 12);
            }

            // When the reply is null or short, strMode is empty, which also fails this test and
            // clears the gain.
            if (strMode != "0")
            {
                strTargetGain = string.Empty;
            }

            return strTargetGain;
        }

        public int SetMaxTargetGain(ClsHttpProjInfo httpProjInfo, int gain)
        {
            int ret;

            byte[] recvData = new byte[1];
            // Formats the gain as four lowercase hex digits, so 300 becomes "012c" and the command
            // sent is "0200fae0012c03".
            string strGain = gain.ToString("x4");
            string strSendMsg = string.Format(querySetMaxTargetGainCmd, strGain);

            ret = sendSd95cgi(httpProjInfo, strSendMsg, ref recvData);
            if (recvData != null && ret == 0)
            {
                // The reply must echo the value. For gain 300, check is "FCE0012C03"; reply bytes
                // 02 00 FC E0 01 2C 03 flatten to "0200FCE0012C03", where check starts at index 4,
                // right after the first two bytes. Any other position, or no match, counts as
                // failure.
                string check = string.Format(@"FCE0{0:X4}03", gain);
                if (BitConverter.ToString(recvData).Replace("-", "").ToUpper().IndexOf(check) != 4)
                {
                    ret = ClsHttpErrInfo.HTTP_ERR_EXCEPTION;
                }
            }
            else
            {
                // A refused command (null data) and a communication failure both report
                // HTTP_ERR_EXCEPTION.
                ret = ClsHttpErrInfo.HTTP_ERR_EXCEPTION;
            }

            return ret;
        }

        public bool GetImgCondition(ClsHttpProjInfo httpProjInfo, ref int ver, ref int state)
        {
            bool bRet = false;
            byte[] recvData = null;

            int ret = sendImgCondition(httpProjInfo, ref recvData);
            // Requires at least two bytes, which a successful getImgConditionBody always provides.
            // On failure ver and state keep their incoming values.
            if (ret == 0 && recvData != null && 2 <= recvData.Length)
            {
                ver = recvData[0];
                state = recvData[1];
                bRet = true;
            }

            return bRet;
        }

        public bool GetSignageCondition(ClsHttpProjInfo httpProjInfo, ref int signageOnOff, ref int preview, ref int slideshow)
        {
            bool bRet = false;
            byte[] recvData = null;

            int ret = sendSignageCondition(httpProjInfo, ref recvData);
            // Fills all three outputs only together; otherwise they keep their incoming values and
            // false is returned.
            if (ret == 0 && recvData != null && 3 <= recvData.Length)
            {
                signageOnOff = recvData[0];
                preview = recvData[1];
                slideshow = recvData[2];
                bRet = true;
            }

            return bRet;
        }

        public string GetLog(ClsHttpProjInfo httpProjInfo, int logType, string startBit, string endBit, bool isHeader)
        {
            string url;
            string recvData = string.Empty;
            string strRet = string.Empty;

            // logType is written in decimal and startBit and endBit are inserted as given,
            // producing for example "cgi-bin/getlogdata.cgi?select=1&start=0&end=100&display=off".
            url = string.Format(queryGetLogCmd, logType.ToString(), startBit, endBit);
            int ret = sendGetLogData(httpProjInfo, url, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // A null or empty body makes convertLog return null, which the check below turns
                // into "---".
                strRet = convertLog(recvData, isHeader);
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        private string convertLog(string recvData, bool isHeader)
        {
            // Returns null for a missing body, before any header is added, so the header is never
            // returned on its own.
            if (string.IsNullOrEmpty(recvData))
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();
            if (isHeader)
            {
                sb.Append(_lampLogHeader);
            }
            sb.Append(recvData);

            // Inserts a line break after every 64 characters of hex. Starting at 64, the insert
            // shifts the text, then i grows by 64 and by the break length. With a two-character
            // break, the next insert lands at 130, which is 64 + 2 + 64, so every line holds
            // exactly 64 characters.
            for (int i = 64; i < sb.Length; i += Environment.NewLine.Length)
            {
                sb.Insert(i, Environment.NewLine);
                i += 64;
            }

            // Lowercases everything, so uppercase hex from the device and the fixed header come
            // out in one case.
            return sb.ToString().ToLower();
        }

        public string GetLampTurnOnCount(ClsHttpProjInfo httpProjInfo, int lampNumber)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;
            string strSendMsg = string.Empty;

            // Any lampNumber outside 1 to 4 leaves strSendMsg empty, and the empty command is
            // still sent.
            switch (lampNumber)
            {
                case 1:
                    {
                        strSendMsg = queryLamp1TurnOnCountCmd;
                        break;
                    }
                case 2:
                    {
                        strSendMsg = queryLamp2TurnOnCountCmd;
                        break;
                    }
                case 3:
                    {
                        strSendMsg = queryLamp3TurnOnCountCmd;
                        break;
                    }
                case 4:
                    {
                        strSendMsg = queryLamp4TurnOnCountCmd;
                        break;
                    }
            }
            int ret = sendSd95cgi(httpProjInfo, strSendMsg, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // The count is a 16-bit big-endian value at offsets 14 and 15; for example, 0x01,
                // 0x2C gives "300".
                strRet = BytesToShortString(recvData, 14);
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        public string GetLampSerialNumber(ClsHttpProjInfo httpProjInfo, int lampNumber)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;
            string strSendMsg = string.Empty;

            switch (lampNumber)
            {
                case 1:
                    {
                        strSendMsg = queryLamp1SerialNumberCmd;
                        break;
                    }
                case 2:
                    {
                        strSendMsg = queryLamp2SerialNumberCmd;
                        break;
                    }
                case 3:
                    {
                        strSendMsg = queryLamp3SerialNumberCmd;
                        break;
                    }
                case 4:
                    {
                        strSendMsg = queryLamp4SerialNumberCmd;
                        break;
                    }
            }
            // Each lamp has its own serial query, unlike the runtime queries that share one
            // command.
            int ret = sendSd95cgi(httpProjInfo, strSendMsg, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // Serial text starts at offset 7 and runs up to the 03 end byte; if no 03 is
                // found, the result is empty and the method returns "---".
                strRet = MISBytesToString(recvData, 7);
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        public string GetFilterRuntime(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;

            // All six filter getters share one shape: send a fixed query, read the text from
            // offset 1 to the 03 end byte, and fall back to "---" when that text is empty.
            int ret = sendSd95cgi(httpProjInfo, queryFilterRuntimeCmd, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // Offset 1 skips the leading 02 byte, and the value is returned as raw text
                // without numeric parsing.
                strRet = MISBytesToString(recvData, 1);
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        public string GetFilterWindCount(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryFilterWindCountCmd, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // Decoded the same way as GetFilterRuntime, from the wind-count query.
                strRet = MISBytesToString(recvData, 1);
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        public string GetFilterType(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryFilterTypeCmd, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // Decoded the same way as GetFilterRuntime, from the filter-type query; the type
                // is returned as the device's raw text, not mapped to a name.
                strRet = MISBytesToString(recvData, 1);
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        public string GetFilterWindInterval(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryFilterWindIntervalCmd, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // Decoded the same way as GetFilterRuntime, from the wind-interval query.
                strRet = MISBytesToString(recvData, 1);
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        public string GetFilterTimeFromWind(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryFilterTimeFromWindCmd, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // The hour unit is appended to the raw text with no conversion, for example "120
                // h".
                strRet = MISBytesToString(recvData, 1) + " h";
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        public string GetFilterRemainTime(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryFilterRemainTimeCmd, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // Same decoding and unit as GetFilterTimeFromWind, from the remaining-time query.
                strRet = MISBytesToString(recvData, 1) + " h";
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        public string GetBrightSensorValue(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryBrightSensorValueCmd, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // Seven 16-bit big-endian values start at offset 4, two bytes apart, so a reply
                // shorter than 18 bytes leaves at least one of them empty.
                string sData1 = BytesToShortString(recvData, 4);
                string sData2 = BytesToShortString(recvData, 6);
                string sData3 = BytesToShortString(recvData, 8);
                string sData4 = BytesToShortString(recvData, 10);
                string sData5 = BytesToShortString(recvData, 12);
                string sData6 = BytesToShortString(recvData, 14);
                string sData7 = BytesToShortString(recvData, 16);

                // All seven values or nothing. For example, 100, 120, 90, 5, 300, 310 and 250 give
                // "R:100/G:120/B:90/IR:5/x:300/y:310/Y:250", while any missing value gives "---".
                if (string.IsNullOrEmpty(sData1) || string.IsNullOrEmpty(sData2) || string.IsNullOrEmpty(sData3)
                 || string.IsNullOrEmpty(sData4) || string.IsNullOrEmpty(sData5) || string.IsNullOrEmpty(sData6) || string.IsNullOrEmpty(sData7))
                {
                    strRet = string.Empty;
                }
                else
                {
                    strRet = "R:" + sData1 + "/G:" + sData2 + "/B:" + sData3 + "/IR:" + sData4 + "/x:" + sData5 + "/y:" + sData6 + "/Y:" + sData7;
                }
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        public string GetBrightSensorFactoryValue(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryBrightSensorFactoryValueCmd, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // Same layout and formatting as GetBrightSensorValue, read from the factory-value
                // query.
                string sData1 = BytesToShortString(recvData, 4);
                string sData2 = BytesToShortString(recvData, 6);
                string sData3 = BytesToShortString(recvData, 8);
                string sData4 = BytesToShortString(recvData, 10);
                string sData5 = BytesToShortString(recvData, 12);
                string sData6 = BytesToShortString(recvData, 14);
                string sData7 = BytesToShortString(recvData, 16);

                if (string.IsNullOrEmpty(sData1) || string.IsNullOrEmpty(sData2) || string.IsNullOrEmpty(sData3)
                 || string.IsNullOrEmpty(sData4) || string.IsNullOrEmpty(sData5) || string.IsNullOrEmpty(sData6) || string.IsNullOrEmpty(sData7))
                {
                    strRet = string.Empty;
                }
                else
                {
                    strRet = "R:" + sData1 + "/G:" + sData2 + "/B:" + sData3 + "/IR:" + sData4 + "/x:" + sData5 + "/y:" + sData6 + "/Y:" + sData7;
                }
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        public string GetHighAltitudeMode(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryHighAltitudeModeCmd, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // The mode is a single text value after the 02 byte, mapped by
                // getHighAltitudeModeStr.
                string strCharaIdx = MISBytesToString(recvData, 1);
                strRet = getHighAltitudeModeStr(strCharaIdx);
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        private string getHighAltitudeModeStr(string idx)
        {
            string sRet = string.Empty;

            // "0" maps to NORMAL, "1" to "3" all map to HIGHLAND, and anything else, including the
            // empty string, maps to "---".
            switch (idx)
            {
                case "0":
                    {
                        sRet = "NORMAL";
                        break;
                    }
                case "1":
                case "2":
                case "3":
                    {
                        sRet = "HIGHLAND";
                        break;
                    }
                default:
                    {
                        sRet = "---";
                        break;
                    }
            }
            return sRet;
        }

        public string GetCoolingCondition(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryCoolingConditionCmd, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // The text after the 02 byte is mapped to a name by getCoolingConditionStr.
                string strCharaIdx = MISBytesToString(recvData, 1);
                strRet = getCoolingConditionStr(strCharaIdx);
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        private string getCoolingConditionStr(string idx)
        {
            string sRet = string.Empty;

            // Values "0" to "4" and "9" have names; "5" to "8" and any other text give "---".
            switch (idx)
            {
                case "0":
                    {
                        sRet = "FLOOR SETTING";
                        break;
                    }
                case "1":
                    {
                        sRet = "CEILING SETTING";
                        break;
                    }
                case "2":
                    {
                        sRet = "VERTICAL UP SETTING";
                        break;
                    }
                case "3":
                    {
                        sRet = "VERTICAL DOWN SETTING";
                        break;
                    }
                case "4":
                    {
                        sRet = "PORTRAIT";
                        break;
                    }
                case "9":
                    {
                        sRet = "AUTO";
                        break;
                    }
                default:
                    {
                        sRet = "---";
                        break;
                    }
            }
            return sRet;
        }

        public string GetPJIntstallation(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryPJInstallationCmd, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // The text after the 02 byte is mapped to a name by getPJIntstallationStr.
                string strCharaIdx = MISBytesToString(recvData, 1);
                strRet = getPJIntstallationStr(strCharaIdx);
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        private string getPJIntstallationStr(string idx)
        {
            string sRet = string.Empty;

            // Exactly four positions, "0" to "3", are named; everything else gives "---".
            switch (idx)
            {
                case "0":
                    {
                        sRet = "FRONT/FLOOR";
                        break;
                    }
                case "1":
                    {
                        sRet = "REAR/FLOOR";
                        break;
                    }
                case "2":
                    {
                        sRet = "FRONT/CEILING";
                        break;
                    }
                case "3":
                    {
                        sRet = "REAR/CEILING";
                        break;
                    }
                default:
                    {
                        sRet = "---";
                        break;
                    }
            }

            return sRet;
        }

        /// <summary>
        /// Date setting
        /// </summary>
        /// <param name="httpProjInfo">ClsHttpProjInfo</param>
        /// <param name="isHex">if true, reads the time zone as Hex value</param>
        /// <returns>Date setting value (YYYY/MM/DD/HH:MM:SS+-HH:MM) ex) 2014/12/31/23:59:59+09:00
        /// </returns>
        public string GetDateSetting(ClsHttpProjInfo httpProjInfo, bool isHex)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryDateSettingCmd, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // The reply is cut at fixed positions; if it is shorter than 16 characters,
                // Substring throws and the catch below falls back to the current time.
                try
                {
                    string strCharaIdx = MISBytesToString(recvData, 1);
                    string strYear = strCharaIdx.Substring(0, 4);
                    string strMonth = strCharaIdx.Substring(4, 2);
                    string strDay = strCharaIdx.Substring(6, 2);
                    string strHour = strCharaIdx.Substring(8, 2);
                    string strMinute = strCharaIdx.Substring(10, 2);
                    string strSecond = strCharaIdx.Substring(12, 2);
                    // The time zone is the two characters after the seconds. For example,
                    // "2014123123595927" gives date 2014, 12, 31, time 23:59:59 and zone "27".
                    string strTimeZone = strCharaIdx.Substring(14, 2);
                    string timeZone = string.Empty;
                    // With isHex, "1B" is parsed as 27 and looked up as "27"; otherwise the two
                    // characters are looked up as they stand. Both routes reach "+09:00" in the
                    // table.
                    if (isHex)
                    {
                        // Convert.ToInt32 throws on non-hex text, and the catch below then uses
                        // the local-time fallback.
                        int tZone = Convert.ToInt32(strTimeZone, 16);
                        timeZone = getTimeZone(tZone.ToString());
                    }
                    else
                    {
                        timeZone = getTimeZone(strTimeZone);
                    }
                    // An unknown zone code makes getTimeZone return "", so the result then ends at
                    // the seconds with no offset.
                    strRet = strYear + "/" + strMonth + "/" + strDay + "/" + strHour + ":" + strMinute + ":" + strSecond + timeZone;
                }
                catch
                {
                    strRet = string.Empty;
                }
            }

            if (string.IsNullOrEmpty(strRet))
            {
                // The fallback is the current local time without any offset. The "/" and ":" in
                // this custom format are the current culture's date and time separators.
                strRet = string.Format("{0:yyyy/MM/dd/HH:mm:ss}", DateTime.Now);
            }

            return strRet;
        }

        private string getTimeZone(string id)
        {
            string time = string.Empty;

            // The table is built on the first lookup for this instance and reused after that.
            if (timeZoneTable == null)
            {
                setTimeZoneTable();
            }

            // Keys are decimal strings, so a hex zone must be converted first, as GetDateSetting
            // does; a missing key leaves time as "".
            if (timeZoneTable.ContainsKey(id))
            {
                time = timeZoneTable[id].ToString();
            }

            return time;
        }

        private void setTimeZoneTable()
        {
            // Codes 0 to 32 run through the offsets in order from -12:00 to +13:00. Codes 33 to 54
            // add the remaining half-hour and similar offsets, so numeric order and offset order
            // differ above 32.
            timeZoneTable = new Hashtable();

            timeZoneTable.Add("0", "-12:00");
            timeZoneTable.Add("33", "-11:30");
            timeZoneTable.Add("1", "-11:00");
            timeZoneTable.Add("34", "-10:30");
            timeZoneTable.Add("2", "-10:00");
            timeZoneTable.Add("35", "-09:30");
            timeZoneTable.Add("3", "-09:00");
            timeZoneTable.Add("36", "-08:30");
            timeZoneTable.Add("4", "-08:00");
            timeZoneTable.Add("37", "-07:30");
            timeZoneTable.Add("5", "-07:00");
            timeZoneTable.Add("38", "-06:30");
            timeZoneTable.Add("6", "-06:00");
            timeZoneTable.Add("39", "-05:30");
            timeZoneTable.Add("7", "-05:00");
            timeZoneTable.Add("40", "-04:30");
            timeZoneTable.Add("8", "-04:00");
            timeZoneTable.Add("9", "-03:30");
            timeZoneTable.Add("10", "-03:00");
            timeZoneTable.Add("41", "-02:30");
            timeZoneTable.Add("11", "-02:00");
            timeZoneTable.Add("42", "-01:30");
            timeZoneTable.Add("12", "-01:00");
            timeZoneTable.Add("43", "-00:30");
            timeZoneTable.Add("13", "+00:00");
            timeZoneTable.Add("44", "+00:30");
            timeZoneTable.Add("14", "+01:00");
            timeZoneTable.Add("45", "+01:30");
            timeZoneTable.Add("15", "+02:00");
            timeZoneTable.Add("46", "+02:30");
            timeZoneTable.Add("16", "+03:00");
            timeZoneTable.Add("17", "+03:30");
            timeZoneTable.Add("18", "+04:00");
            timeZoneTable.Add("19", "+04:30");
            timeZoneTable.Add("20", "+05:00");
            timeZoneTable.Add("21", "+05:30");
            timeZoneTable.Add("22", "+05:45");
            timeZoneTable.Add("23", "+06:00");
            timeZoneTable.Add("24", "+06:30");
            timeZoneTable.Add("25", "+07:00");
            timeZoneTable.Add("47", "+07:30");
            timeZoneTable.Add("26", "+08:00");
            timeZoneTable.Add("48", "+08:30");
            timeZoneTable.Add("27", "+09:00");
            timeZoneTable.Add("28", "+09:30");
            timeZoneTable.Add("29", "+10:00");
            timeZoneTable.Add("49", "+10:30");
            timeZoneTable.Add("30", "+11:00");
            timeZoneTable.Add("50", "+11:30");
            timeZoneTable.Add("31", "+12:00");
            timeZoneTable.Add("51", "+12:30");
            timeZoneTable.Add("52", "+12:45");
            timeZoneTable.Add("32", "+13:00");
            timeZoneTable.Add("53", "+13:30");
            timeZoneTable.Add("54", "+14:00");
        }

        public string GetPowerOnCount(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = new byte[1];
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryPowerOnCountCmd, ref recvData);
            if (ret == ClsHttpErrInfo.HTTP_ERR_EXCEPTION)
            {
                recvData = null;
            }
            else if (recvData != null)
            {
                // Reads a 16-bit value at offset 12 of the reply shared with SET_RUNTIME; a
                // shorter reply gives "---".
                strRet = BytesToShortString(recvData, 12);
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        public int GetEcoLevel(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = null;
            int ecoLevel = -1;

            int ret = sendSd95cgi(httpProjInfo, queryEcoLevelCmd, ref recvData);
            // A reply of at least six bytes is required before the frame bytes are checked.
            if (ret == 0 && recvData != null && 6 <= recvData.Length)
            {
                // Checks the 02 start byte, two fixed bytes at indexes 2 and 3, and the 03 end
                // byte at index 5. Any mismatch leaves the -1 default.
                if (recvData[0] == 0x02 && recvData[2] == 0xa3 && recvData[3] == 0xe0 && recvData[5] == 0x03)
                {
                    // The level is the raw byte at index 4, from 0 to 255; -1 means no valid
                    // reply.
                    ecoLevel = recvData[4];
                }
            }

            return ecoLevel;
        }

        public string GetWirelessSetting(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = null;
            string str = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryWirelessSettingCmd, ref recvData);
            // Needs 14 bytes: an eight-byte fixed prefix, five status characters at indexes 8 to
            // 12, and the 03 end byte at index 13.
            if (ret == 0 && recvData != null && 14 <= recvData.Length)
            {
                if (recvData[0] == 0x02 && recvData[1] == 0x57 && recvData[2] == 0x4c && recvData[3] == 0x53 && recvData[4] == 0x49 && recvData[5] == 0x31 && recvData[6] == 0x3d && recvData[7] == 0x2b && recvData[13] == 0x03)
                {
                    // Reads from index 8 up to the 03 end byte; for example, "00014" maps to
                    // ENABLE.
                    string charaIdx = MISBytesToString(recvData, 8);
                    str = wirelessSettingStringConvert(charaIdx);
                }
            }

            if (string.IsNullOrEmpty(str))
            {
                str = "---";
            }

            return str;
        }

        private string wirelessSettingStringConvert(string idx)
        {
            string sRet = string.Empty;

            switch (idx)
            {
                case "00000":
                    {
                        sRet = "DISABLE";
                        break;
                    }
                case "00005":
                    {
                        sRet = "USER1";
                        break;
                    }
                case "00006":
                    {
                        sRet = "USER2";
                        break;
                    }
                case "00007":
                    {
                        sRet = "USER3";
                        break;
                    }
                case "00011":
                    {
                        sRet = "S-DIRECT";
                        break;
                    }
                case "00012":
                    {
                        sRet = "M-DIRECT";
                        break;
                    }
                case "00013":
                    {
                        sRet = "SIMPLE";
                        break;
                    }
                case "00014":
                    {
                        sRet = "ENABLE";
                        break;
                    }
                default:
                    {
                        sRet = "---";
                        break;
                    }
            }

            return sRet;
        }

        public string GetSignageSetting(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = null;
            string str = string.Empty;

            // Uses the same query and frame check as GetWirelessSetting; only the name mapping
            // below differs.
            int ret = sendSd95cgi(httpProjInfo, queryWirelessSettingCmd, ref recvData);
            if (ret == 0 && recvData != null && 14 <= recvData.Length)
            {
                if (recvData[0] == 0x02 && recvData[1] == 0x57 && recvData[2] == 0x4c && recvData[3] == 0x53 && recvData[4] == 0x49 && recvData[5] == 0x31 && recvData[6] == 0x3d && recvData[7] == 0x2b && recvData[13] == 0x03)
                {
                    // Only "00000" and "00001" have names; any other status gives "---".
                    string charaIdx = MISBytesToString(recvData, 8);
                    str = signageSettingStringConvert(charaIdx);
                }
            }

            if (string.IsNullOrEmpty(str))
            {
                str = "---";
            }

            return str;
        }

        private string signageSettingStringConvert(string idx)
        {
            string sRet = string.Empty;

            switch (idx)
            {
                case "00000":
                    {
                        sRet = "Stop";
                        break;
                    }
                case "00001":
                    {
                        sRet = "Play";
                        break;
                    }
                default:
                    {
                        sRet = "---";
                        break;
                    }
            }

            return sRet;
        }

        /// <summary>
        /// Getting cumulative usage time.
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <returns>Getting result</returns>
        public string GetLDUsedTimeInfo(ClsHttpProjInfo httpProjInfo)
        {

            byte[] recvData = null;
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryLD1_LD2_UsedTimeCmd, ref recvData);

            if (ret == 0 && recvData != null)
            {
                // Skips the first four bytes and treats the rest as two 32-bit big-endian
                // counters.
                int nLen = recvData.GetLength(0);
                byte[] buff = new byte[nLen];
                for (int i = 0; i < nLen - 4; i++)
                {
                    buff[i] = recvData[i + 4];
                }

                UInt32 ld1Data, ld2Data;

                // For example, bytes 00 00 01 2C give 0×16,777,216 + 0×65,536 + 1×256 + 44 = 300.
                ld1Data = buff[0] * 256u * 256u * 256u + buff[1] * 256u * 256u + buff[2] * 256u + buff[3];
                httpProjInfo.LD1UsedtimeInfo = Convert.ToString(ld1Data);

                ld2Data = buff[4] * 256u * 256u * 256u + buff[5] * 256u * 256u + buff[6] * 256u + buff[7];
                httpProjInfo.LD2UsedtimeInfo = Convert.ToString(ld2Data);

                // Returns the larger counter; when the two are equal, LD2's value is returned.
                if (ld1Data > ld2Data)
                {
                     strRet = httpProjInfo.LD1UsedtimeInfo ;
                }
                else
                {
                    strRet = httpProjInfo.LD2UsedtimeInfo;
                }
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }

        public string GetLDBankUsedTimeInfo(ClsHttpProjInfo httpProjInfo)
        {
            byte[] recvData = null;
            string strRet = string.Empty;
        

            // The two bank queries run in sequence, and the second is sent only if the first
            // exchange completed.
            int ret = sendSd95cgi(httpProjInfo, queryLD1UsedTimeCmd, ref recvData);

            if (ret == 0)
            {
                if (recvData != null)
                {
                    // Reads 32 bytes after the 4-byte header, though the four 32-bit bank values
                    // use only the first 16.
                    byte[] buff = new byte[32];

                    for (int i = 0; i < 32; i++)
                    {
                        buff[i] = recvData[i + 4];
                    }

                    for (int Bnak = 0; Bnak < 4; Bnak++)
                    {
                        // Bank n uses buff[4n] to buff[4n+3] in big-endian order, so bytes 00 00
                        // 00 0A give "10".
                        UInt32 ld1Data = buff[Bnak*4] * 256u * 256u * 256u + buff[Bnak*4 + 1] * 256u * 256u + buff[Bnak*4 + 2] * 256u + buff[Bnak*4 + 3 ];
                        httpProjInfo.SetLD1BankUsedtimeInfo(Bnak, Convert.ToString(ld1Data));
                    }
                }

                 // Reuses recvData, so the LD1 reply is already stored in httpProjInfo and can be
                 // overwritten here.
                 ret = sendSd95cgi(httpProjInfo, queryLD2UsedTimeCmd, ref recvData);

                if (ret == 0 && recvData != null)
                {
                    byte[] buff = new byte[32];

                    for (int i = 0; i < 32; i++)
                    {
                        buff[i] = recvData[i + 4];
                    }

                    for (int Bnak = 0; Bnak < 4; Bnak++)
                    {
                        UInt32 ld2Data = buff[Bnak*4] * 256u * 256u * 256u + buff[Bnak*4 + 1] * 256u * 256u + buff[Bnak*4 + 2] * 256u + buff[Bnak*4 + 3 ];
                        httpProjInfo.SetLD2BankUsedtimeInfo(Bnak,Convert.ToString(ld2Data));
                    }
                    
                }

                // The result comes from httpProjInfo, so it can reflect a value stored by an
                // earlier call if neither reply carried data this time.
                strRet = httpProjInfo.GetLD1BankUsedtimeInfo(0);

            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }
            return strRet;
        }


        /// <summary>
        /// Getting OSD On/Off info
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <returns>OSD On/Off</returns>
        public string GetOSDSettingInfo(ClsHttpProjInfo httpProjInfo)
        {

            byte[] recvData = null;
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryOSDSettingCmd, ref recvData);
            if (ret == 0 && recvData != null)
            {

                /// 0x02(STX)、下2桁16進数(MIS仕様の1桁数値)、0x03(ETX)
                if (recvData.GetLength(0) > 2)
                {
                    // With three or more bytes and a leading 02, the setting is one text digit at
                    // index 1; "0" means OFF.
                    if (recvData[0] == (byte)2)
                    {
                        if (recvData[1] == (byte)0x30)
                            httpProjInfo.OSDSetting = "OFF";
                        else
                            httpProjInfo.OSDSetting = "ON";
                    }
                    else
                    {
                        // Without the 02 byte, the first byte's numeric value is compared with 0
                        // instead of a text digit.
                        if (Convert.ToString(recvData[0]) == "0")
                            httpProjInfo.OSDSetting = "OFF";
                        else
                            httpProjInfo.OSDSetting = "ON";
                    }

                }
                else  /// 1桁数値
                {
                    // Replies shorter than three bytes are read the same way, by the numeric value
                    // of byte 0.
                    if (Convert.ToString(recvData[0]) == "0")
                        httpProjInfo.OSDSetting = "OFF";
                    else
                        httpProjInfo.OSDSetting = "ON";
                }

                // The result is stored in httpProjInfo and also returned.
                strRet = httpProjInfo.OSDSetting ;

            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }


        /// <summary>
        /// Getting AC Voltage info
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <returns>AC Voltage (v)</returns>
        public string GetACVoltageInfo(ClsHttpProjInfo httpProjInfo)
        {

            byte[] recvData = null;
            string strRet = string.Empty;

            int ret = sendSd95cgi(httpProjInfo, queryACVoltageCmd, ref recvData);
            if (ret == 0 && recvData != null)
            {
                // The int round trip drops leading zeros, so "00100" becomes "100" and the method
                // returns "100v". int.Parse throws on empty or non-numeric text, and nothing in
                // this method catches that.
                string sData = Convert.ToString(int.Parse(MISBytesToString(recvData, 8)));
                httpProjInfo.ACVoltage = sData;

                strRet = String.Format("{0}v", httpProjInfo.ACVoltage);
            }

            if (string.IsNullOrEmpty(strRet))
            {
                strRet = "---";
            }

            return strRet;
        }






        /// <summary>
        /// Conversion of the communication result by int
        /// </summary>
        /// <param name="recvData">The communication result</param>
        /// <param name="start">Start location</param>
        /// <returns>Conversion result</returns>
        private string BytesToIntString(byte[] recvData, int start)
        {
            // Returns "" when any of the four bytes is out of range or recvData is null.
            string strRet;

            try
            {
                // Big-endian: bytes 00 00 01 2C give 300. A first byte of 0x80 or more sets the
                // sign bit, so the result is negative.
                int temp = recvData[start] << 24;
                temp = temp + (recvData[start + 1] << 16);
                temp = temp + (recvData[start + 2] << 8);
                temp = temp + recvData[start + 3];
                strRet = temp.ToString();
            }
            catch
            {
                strRet = string.Empty;
            }

            return strRet;
        }

        /// <summary>
        /// Conversion of the communication result by short
        /// </summary>
        /// <param name="recvData">The communication result</param>
        /// <param name="start">Start location</param>
        /// <returns>Conversion result</returns>
        private string BytesToShortString(byte[] recvData, int start)
        {
            string strRet;

            try
            {
                // Big-endian 16-bit: bytes 0x01, 0x2C give 300. The result is 0 to 65,535 and
                // never negative.
                int temp = recvData[start] << 8;
                temp = temp + recvData[start + 1];
                strRet = temp.ToString();
            }
            catch
            {
                strRet = string.Empty;
            }

            return strRet;
        }

        private bool bytesToInt(byte[] recvData, int start, int count, ref int convert)
        {
            // Parses the decimal text in the bytes, so the bytes of "05" give 5. False means the
            // text was empty or not an integer.
            return int.TryParse(BytesToString(recvData, start, count), out convert);
        }

        /// <summary>
        /// Conversion of the communication result by string (New Line is added)
        /// </summary>
        /// <param name="recvData">The communication result</param>
        /// <param name="start">Start location</param>
        /// <param name="count">Number</param>
        /// <returns>Conversion result</returns>
        private string BytesToString(byte[] recvData, int start, int count)
        {
            string strRet = string.Empty;

            try
            {
                char chara;
                // Each byte becomes one char by its code, and copying stops early at the first NUL
                // byte.
                for (int i = 0; i < count; i++)
                {
                    chara = (char)recvData[start + i];

                    if (chara == '\0')
                    {
                        // NULL CHARACTER -> GO OUT FROM THE LOOP
                        break;
                    }
                    else
                    {
                        strRet += chara.ToString();
                    }
                }
            }
            catch
            {
                // Reading past the end throws and discards the partial text, so a short reply
                // gives "" rather than a truncated string.
                strRet = string.Empty;
            }

            return strRet;
        }

        /// <summary>
        /// Conversion of the communication result by string, number is 8bit (no New Line)
        /// </summary>
        /// <param name="recvData">The communication result</param>
        /// <param name="start">Start location</param>
        /// <param name="count">Number</param>
        /// <returns>Conversion result</returns>
        private string BytesToSelfDiagnoses(byte[] recvData, int start, int count)
        {
            string strRet = string.Empty;

            try
            {
                for (int i = 0; i < count; i++)
                {
                    // Two uppercase hex digits per byte, so {0x00, 0x1F} becomes "001F"; count × 2
                    // characters in total.
                    strRet += recvData[start + i].ToString("X2");
                }
            }
            catch
            {
                strRet = string.Empty;
            }

            return strRet;
        }

        private string bytesToClosedCaption(byte[] recvData)
        {
            string strRet = string.Empty;

            // The value is the text after the 02 byte. "0" maps to OFF, "1" to "4" map to CC1 to
            // CC4, and anything else maps to "---".
            strRet = MISBytesToString(recvData, 1);
            switch (strRet)
            {
                case "0":
                    {
                        strRet = "OFF";
                        break;
                    }
                case "1":
                    {
                        strRet = "CC1";
                        break;
                    }
                case "2":
                    {
                        strRet = "CC2";
                        break;
                    }
                case "3":
                    {
                        strRet = "CC3";
                        break;
                    }
                case "4":
                    {
                        strRet = "CC4";
                        break;
                    }
                default:
                    {
                        strRet = "---";
                        break;
                    }
            }

            return strRet;
        }

        private string BytesToSubMicomVersion(byte[] recvData, int pjType)
        {
            // The version bytes start at index 3 of the reply for both layouts.
            int NUM = 3;
            string strRet = string.Empty;

            try
            {
                if (pjType == 1)
                {
                    int[] convert = new int[3];

                    for (int i = 0; i < convert.Length; i++)
                    {
                        convert[i] = recvData[NUM + i];
                        // The test reduces to a value above 10. Such a byte nulls the array and
                        // makes the result "".
                        if (1 <= convert[i] && 10 < convert[i])
                        {
                            convert = null;
                            break;
                        }
                    }

                    if (convert != null)
                    {
                        // Layout 1: bytes 1, 2, 3 give "1.23". The first byte goes before the
                        // point and the other two are placed after it with no separator.
                        strRet = strRet + convert[0].ToString() + "." + convert[1].ToString() + convert[2].ToString();
                    }
                }
                else if (pjType == 2)
                {
                    int[] convert = new int[2];

                    for (int i = 0; i < 2; i++)
                    {
                        // Layout 2 reads each byte as two decimal digits: 0x12 becomes 1×10 + 2 =
                        // 12.
                        convert[i] = (recvData[NUM + i] >> 4) * 10 + (recvData[NUM + i] & 0x0f);
                    }

                    // For example, 0x01 and 0x05 give "1.05"; the minor part always has two
                    // digits. Any pjType other than 1 or 2 returns "".
                    strRet = string.Format("{0}.{1:00}", convert[0], convert[1]);
                }
            }
            catch
            {
                strRet = string.Empty;
            }

            return strRet;
        }

        /// <summary>
        /// Conversion of the communication result by string.
        /// </summary>
        /// <param name="recvData">The communication result</param>
        /// <param name="start">Start location</param>
        /// <returns>Conversion result</returns>
        private string MISBytesToString(byte[] recvData, int start)
        {
            string strRet = string.Empty;

            int i = start;

            try
            {
                // Collects chars from start until the 03 end byte. If no 03 appears, the read runs
                // off the array and the catch returns "" instead of a partial string.
                for (; ; )
                {
                    var chara = (char)recvData[i++];
                    if (chara == 0x03)
                    {
                        break;
                    }

                    strRet += chara;
                }
            }
            catch
            {
                strRet = string.Empty;
            }

            return strRet;
        }

        private string MISCharToString(char[] recvData, int start)
        {
            string strRet = string.Empty;

            int i = start;

            try
            {
                for (; ; )
                {
                    var chara = recvData[i++];
                    // Also stops at '\0', because GetBinaryResponse256Over leaves unused slots of
                    // its 2048-char buffer as '\0'.
                    if (chara == 0x00 || chara == 0x03)
                    {
                        break;
                    }

                    strRet += chara;
                }
            }
            catch
            {
                strRet = string.Empty;
            }

            return strRet;
        }

        /// <summary>
        /// Character string, translated into a MIS command
        /// </summary>
        /// <param name="text">String</param>
        /// <returns>MIS string</returns>
        private string stringToMISCommandAppendStxEtx(string text)
        {
            // Wraps the UTF-8 bytes in 02 and 03, then writes them as uppercase hex with no
            // separators; for example, "A1" becomes "02413103".
            List<byte> list = new List<byte>() { 0x02 };
            list.AddRange(Encoding.UTF8.GetBytes(text));
            list.Add(0x03);

            return BitConverter.ToString(list.ToArray()).Replace("-", "");
        }

        /// <summary>
        /// Character string, translated into a MIS command
        /// </summary>
        /// <param name="text">String</param>
        /// <returns>MIS string</returns>
        private string stringToMISCommand(string text)
        {
            // Same encoding without the 02 and 03 bytes, for templates that already contain them;
            // for example, "141231" becomes "313431323331".
            return BitConverter.ToString(Encoding.UTF8.GetBytes(text)).Replace("-", "");
        }

        /// <summary>
        /// The setting of the projector information from the MIS Response. (No. 1)
        /// </summary>
        /// <param name="httpProjInfo">Information of the projector</param>
        /// <param name="commandInfo">Command for the projector</param>
        /// <param name="recvData">The response</param>
        private void GetHttpProjData(ClsHttpProjInfo httpProjInfo, EnuHttpCommand commandInfo, int cmdIndex, byte[] recvData)
        {
            // Each case reads a fixed layout from a reply with no length check. Helpers such as
            // BytesToShortString return "" rather than throw when the reply is short.
            string strWork = string.Empty;
            int tempI;
            string strData = string.Empty;

            switch (commandInfo)
            {
                case EnuHttpCommand.LAMP_SELECT:
                    {
                        // LAMP_SELECT
                        httpProjInfo.LampSelect = MISBytesToString(recvData, 1);
                        break;
                    }
                case EnuHttpCommand.LAMP_OUTPUT:
                    {
                        // LAMP_OUTPUT
                        httpProjInfo.LampOutput = MISBytesToString(recvData, 1);
                        break;
                    }
                case EnuHttpCommand.LAMP_OPEMODE:
                    {
                        // LAMP_OPEMODE
                        if (recvData == null)
                        {
                            // A null reply leaves LampOutput unchanged; otherwise this command's
                            // text overwrites the same LampOutput field used by LAMP_OUTPUT.
                            break;
                        }
                        else
                        {
                            httpProjInfo.LampOutput = MISBytesToString(recvData, 1);
                            break;
                        }
                    }

                // The text is "C/F". For example, "25/77" gives DegC "25" and DegF "77". Text
                // without "/" makes Substring throw, which is swallowed, so both fields keep their
                // old values.
                case EnuHttpCommand.INTAKE_TEMP:
                    {
                        // INTAKE_TEMP
                        strWork = MISBytesToString(recvData, 1);
                        try
                        {
                            httpProjInfo.IntakeTemp.DegC = strWork.Substring(0, strWork.IndexOf("/"));
                            httpProjInfo.IntakeTemp.DegF = strWork.Substring(strWork.IndexOf("/") + 1);
                        }
                        catch
                        {
                        }
                        break;
                    }

                // Four 16-bit big-endian values from offset 4, in the order warning C, warning F,
                // error C, error F. The EXHAUST, OPT and LD*_ERR cases below share this layout.
                case EnuHttpCommand.INTAKE_TEMP_ERR:
                    {
                        // INTAKE_TEMP_ERR
                        httpProjInfo.IntakeWarningTemp.DegC = BytesToShortString(recvData, 4);
                        httpProjInfo.IntakeWarningTemp.DegF = BytesToShortString(recvData, 6);
                        httpProjInfo.IntakeErrorTemp.DegC = BytesToShortString(recvData, 8);
                        httpProjInfo.IntakeErrorTemp.DegF = BytesToShortString(recvData, 10);
                        break;
                    }

                case EnuHttpCommand.EXHAUST_TEMP:
                    {
                        // EXHAUST_TEMP
                        strWork = MISBytesToString(recvData, 1);
                        try
                        {
                            httpProjInfo.ExhaustTemp.DegC = strWork.Substring(0, strWork.IndexOf("/"));
                            httpProjInfo.ExhaustTemp.DegF = strWork.Substring(strWork.IndexOf("/") + 1);
                        }
                        catch
                        {
                        }
                        break;
                    }

                case EnuHttpCommand.EXHAUST_TEMP_ERR:
                    {
                        // EXHAUST_TEMP_ERR
                        httpProjInfo.ExhaustWarningTemp.DegC = BytesToShortString(recvData, 4);
                        httpProjInfo.ExhaustWarningTemp.DegF = BytesToShortString(recvData, 6);
                        httpProjInfo.ExhaustErrorTemp.DegC = BytesToShortString(recvData, 8);
                        httpProjInfo.ExhaustErrorTemp.DegF = BytesToShortString(recvData, 10);
                        break;
                    }

                case EnuHttpCommand.OPT_TEMP:
                    {
                        // OPT_TEMP
                        strWork = MISBytesToString(recvData, 1);
                        try
                        {
                            httpProjInfo.OptTemp.DegC = strWork.Substring(0, strWork.IndexOf("/"));
                            httpProjInfo.OptTemp.DegF = strWork.Substring(strWork.IndexOf("/") + 1);
                        }
                        catch
                        {
                        }
                        break;
                    }

                case EnuHttpCommand.OPT_TEMP_ERR:
                    {
                        // OPT_TEMP_ERR
                        httpProjInfo.OptWarningTemp.DegC = BytesToShortString(recvData, 4);
                        httpProjInfo.OptWarningTemp.DegF = BytesToShortString(recvData, 6);
                        httpProjInfo.OptErrorTemp.DegC = BytesToShortString(recvData, 8);
                        httpProjInfo.OptErrorTemp.DegF = BytesToShortString(recvData, 10);
                        break;
                    }

                // LAMP1 to LAMP4_RUNTIME each read one 16-bit value from a shared reply: lamps 1
                // and 2 at offsets 4 and 6 of one command's reply, lamps 3 and 4 at offsets 12 and
                // 14 of another.
                case EnuHttpCommand.LAMP1_RUNTIME:
                    {
                        // LAMP1_RUNTIME
                        httpProjInfo.Lamp1Hour = BytesToShortString(recvData, 4);
                        break;
                    }

                // Lifetime, warning and error hours are three 16-bit values at offsets 4, 6 and 8;
                // lamps 2 to 4 repeat this layout in their own replies.
                case EnuHttpCommand.LAMP1_RUNTIME_ERR:
                    {
                        // LAMP1_RUNTIME_ERR
                        httpProjInfo.Lamp1LifeTime = BytesToShortString(recvData, 4);
                        httpProjInfo.Lamp1WarningHour = BytesToShortString(recvData, 6);
                        httpProjInfo.Lamp1ErrorHour = BytesToShortString(recvData, 8);
                        break;
                    }

                case EnuHttpCommand.LAMP2_RUNTIME:
                    {
                        // LAMP2_RUNTIME
                        httpProjInfo.Lamp2Hour = BytesToShortString(recvData, 6);
                        break;
                    }

                case EnuHttpCommand.LAMP2_RUNTIME_ERR:
                    {
                        // LAMP2_RUNTIME_ERR
                        httpProjInfo.Lamp2LifeTime = BytesToShortString(recvData, 4);
                        httpProjInfo.Lamp2WarningHour = BytesToShortString(recvData, 6);
                        httpProjInfo.Lamp2ErrorHour = BytesToShortString(recvData, 8);
                        break;
                    }

                case EnuHttpCommand.LAMP3_RUNTIME:
                    {
                        // LAMP3_RUNTIME
                        httpProjInfo.Lamp3Hour = BytesToShortString(recvData, 12);
                        break;
                    }

                case EnuHttpCommand.LAMP3_RUNTIME_ERR:
                    {
                        // LAMP3_RUNTIME_ERR
                        httpProjInfo.Lamp3LifeTime = BytesToShortString(recvData, 4);
                        httpProjInfo.Lamp3WarningHour = BytesToShortString(recvData, 6);
                        httpProjInfo.Lamp3ErrorHour = BytesToShortString(recvData, 8);
                        break;
                    }

                case EnuHttpCommand.LAMP4_RUNTIME:
                    {
                        // LAMP4_RUNTIME
                        httpProjInfo.Lamp4Hour = BytesToShortString(recvData, 14);
                        break;
                    }

                case EnuHttpCommand.LAMP4_RUNTIME_ERR:
                    {
                        // LAMP4_RUNTIME_ERR
                        httpProjInfo.Lamp4LifeTime = BytesToShortString(recvData, 4);
                        httpProjInfo.Lamp4WarningHour = BytesToShortString(recvData, 6);
                        httpProjInfo.Lamp4ErrorHour = BytesToShortString(recvData, 8);
                        break;
                    }

                // A 32-bit big-endian value at offset 8 of the reply shared with GetPowerOnCount.
                case EnuHttpCommand.SET_RUNTIME:
                    {
                        // SET_RUNTIME
                        httpProjInfo.ProjectorHour = BytesToIntString(recvData, 8);
                        break;
                    }

                // cmdIndex must match what MakeHttpCommand sent. Index 0 stores 4 bytes from
                // offset 3 as hex, index 1 stores 8 bytes, index 2 stores 16 bytes and index 3
                // stores text; any other index leaves SelfDiagnoses unchanged.
                case EnuHttpCommand.SELFDIAGNOSES:
                    {
                        // SelfDiagnoses
                        if (cmdIndex == 0)
                        {
                            // Four bytes produce an eight-character uppercase hex string, for
                            // example "0000001F".
                            httpProjInfo.SelfDiagnoses = BytesToSelfDiagnoses(recvData, 3, 4);
                        }
                        else if (cmdIndex == 1)
                        {
                            httpProjInfo.SelfDiagnoses = BytesToSelfDiagnoses(recvData, 3, 8);
                        }
                        else if (cmdIndex == 2)
                        {
                            httpProjInfo.SelfDiagnoses = BytesToSelfDiagnoses(recvData, 3, 16);
                        }
                        else if (cmdIndex == 3)
                        {
                            // The text form starts at offset 7. N and E become 0 and 1, so "NNEN"
                            // becomes "0010"; text containing neither letter is stored as
                            // received.
                            strData = MISBytesToString(recvData, 7);
                            strWork = string.Empty;
                            string sData = string.Empty;
                            if (strData.IndexOf("N") >= 0 || strData.IndexOf("E") >= 0)
                            {
                                sData = strData.Replace('N', '0').Replace('E', '1');
                            }
                            else
                            {
                                sData = strData;
                            }
                            httpProjInfo.SelfDiagnoses = sData;
                        }
                        break;
                    }
                // On the byte path the text starts at offset 6, whereas GetHttpProjData256Over
                // reads it from offset 7 of its char buffer.
                case EnuHttpCommand.SELFDIAGNOSES256:
                    {
                        // SelfDiagnoses
                        strData = MISBytesToString(recvData, 6);
                        strWork = string.Empty;
                        string sData = string.Empty;
                        if (strData.IndexOf("N") >= 0 || strData.IndexOf("E") >= 0)
                        {
                            sData = strData.Replace('N', '0').Replace('E', '1');
                        }
                        else
                        {
                            sData = strData;
                        }
                        httpProjInfo.SelfDiagnoses = sData;
                        break;
                    }

                case EnuHttpCommand.SERIAL_NUMBER:
                    {
                        // SerialNumber
                        httpProjInfo.SerialNumber = MISBytesToString(recvData, 1);
                        break;
                    }
                // Index 1 reads up to 20 characters from offset 14, and index 2 reads up to 12
                // from offset 7; both stop at the first NUL. Any other index leaves InputSignal
                // unchanged.
                case EnuHttpCommand.INPUT_SIGNAL:
                    {
                        // InputSignal
                        if(cmdIndex == 1)
                            httpProjInfo.InputSignal = BytesToString(recvData, 14, 20);
                        else if (cmdIndex == 2)
                            httpProjInfo.InputSignal = BytesToString(recvData, 7, 12);
                        break;
                    }

                case EnuHttpCommand.INPUT_SIGNAL_SUB:
                    {
                        // InputSignalSub
                        httpProjInfo.InputSignalSub = BytesToString(recvData, 4, 1);
                        break;
                    }

                // Overwrites InputSignal only when the reply has more than 36 bytes and the
                // up-to-32 characters from offset 4 are not empty, so it can replace what
                // INPUT_SIGNAL stored earlier.
                case EnuHttpCommand.INPUT_SIGNAL_EXT:
                    {
                        // InputSignalExt
                        string sHDMI = string.Empty;
                        if (recvData.Length <= 36)
                        {
                            break;
                        }
                        else
                        {
                            sHDMI = BytesToString(recvData, 4, 32);
                            if (sHDMI == string.Empty)
                            {
                                break;
                            }
                            else
                            {
                                httpProjInfo.InputSignal = sHDMI;
                            }
                        }
                        break;
                    }

                // LAMP1 to LAMP4_REMAIN each read a 16-bit value at offset 4 of their own reply.
                case EnuHttpCommand.LAMP1_REMAIN:
                    {
                        // LAMP1_REMAIN
                        httpProjInfo.Lamp1Remain = BytesToShortString(recvData, 4);
                        break;
                    }

                case EnuHttpCommand.LAMP2_REMAIN:
                    {
                        // LAMP2_REMAIN
                        httpProjInfo.Lamp2Remain = BytesToShortString(recvData, 4);
                        break;
                    }

                case EnuHttpCommand.LAMP3_REMAIN:
                    {
                        // LAMP3_REMAIN
                        httpProjInfo.Lamp3Remain = BytesToShortString(recvData, 4);
                        break;
                    }

                case EnuHttpCommand.LAMP4_REMAIN:
                    {
                        // LAMP4_REMAIN
                        httpProjInfo.Lamp4Remain = BytesToShortString(recvData, 4);
                        break;
                    }

                // cmdIndex doubles as the layout selector for BytesToSubMicomVersion: 1 or 2 pick
                // a format, and any other value stores "".
                case EnuHttpCommand.SUB_MICOM_VERSION:
                    {
                        // SubMicomVersion
                        httpProjInfo.SubMicomVersion = BytesToSubMicomVersion(recvData, cmdIndex);
                        break;
                    }

                // Mapped from the text after the 02 byte, with "---" for anything unknown.
                case EnuHttpCommand.CLOSED_CAPTION:
                    {
                        // Closed Caption
                        httpProjInfo.ClosedCaption = bytesToClosedCaption(recvData);
                        break;
                    }
                // Ignores recvData and sends a second request through GetEcoLevel. This costs
                // another round trip and stores -1 if that request fails.
                case EnuHttpCommand.ECO_SETTING:
                    {
                        // EcoSetting
                        httpProjInfo.EcoLevel = GetEcoLevel(httpProjInfo);
                        break;
                    }
                // Any exception from the substring or hex parse is swallowed, and both LD fields
                // then keep their previous values.
                case EnuHttpCommand.LD1_LD2_USEDTIME:
                    {
                        // LD1_LD2_USEDTIME（2bank）
                        strWork = BytesToShortString(recvData, 12);

                        try
                        {
                            tempI = Convert.ToInt32(strWork.Substring(4, 4), 16);
                            httpProjInfo.LD1UsedtimeInfo = tempI.ToString("X");

                            tempI = Convert.ToInt32(strWork.Substring(8, 4), 16);
                            httpProjInfo.LD2UsedtimeInfo = tempI.ToString("X");
                        }
                        catch
                        {
                        }

                        break;
                    }

                // Same swallow-on-failure handling for each of the four banks; banks filled before
                // an exception keep their new values.
                case EnuHttpCommand.LD1_USEDTIME:
                    {
                        // LD1_USEDTIME（4bank）
                        strWork = BytesToShortString(recvData, 36);

                        try
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                tempI = Convert.ToInt32(strWork.Substring(i*8+4, 4), 16);
                                httpProjInfo.SetLD1BankUsedtimeInfo(i,tempI.ToString("X"));
                            }
                        }
                        catch
                        {
                        }

                        break;
                    }
                case EnuHttpCommand.LD2_USEDTIME:
                    {
                        // LD2_USEDTIME（4bank）
                        strWork = BytesToShortString(recvData, 36);

                        try
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                tempI = Convert.ToInt32(strWork.Substring(i*8+4, 4), 16);
                                httpProjInfo.SetLD2BankUsedtimeInfo(i,tempI.ToString("X"));

                            }
                        }
                        catch
                        {
                        }
                        break;
                    }

                // The LD exhaust temperatures use the same "C/F" split and silent failure as
                // EXHAUST_TEMP.
                case EnuHttpCommand.EXHAUST_LD1_TEMP:
                    {
                        // LD1 EXHAUST_TEMP
                        strWork = MISBytesToString(recvData, 1);
                        try
                        {
                            httpProjInfo.ExhaustLD1Temp.DegC = strWork.Substring(0, strWork.IndexOf("/"));
                            httpProjInfo.ExhaustLD1Temp.DegF = strWork.Substring(strWork.IndexOf("/") + 1);
                        }
                        catch
                        {
                        }
                        break;
                    }

                case EnuHttpCommand.EXHAUST_LD2_TEMP:
                    {
                        // LD2 EXHAUST_TEMP
                        strWork = MISBytesToString(recvData, 1);
                        try
                        {
                            httpProjInfo.ExhaustLD2Temp.DegC = strWork.Substring(0, strWork.IndexOf("/"));
                            httpProjInfo.ExhaustLD2Temp.DegF = strWork.Substring(strWork.IndexOf("/") + 1);
                        }
                        catch
                        {
                        }
                        break;
                    }

                case EnuHttpCommand.EXHAUST_LD1_TEMP_ERR:
                    {
                        // LD1 EXHAUST_TEMP_ERR
                        httpProjInfo.ExhaustWarningLD1Temp.DegC = BytesToShortString(recvData, 4);
                        httpProjInfo.ExhaustWarningLD1Temp.DegF = BytesToShortString(recvData, 6);
                        httpProjInfo.ExhaustErrorLD1Temp.DegC = BytesToShortString(recvData, 8);
                        httpProjInfo.ExhaustErrorLD1Temp.DegF = BytesToShortString(recvData, 10);
                        break;
                    }

                case EnuHttpCommand.EXHAUST_LD2_TEMP_ERR:
                    {
                        // LD2 EXHAUST_TEMP_ERR
                        httpProjInfo.ExhaustWarningLD2Temp.DegC = BytesToShortString(recvData, 4);
                        httpProjInfo.ExhaustWarningLD2Temp.DegF = BytesToShortString(recvData, 6);
                        httpProjInfo.ExhaustErrorLD2Temp.DegC = BytesToShortString(recvData, 8);
                        httpProjInfo.ExhaustErrorLD2Temp.DegF = BytesToShortString(recvData, 10);
                        break;
                    }

                case EnuHttpCommand.EXHAUST_LD3_TEMP:
                    {
                        // LD3 EXHAUST_TEMP
                        strWork = MISBytesToString(recvData, 1);
                        try
                        {
                            httpProjInfo.ExhaustLD3Temp.DegC = strWork.Substring(0, strWork.IndexOf("/"));
                            httpProjInfo.ExhaustLD3Temp.DegF = strWork.Substring(strWork.IndexOf("/") + 1);
                        }
                        catch
                        {
                        }
                        break;
                    }

                case EnuHttpCommand.EXHAUST_LD4_TEMP:
                    {
                        // LD4 EXHAUST_TEMP
                        strWork = MISBytesToString(recvData, 1);
                        try
                        {
                            httpProjInfo.ExhaustLD4Temp.DegC = strWork.Substring(0, strWork.IndexOf("/"));
                            httpProjInfo.ExhaustLD4Temp.DegF = strWork.Substring(strWork.IndexOf("/") + 1);
                        }
                        catch
                        {
                        }
                        break;
                    }

                case EnuHttpCommand.EXHAUST_LD3_TEMP_ERR:
                    {
                        // LD3 EXHAUST_TEMP_ERR
                        httpProjInfo.ExhaustWarningLD3Temp.DegC = BytesToShortString(recvData, 4);
                        httpProjInfo.ExhaustWarningLD3Temp.DegF = BytesToShortString(recvData, 6);
                        httpProjInfo.ExhaustErrorLD3Temp.DegC = BytesToShortString(recvData, 8);
                        httpProjInfo.ExhaustErrorLD3Temp.DegF = BytesToShortString(recvData, 10);
                        break;
                    }

                case EnuHttpCommand.EXHAUST_LD4_TEMP_ERR:
                    {
                        // LD4 EXHAUST_TEMP_ERR
                        httpProjInfo.ExhaustWarningLD4Temp.DegC = BytesToShortString(recvData, 4);
                        httpProjInfo.ExhaustWarningLD4Temp.DegF = BytesToShortString(recvData, 6);
                        httpProjInfo.ExhaustErrorLD4Temp.DegC = BytesToShortString(recvData, 8);
                        httpProjInfo.ExhaustErrorLD4Temp.DegF = BytesToShortString(recvData, 10);
                        break;
                    }

                // Any text other than "0", including "" from a malformed reply, is stored as ON.
                case EnuHttpCommand.OSD_SETTING:
                    {
                        /// OSD On/Off
                        if (MISBytesToString(recvData, 1) == "0")
                            httpProjInfo.OSDSetting = "OFF";
                        else
                            httpProjInfo.OSDSetting = "ON";

                        break;
                    }
                // Same parse as GetACVoltageInfo: leading zeros drop out, and non-numeric text
                // throws out of this method.
                case EnuHttpCommand.AC_VOLTAGE:
                    {
                        /// AC Voltage
                        string sData = Convert.ToString(int.Parse(MISBytesToString(recvData, 8)));
                        httpProjInfo.ACVoltage = sData;

                        break;
                    }
                // These replies get no decoding. For these commands GetInfo only reports whether
                // the exchange completed.
                case EnuHttpCommand.LD1_POWERON:
                    {
                        break;
                    }
                case EnuHttpCommand.LD2_POWERON:
                    {
                        break;
                    }

                // Commands without a case here, such as SELFDIAGNOSES256LEN and
                // SET_MAX_TARGET_GAIN, leave httpProjInfo untouched.
                default:
                    {
                        break;
                    }
            }
        }
        private void GetHttpProjData256Over(ClsHttpProjInfo httpProjInfo, EnuHttpCommand commandInfo, int cmdIndex, char[] recvData)
        {
            string strData = string.Empty;

            // Only SELFDIAGNOSES256 is decoded: text from offset 7, ended by '\0' or 03, with N
            // and E turned into 0 and 1 as on the byte path.
            if (commandInfo == EnuHttpCommand.SELFDIAGNOSES256)
            {
                // SelfDiagnoses
                strData = MISCharToString(recvData, 7);
                string strWork = string.Empty;
                string sData = string.Empty;
                if (strData.IndexOf("N") >= 0 || strData.IndexOf("E") >= 0)
                {
                    sData = strData.Replace('N', '0').Replace('E', '1');
                }
                else
                {
                    sData = strData;
                }
                httpProjInfo.SelfDiagnoses = sData;
            }
        }
        /// <summary>
        /// Create MIS Command from EnuHttpCommand (Enumeration).
        /// </summary>
        /// <param name="commandInfo">Command to projector</param>
        /// <param name="cmdIndex">MIS command index</param>
        /// <returns>MIS command</returns>
        private string MakeHttpCommand(EnuHttpCommand commandInfo, int cmdIndex)
        {
            // Commands without a case return "", and GetInfo still sends that as an empty cm
            // parameter.
            string strRet = string.Empty;

            switch (commandInfo)
            {
                case EnuHttpCommand.LAMP_SELECT:
                    {
                        // LAMP_SELECT
                        strRet = queryLampSelectCmd;
                        break;
                    }
                case EnuHttpCommand.LAMP_OUTPUT:
                    {
                        // LAMP_OUTPUT
                        strRet = queryLampOutputCmd;
                        break;
                    }
                case EnuHttpCommand.LAMP_OPEMODE:
                    {
                        // LAMP_OPEMODE
                        strRet = queryLampOpeModeCmd;	/* for LL2 */
                        break;
                    }
                case EnuHttpCommand.INTAKE_TEMP:
                    {
                        // INTAKE_TEMP
                        strRet = queryInputAirTemperatureCmd;
                        break;
                    }
                case EnuHttpCommand.INTAKE_TEMP_ERR:
                    {
                        // INTAKE_TEMP_ERR
                        strRet = queryWarningInputAirTemperatureCmd;
                        break;
                    }
                case EnuHttpCommand.EXHAUST_TEMP:
                    {
                        // EXHAUST_TEMP
                        strRet = queryOutputAirTemperatureCmd;
                        break;
                    }
                case EnuHttpCommand.EXHAUST_TEMP_ERR:
                    {
                        // EXHAUST_TEMP_ERR
                        strRet = queryWarningOutputAirTemperatureCmd;
                        break;
                    }
                case EnuHttpCommand.OPT_TEMP:
                    {
                        // OPT_TEMP
                        strRet = queryOpticsModuleTemperatureCmd;
                        break;
                    }
                case EnuHttpCommand.OPT_TEMP_ERR:
                    {
                        // OPT_TEMP_ERR
                        strRet = queryWarningOpticsModuleTemperatureCmd;
                        break;
                    }
                case EnuHttpCommand.LAMP1_RUNTIME:
                    {
                        // LAMP1_RUNTIME
                        strRet = queryLamp1UsedTime_ConversionCmd;	/* for LL2 */
                        break;
                    }
                case EnuHttpCommand.LAMP1_RUNTIME_ERR:
                    {
                        // LAMP1_RUNTIME_ERR
                        strRet = queryLamp1WarningAndShutdownTimeCmd;
                        break;
                    }
                case EnuHttpCommand.LAMP2_RUNTIME:
                    {
                        // LAMP2_RUNTIME
                        strRet = queryLamp2UsedTime_ConversionCmd;	/* for LL2 */
                        break;
                    }
                case EnuHttpCommand.LAMP2_RUNTIME_ERR:
                    {
                        // LAMP2_RUNTIME_ERR
                        strRet = queryLamp2WarningAndShutdownTimeCmd;
                        break;
                    }
                case EnuHttpCommand.LAMP3_RUNTIME:
                    {
                        // LAMP3_RUNTIME
                        strRet = queryLamp3UsedTime_ConversionCmd;	/* for LL2 */
                        break;
                    }
                case EnuHttpCommand.LAMP3_RUNTIME_ERR:
                    {
                        // LAMP3_RUNTIME_ERR
                        strRet = queryLamp3WarningAndShutdownTimeCmd;
                        break;
                    }

                case EnuHttpCommand.LAMP4_RUNTIME:
                    {
                        // LAMP4_RUNTIME
                        strRet = queryLamp4UsedTime_ConversionCmd;	/* for LL2 */
                        break;
                    }
                case EnuHttpCommand.LAMP4_RUNTIME_ERR:
                    {
                        // LAMP4_RUNTIME_ERR
                        strRet = queryLamp4WarningAndShutdownTimeCmd;
                        break;
                    }

                case EnuHttpCommand.SET_RUNTIME:
                    {
                        // SET_RUNTIME
                        strRet = queryUsedTimeCmd;
                        break;
                    }
                // cmdIndex 0 and 1 send querySelfDiagnosisCmd, and every other value sends the
                // QUADRA variant. The same index then chooses how GetHttpProjData reads the reply.
                case EnuHttpCommand.SELFDIAGNOSES:
                    {
                        // SELFDIAGNOSES
                        strRet = ((cmdIndex == 1) || (cmdIndex == 0)) ? querySelfDiagnosisCmd : querySelfDiagnosisCmd_QUADRA;    /* for LL2 : Quadra Only */
                        break;
                    }
                case EnuHttpCommand.SELFDIAGNOSES256:
                    {
                        // SELFDIAGNOSES256
                        strRet = querySelfDiagnosis256Cmd;
                        break;
                    }
                case EnuHttpCommand.SELFDIAGNOSES256LEN:
                    {
                        // SELFDIAGNOSES256LEN
                        strRet = querySelfDiagnosis256Cmd_Len;
                        break;
                    }
                case EnuHttpCommand.SERIAL_NUMBER:
                    {
                        // SERIAL_NUMBER
                        strRet = querySerialNumberCmd;
                        break;
                    }
                // Only cmdIndex 1 selects the standard query; 0, 2 and all other values send the
                // LL2 variant.
                case EnuHttpCommand.INPUT_SIGNAL:
                    {
                        // INPUT_SIGNAL
                        strRet = (cmdIndex == 1) ? queryInputSignalInfoCmd : queryInputSignalInfoCmd_LL2;
                        break;
                    }
                case EnuHttpCommand.INPUT_SIGNAL_SUB:
                    {
                        // INPUT_SIGNAL_SUB
                        strRet = queryInputSignalInfoSubCmd;
                        break;
                    }
                case EnuHttpCommand.INPUT_SIGNAL_EXT:
                    {
                        // INPUT_SIGNAL_EXT
                        strRet = queryInputSignalInfoExtCmd;
                        break;
                    }
                case EnuHttpCommand.LAMP1_REMAIN:
                    {
                        // LAMP1_REMAIN
                        strRet = queryLamp1RemainTimeCmd;
                        break;
                    }

                case EnuHttpCommand.LAMP2_REMAIN:
                    {
                        // LAMP2_REMAIN
                        strRet = queryLamp2RemainTimeCmd;
                        break;
                    }

                case EnuHttpCommand.LAMP3_REMAIN:
                    {
                        // LAMP3_REMAIN
                        strRet = queryLamp3RemainTimeCmd;
                        break;
                    }

                case EnuHttpCommand.LAMP4_REMAIN:
                    {
                        // LAMP4_REMAIN
                        strRet = queryLamp4RemainTimeCmd;
                        break;
                    }

                case EnuHttpCommand.SUB_MICOM_VERSION:
                    {
                        // SUB_MICOM_VERSION
                        strRet = querySubMicomVersionCmd;
                        break;
                    }

                case EnuHttpCommand.CLOSED_CAPTION:
                    {
                        // Closed Caption
                        strRet = queryClosedCaptionCmd;
                        break;
                    }

                // Returns the raw template, {0} included. SetMaxTargetGain builds its filled
                // command itself rather than going through this method.
                case EnuHttpCommand.SET_MAX_TARGET_GAIN:
                    {
                        strRet = querySetMaxTargetGainCmd;
                        break;
                    }

                case EnuHttpCommand.ECO_SETTING:
                    {
                        // ECO_SETTING
                        strRet = queryEcoLevelCmd;
                        break;
                    }

                // The LD queries here are the same commands GetLDUsedTimeInfo and
                // GetLDBankUsedTimeInfo send, but GetHttpProjData decodes their replies
                // differently.
                case EnuHttpCommand.LD1_LD2_USEDTIME:
                    {
                        // LD BANK1 & 2 USED HOUR
                        strRet = queryLD1_LD2_UsedTimeCmd;	/* for LL2 */
                        break;
                    }

                case EnuHttpCommand.LD1_USEDTIME:
                    {
                        // LD BANK USED HOUR
                        strRet = queryLD1UsedTimeCmd;	/* for LL2 */
                        break;
                    }

                case EnuHttpCommand.LD2_USEDTIME:
                    {
                        // LD BANK USED HOUR
                        strRet = queryLD2UsedTimeCmd;	/* for LL2 */
                        break;
                    }

                case EnuHttpCommand.LD1_POWERON:
                    {
                        strRet = queryLD1PowerOnCountCmd;
                        break;
                    }

                case EnuHttpCommand.LD2_POWERON:
                    {
                        strRet = queryLD2PowerOnCountCmd;
                        break;
                    }
                case EnuHttpCommand.EXHAUST_LD1_TEMP:
                    {
                        // LD1 EXHAUST_TEMP
                        strRet = queryOutputAirLD1TemperatureCmd;
                        break;
                    }

                case EnuHttpCommand.EXHAUST_LD2_TEMP:
                    {
                        // LD2 EXHAUST_TEMP
                        strRet = queryOutputAirLD2TemperatureCmd;
                        break;
                    }

                case EnuHttpCommand.EXHAUST_LD1_TEMP_ERR:
                    {
                        // LD1 EXHAUST_TEMP_ERR
                        strRet = queryWarningOutputAirLD1TemperatureCmd;
                        break;
                    }

                case EnuHttpCommand.EXHAUST_LD2_TEMP_ERR:
                    {
                        // LD2 EXHAUST_TEMP_ERR
                        strRet = queryWarningOutputAirLD2TemperatureCmd;
                        break;
                    }

                case EnuHttpCommand.EXHAUST_LD3_TEMP:
                    {
                        // LD3 EXHAUST_TEMP
                        strRet = queryOutputAirLD3TemperatureCmd;
                        break;
                    }

                case EnuHttpCommand.EXHAUST_LD4_TEMP:
                    {
                        // LD4 EXHAUST_TEMP
                        strRet = queryOutputAirLD4TemperatureCmd;
                        break;
                    }

                case EnuHttpCommand.EXHAUST_LD3_TEMP_ERR:
                    {
                        // LD3 EXHAUST_TEMP_ERR
                        strRet = queryWarningOutputAirLD3TemperatureCmd;
                        break;
                    }

                case EnuHttpCommand.EXHAUST_LD4_TEMP_ERR:
                    {
                        // LD4 EXHAUST_TEMP_ERR
                        strRet = queryWarningOutputAirLD4TemperatureCmd;
                        break;
                    }

                case EnuHttpCommand.OSD_SETTING:
                    {
                        /// OSD On/Off
                        strRet = queryOSDSettingCmd;
                        break;
                    }

                case EnuHttpCommand.AC_VOLTAGE:
                    {
                        /// AC Voltage
                        strRet = queryACVoltageCmd;
                        break;
                    }

            }

            return strRet;
        }
        /// <summary>
        /// Returns 0 with the raw body in profiles, or an error code with an empty array. profiles
        /// is assigned on every path, so callers can test Length instead of null.
        /// </summary>
        public int GetProjectorProfile(ClsHttpProjInfo httpProjInfo, out byte[] profiles, bool container = false)
        {
            int ret = 0;

            try
            {
                // container true attaches the cookies cContainer holds for the profile URI, on
                // both the HTTP and the HTTPS attempt.
                using (HttpWebResponse resp = sendHttpCommand(httpProjInfo, queryGetProjectorProfile, container))
                using (Stream strm = resp.GetResponseStream())
                using (BinaryReader reader = new BinaryReader(strm))
                {
                    // ReadBytes stops at end of stream, so a short body returns fewer bytes and a
                    // longer one is cut at PROFILE_BUFFER_SIZE.
                    profiles = reader.ReadBytes(PROFILE_BUFFER_SIZE);
                }
            }
            catch (WebException ex)
            {
                // The status comes from the HTTPS attempt, because sendHttpCommand rethrows only
                // that exception. 403, 401 and 404 get their own codes; other statuses and
                // failures without a response map to HTTP_ERR_EXCEPTION.
                if (ex.Response != null)
                {
                    if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Forbidden)
                    {
                        ret = ClsHttpErrInfo.HTTP_ERR_FORBIDDEN;
                    }
                    else if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.Unauthorized)
                    {
                        ret = ClsHttpErrInfo.HTTP_ERR_UNAUTHORIZED;
                    }
                    else if (((HttpWebResponse)ex.Response).StatusCode == HttpStatusCode.NotFound)
                    {
                        ret = ClsHttpErrInfo.HTTP_ERR_NOTFOUND;
                    }
                    else
                    {
                        ret = ClsHttpErrInfo.HTTP_ERR_EXCEPTION;
                    }
                }
                else
                {
                    ret = ClsHttpErrInfo.HTTP_ERR_EXCEPTION;
                }
                profiles = new byte[0];
            }
            catch (Exception)
            {
                ret = ClsHttpErrInfo.HTTP_ERR_EXCEPTION;
                profiles = new byte[0];
            }

            return ret;
        }

        public bool SetDigitalLinkBoxInput(ClsHttpProjInfo httpProjInfo, string sendParam)
        {
            byte[] recvData = null;
            bool bRet = false;

            // The fixed text prefix plus sendParam is wrapped in 02 and 03 and hex-encoded as one
            // command.
            string sendCmd = stringToMISCommandAppendStxEtx(queryDigitalLinkBoxCmd + sendParam);
            // 6000 ms per attempt with 2 retries allows up to three attempts, unlike the single
            // 10-second try of the default overload.
            int ret = sendSd95cgi(httpProjInfo, sendCmd, 6000, 2, ref recvData);
            if (ret == 0 && recvData != null && 13 <= recvData.Length)
            {
                // The reply must start with a fixed seven-byte prefix and carry 03 at index 12;
                // the characters at indexes 9 to 11 echo the selected mode.
                if (recvData[0] == 0x02 && recvData[1] == 0x49 && recvData[2] == 0x49 && recvData[3] == 0x53 && recvData[4] == 0x3a && recvData[5] == 0x44 && recvData[6] == 0x4c && recvData[12] == 0x03)
                {
                    string selectedMode = BytesToString(recvData, 9, 3);
                    // Success requires the echo to equal sendParam exactly. The echo is at most
                    // three characters, so a longer sendParam can never match.
                    if (sendParam == selectedMode)
                    {
                        bRet = true;
                    }
                }
            }

            return bRet;
        }

        public int GetElectricPowerLog(ClsHttpProjInfo httpProjInfo, DateTime date, ref int ecoLevel, ref int usedTime)
        {
            byte[] recvData = null;
            // Two-digit year, month and day, so 31 December 2014 gives "141231".
            string today = string.Format("{0:00}{1:00}{2:00}", date.Year - 2000, date.Month, date.Day);

            // The date text is hex-encoded without markers, because the template already places 02
            // before it and 03 after it.
            string sendCmd = string.Format(queryElectricPowerLogCmd, stringToMISCommand(today));
            int ret = sendSd95cgi(httpProjInfo, sendCmd, ref recvData);
            if (ret != 0)
            {
                return ClsHttpErrInfo.HTTP_ERR_EXCEPTION; // Communication error
            }

            // 28 bytes is the shortest reply holding every field read below, the last being the 03
            // at index 27.
            if (recvData == null || recvData.Length < 28)
            {
                return ClsHttpErrInfo.HTTP_FORMAT_ERR; // Response data error
            }

            // Checks a fixed seven-byte prefix and the end byte at index 27 before reading any
            // field.
            if (recvData[0] != 0x02 || recvData[1] != 0x45 || recvData[2] != 0x43 || recvData[3] != 0x49 || recvData[4] != 0x53 || recvData[5] != 0x31 || recvData[6] != 0x3d || recvData[27] != 0x03)
            {
                return ClsHttpErrInfo.HTTP_FORMAT_ERR; // Illegal format data
            }

            // Indexes 7 to 12 must repeat the requested date, so a reply for another day returns
            // -13.
            string resDate = BytesToString(recvData, 7, 6);
            if (today != resDate)
            {
                return -13; // Outside data range 
            }

            int resEcoLevel = -1;
            // Two ASCII digits at indexes 14 and 15; for example, "05" gives 5. Only 0 to 10 is
            // accepted.
            if (!bytesToInt(recvData, 14, 2, ref resEcoLevel))
            {
                return -13; // Outside data range
            }
            if (resEcoLevel < 0 || 10 < resEcoLevel)
            {
                return -13; // Outside data range
            }
            // ecoLevel is written before usedTime is checked, so a later -13 return can still
            // leave ecoLevel updated.
            ecoLevel = resEcoLevel;

            int resUsedTime = -1;
            // Four ASCII digits at indexes 23 to 26; only 0 to 1440 is accepted, and anything else
            // returns -13.
            if (!bytesToInt(recvData, 23, 4, ref resUsedTime))
            {
                return -13; // Outside data range
            }
            if (resUsedTime < 0 || 1440 < resUsedTime)
            {
                return -13; // Outside data range
            }
            usedTime = resUsedTime;

            return 0; // Success
        }

        public int SendOrderCommand(ClsHttpProjInfo httpProjInfo, string command)
        {
            byte[] recvData = null;
            // command is sent exactly as given, so it must already be hex text with its own 02 and
            // 03.
            int ret = sendSd95cgi(httpProjInfo, command, ref recvData);
            if (ret == 0)
            {
                // A completed exchange with no parsed data, such as an error frame or a page
                // without hex, becomes HTTP_FORMAT_ERR.
                ret = recvData == null ? ClsHttpErrInfo.HTTP_FORMAT_ERR : 0;
            }
            else
            {
                ret = ClsHttpErrInfo.HTTP_ERR_EXCEPTION;
            }
            return ret;
        }


        public int requestRebootCommand(ClsHttpProjInfo httpProjInfo)
        {
            int ret = 0;

            try
            {
                // Only completion matters: the first 128 characters are read and ignored. Any
                // exception, including a failure of the HTTPS attempt that follows a failed HTTP
                // one, returns HTTP_ERR_EXCEPTION.
                using (HttpWebResponse resp = sendHttpCommand(httpProjInfo, requestRebootCmd))
                using (Stream strm = resp.GetResponseStream())
                using (StreamReader streamread = new StreamReader(strm, Encoding.UTF8))
                {
                    char[] cbuf = new char[128];
                    streamread.ReadBlock(cbuf, 0, cbuf.Length);
                    string szBuf = new string(cbuf);
                }
            }
            catch (Exception)
            {
                ret = ClsHttpErrInfo.HTTP_ERR_EXCEPTION;
            }

            return ret;
        }
    }
}
