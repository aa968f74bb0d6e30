/*
 * Builds query commands that each send "QVX:" followed by a five-character key, then turn the
 * device's text reply into string properties. Every class overrides GetCommandBody to produce the
 * outgoing body and OnSetMisResponse to parse the reply text. How and when PjHttpMisCommandBase
 * calls these two methods is not set here, but the properties only hold values from a reply after
 * a parse has returned true. Each reply is first checked against the class's own key, then cut at
 * a fixed offset and split on '/' or ':' into raw text fields. Parsed values live in private
 * fields on the instance and are never reset, so an object keeps its latest values, including
 * pairs that were only partly updated.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// 에어필터 막힘 센서 데이터 TEMP 수집 - QVX:AFTS1
    /// </summary>
    public class AirFilterClogSensorQuery : PjHttpMisCommandBase
    {
        /// <summary>
        /// Each getter returns the raw text of one '/'-separated body field, in reply order 0 to 5.
        /// No number conversion or trimming is done, and the value stays string.Empty until a reply
        /// with at least six fields has been parsed.
        /// </summary>
        public string FilterClogSensorTemp { get { return _clogSensorTemp; } }
        public string FilterClogSensorThreshold { get { return _clogSensorThreshold; } }
        public string FilterClogSensorIsInvalid { get { return _clogSensorIsInvalid; } }
        public string FilterClogSensorFanLevel { get { return _clogSensorFanLevel; } }
        public string FilterClogSensorAltitude { get { return _clogSensorAltitude; } }
        public string FilterClogSensorClogCount { get { return _clogSensorClogCount; } }

        /// <summary>
        /// This key is appended to "QVX:" in the outgoing body and also matched against the first
        /// five characters of every reply. Because it is a mutable protected field, changing it
        /// changes both the request and which replies are accepted.
        /// </summary>
        protected string _reqKey = "AFTS1";
        /// <summary>
        /// Backing fields start as string.Empty, so reading a property before any successful parse
        /// gives "" rather than null.
        /// </summary>
        private string _clogSensorTemp = string.Empty;
        private string _clogSensorThreshold = string.Empty;
        private string _clogSensorIsInvalid = string.Empty;
        private string _clogSensorFanLevel = string.Empty;
        private string _clogSensorAltitude = string.Empty;
        private string _clogSensorClogCount = string.Empty;

        public AirFilterClogSensorQuery()
        {
        }

        /// <summary>
        /// For this class the result is the fixed text "QVX:AFTS1". Every class here builds its
        /// body with the same concatenation and differs only in the key.
        /// </summary>
        public override string GetCommandBody()
        {
            return "QVX:" + _reqKey;
        }

        /// <summary>
        /// Returns true only when the reply starts with this command's key and its body splits into
        /// at least six '/' fields. It returns false for a different key, for too few fields, or
        /// for an exception raised inside the try block.
        /// </summary>
        public override bool OnSetMisResponse(string response)
        {
            // The comparison is ordinal and case-sensitive. This Substring runs outside the try
            // block, so a reply shorter than five characters throws ArgumentOutOfRangeException
            // out of the method, and a null reply throws NullReferenceException, instead of
            // returning false.
            string reqKey = response.Substring(0, 5);
            if (_reqKey.Equals(reqKey) == false)
            {
                return false;
            }

            bool ret = true;
            // The body starts at index 6, which skips the five key characters and the single
            // character after them. This call is also outside the try block: a reply of exactly
            // five characters throws, and a reply of exactly six gives an empty body.
            string bodyStr = response.Substring(6);
            try
            {
                // Split on an empty body returns one empty element, so an empty body or one with
                // no '/' fails the count check below.
                var bodySplited = bodyStr.Split('/');
                // The count is checked before any field is written, so a short body leaves all six
                // properties at their previous values. Parts after the sixth are ignored. Example:
                // body "25/30/0/2/100/3" splits into six parts and sets the properties to "25",
                // "30", "0", "2", "100" and "3".
                if (bodySplited.Length < 6)
                {
                    return false;
                }

                // After the count check these reads are plain array accesses within range, so all
                // six values are replaced together or none are.
                _clogSensorTemp = bodySplited[0];
                _clogSensorThreshold = bodySplited[1];
                _clogSensorIsInvalid = bodySplited[2];
                _clogSensorFanLevel = bodySplited[3];
                _clogSensorAltitude = bodySplited[4];
                _clogSensorClogCount = bodySplited[5];
            }
            catch
            {
                // Any exception from the guarded block is swallowed and reported only as a false
                // result; no detail about the failure is kept.
                ret = false;
            }

            return ret;
        }
    }

    /// <summary>
    /// 에어필터 온도 측정 센서 데이터 조회 - QVX:DBGS7
    /// </summary>
    public class AirFilterTempQuery : PjHttpMisCommandBase
    {
        /// <summary>
        /// These getters expose the first three '/' fields of the body as raw text, in order 0, 1
        /// and 2. Each stays "" until a reply with at least three fields has been parsed.
        /// </summary>
        public string SensorTemp { get { return _sensorTemp; } }
        public string SensorAd { get { return _sensorAd; } }
        public string SensorCorrection { get { return _sensorCorrection; } }

        /// <summary>
        /// The outgoing body is "QVX:DBGS7", and the same five characters must open the reply.
        /// </summary>
        protected string _reqKey = "DBGS7";
        private string _sensorTemp = string.Empty;
        private string _sensorAd = string.Empty;
        private string _sensorCorrection = string.Empty;

        public AirFilterTempQuery()
        {
        }

        public override string GetCommandBody()
        {
            return "QVX:" + _reqKey;
        }

        /// <summary>
        /// Uses the same key check and the same false results as the clog sensor query. The
        /// differences are that only three '/' fields are required and the body begins much later
        /// in the reply.
        /// </summary>
        public override bool OnSetMisResponse(string response)
        {
            string reqKey = response.Substring(0, 5);
            if (_reqKey.Equals(reqKey) == false)
            {
                return false;
            }

            bool ret = true;
            // Unlike the other queries, the body starts at index 15, so the five key characters
            // and ten more are skipped without being checked. This call is outside the try block:
            // a reply shorter than 15 characters throws ArgumentOutOfRangeException, and one of
            // exactly 15 gives an empty body and returns false.
            string bodyStr = response.Substring(15);
            try
            {
                var bodySplited = bodyStr.Split('/');
                // Example: body "31/512/-2" splits into three parts and sets the values to "31",
                // "512" and "-2". Parts after the third are ignored, and fewer than three parts
                // leaves the old values untouched.
                if (bodySplited.Length < 3)
                {
                    return false;
                }
                _sensorTemp = bodySplited[0];
                _sensorAd = bodySplited[1];
                _sensorCorrection = bodySplited[2];
            }
            catch
            {
                ret = false;
            }

            return ret;
        }
    }

    /// <summary>
    /// 화면 밝기 구동율 관련 - 최근 측정 데이타 (보정값) - QVX:CLOS2
    /// </summary>
    public class BrightnessDriveRateLastCalibQuery : PjHttpMisCommandBase
    {
        /// <summary>
        /// Six name/value pairs are filled from up to six ':'-separated entries in the body. A pair
        /// whose entry was missing from the last reply keeps whatever it held before, which is ""
        /// at first.
        /// </summary>
        public string DriveRate1Name { get { return _driveRate1Name; } }
        public string DriveRate1Value { get { return _driveRate1Value; } }
        public string DriveRate2Name { get { return _driveRate2Name; } }
        public string DriveRate2Value { get { return _driveRate2Value; } }
        public string DriveRate3Name { get { return _driveRate3Name; } }
        public string DriveRate3Value { get { return _driveRate3Value; } }
        public string DriveRate4Name { get { return _driveRate4Name; } }
        public string DriveRate4Value { get { return _driveRate4Value; } }
        public string DriveRate5Name { get { return _driveRate5Name; } }
        public string DriveRate5Value { get { return _driveRate5Value; } }
        public string DriveRate6Name { get { return _driveRate6Name; } }
        public string DriveRate6Value { get { return _driveRate6Value; } }

        /// <summary>
        /// This key gives the request "QVX:CLOS2" and must match the first five characters of the
        /// reply.
        /// </summary>
        protected string _reqKey = "CLOS2";
        private string _driveRate1Name = string.Empty;
        private string _driveRate1Value = string.Empty;
        private string _driveRate2Name = string.Empty;
        private string _driveRate2Value = string.Empty;
        private string _driveRate3Name = string.Empty;
        private string _driveRate3Value = string.Empty;
        private string _driveRate4Name = string.Empty;
        private string _driveRate4Value = string.Empty;
        private string _driveRate5Name = string.Empty;
        private string _driveRate5Value = string.Empty;
        private string _driveRate6Name = string.Empty;
        private string _driveRate6Value = string.Empty;

        public BrightnessDriveRateLastCalibQuery()
        {
        }

        public override string GetCommandBody()
        {
            return "QVX:" + _reqKey;
        }

        /// <summary>
        /// Returns false for a different key, or when any entry is too short to cut. Otherwise it
        /// returns true, even when there are more than six entries and nothing is stored.
        /// </summary>
        public override bool OnSetMisResponse(string response)
        {
            string reqKey = response.Substring(0, 5);
            if (_reqKey.Equals(reqKey) == false)
            {
                return false;
            }

            bool ret = true;
            string bodyStr = response.Substring(6);
            try
            {
                // Entries are separated only by ':', and the body is not checked for '/'. Split
                // always returns at least one element, so the switch below never sees a count of
                // zero.
                var bodySplited = bodyStr.Split(':');
                // The count chooses how many leading pairs are written. The cases are cumulative
                // copies, so case 4 writes pairs 1 to 4 and leaves pairs 5 and 6 as they were.
                // More than six entries match no case, leave every field unchanged and still
                // return true.
                switch (bodySplited.Length)
                {
                    case 6:
                        // Each entry is cut by position: characters 0 and 1 become the name, index
                        // 2 is skipped, and everything from index 3 on is the value. Example:
                        // entry "ABx75" gives name "AB" and value "75", whatever the character at
                        // index 2 is. An entry of exactly three characters gives an empty value,
                        // and a shorter entry throws, which the catch turns into false.
                        _driveRate1Name = bodySplited[0].Substring(0, 2);
                        _driveRate1Value = bodySplited[0].Substring(3);
                        _driveRate2Name = bodySplited[1].Substring(0, 2);
                        _driveRate2Value = bodySplited[1].Substring(3);
                        _driveRate3Name = bodySplited[2].Substring(0, 2);
                        _driveRate3Value = bodySplited[2].Substring(3);
                        _driveRate4Name = bodySplited[3].Substring(0, 2);
                        _driveRate4Value = bodySplited[3].Substring(3);
                        _driveRate5Name = bodySplited[4].Substring(0, 2);
                        _driveRate5Value = bodySplited[4].Substring(3);
                        _driveRate6Name = bodySplited[5].Substring(0, 2);
                        _driveRate6Value = bodySplited[5].Substring(3);
                        break;
                    case 5:
                        _driveRate1Name = bodySplited[0].Substring(0, 2);
                        _driveRate1Value = bodySplited[0].Substring(3);
                        _driveRate2Name = bodySplited[1].Substring(0, 2);
                        _driveRate2Value = bodySplited[1].Substring(3);
                        _driveRate3Name = bodySplited[2].Substring(0, 2);
                        _driveRate3Value = bodySplited[2].Substring(3);
                        _driveRate4Name = bodySplited[3].Substring(0, 2);
                        _driveRate4Value = bodySplited[3].Substring(3);
                        _driveRate5Name = bodySplited[4].Substring(0, 2);
                        _driveRate5Value = bodySplited[4].Substring(3);
                        break;
                    case 4:
                        _driveRate1Name = bodySplited[0].Substring(0, 2);
                        _driveRate1Value = bodySplited[0].Substring(3);
                        _driveRate2Name = bodySplited[1].Substring(0, 2);
                        _driveRate2Value = bodySplited[1].Substring(3);
                        _driveRate3Name = bodySplited[2].Substring(0, 2);
                        _driveRate3Value = bodySplited[2].Substring(3);
                        _driveRate4Name = bodySplited[3].Substring(0, 2);
                        _driveRate4Value = bodySplited[3].Substring(3);
                        break;
                    case 3:
                        _driveRate1Name = bodySplited[0].Substring(0, 2);
                        _driveRate1Value = bodySplited[0].Substring(3);
                        _driveRate2Name = bodySplited[1].Substring(0, 2);
                        _driveRate2Value = bodySplited[1].Substring(3);
                        _driveRate3Name = bodySplited[2].Substring(0, 2);
                        _driveRate3Value = bodySplited[2].Substring(3);
                        break;
                    case 2:
                        _driveRate1Name = bodySplited[0].Substring(0, 2);
                        _driveRate1Value = bodySplited[0].Substring(3);
                        _driveRate2Name = bodySplited[1].Substring(0, 2);
                        _driveRate2Value = bodySplited[1].Substring(3);
                        break;
                    case 1:
                        _driveRate1Name = bodySplited[0].Substring(0, 2);
                        _driveRate1Value = bodySplited[0].Substring(3);
                        break;
                }
            }
            catch
            {
                // Pairs are written one at a time, in order. If entry n throws, the pairs before n
                // have already been updated from this reply while later pairs keep older values,
                // yet the method reports false.
                ret = false;
            }

            return ret;
        }
    }

    /// <summary>
    /// 화면 밝기 구동율 관련 - 현재 측정 데이타 - QVX:CLOS1
    /// </summary>
    public class BrightnessDriveRateRealTimeQuery : PjHttpMisCommandBase
    {
        /// <summary>
        /// Same layout as the last-calibration drive-rate query, but filled from the CLOS1 reply.
        /// The two classes keep separate fields, so values parsed by one never appear in the other.
        /// </summary>
        public string DriveRate1Name { get { return _driveRate1Name; } }
        public string DriveRate1Value { get { return _driveRate1Value; } }
        public string DriveRate2Name { get { return _driveRate2Name; } }
        public string DriveRate2Value { get { return _driveRate2Value; } }
        public string DriveRate3Name { get { return _driveRate3Name; } }
        public string DriveRate3Value { get { return _driveRate3Value; } }
        public string DriveRate4Name { get { return _driveRate4Name; } }
        public string DriveRate4Value { get { return _driveRate4Value; } }
        public string DriveRate5Name { get { return _driveRate5Name; } }
        public string DriveRate5Value { get { return _driveRate5Value; } }
        public string DriveRate6Name { get { return _driveRate6Name; } }
        public string DriveRate6Value { get { return _driveRate6Value; } }

        /// <summary>
        /// This key gives the request "QVX:CLOS1" and is the only reply prefix this object accepts.
        /// </summary>
        protected string _reqKey = "CLOS1";
        private string _driveRate1Name = string.Empty;
        private string _driveRate1Value = string.Empty;
        private string _driveRate2Name = string.Empty;
        private string _driveRate2Value = string.Empty;
        private string _driveRate3Name = string.Empty;
        private string _driveRate3Value = string.Empty;
        private string _driveRate4Name = string.Empty;
        private string _driveRate4Value = string.Empty;
        private string _driveRate5Name = string.Empty;
        private string _driveRate5Value = string.Empty;
        private string _driveRate6Name = string.Empty;
        private string _driveRate6Value = string.Empty;

        public BrightnessDriveRateRealTimeQuery()
        {
        }

        public override string GetCommandBody()
        {
            return "QVX:" + _reqKey;
        }

        /// <summary>
        /// Parsing matches BrightnessDriveRateLastCalibQuery step for step, and only the expected
        /// key differs. A CLOS2 reply passed to this object returns false without touching any
        /// field.
        /// </summary>
        public override bool OnSetMisResponse(string response)
        {
            string reqKey = response.Substring(0, 5);
            if (_reqKey.Equals(reqKey) == false)
            {
                return false;
            }

            bool ret = true;
            string bodyStr = response.Substring(6);
            try
            {
                var bodySplited = bodyStr.Split(':');
                // Example: body "AAx10:BBx20" splits into two entries and goes to case 2. Pair 1
                // becomes "AA"/"10" and pair 2 becomes "BB"/"20", while pairs 3 to 6 keep their
                // earlier contents.
                switch (bodySplited.Length)
                {
                    case 6:
                        _driveRate1Name = bodySplited[0].Substring(0, 2);
                        _driveRate1Value = bodySplited[0].Substring(3);
                        _driveRate2Name = bodySplited[1].Substring(0, 2);
                        _driveRate2Value = bodySplited[1].Substring(3);
                        _driveRate3Name = bodySplited[2].Substring(0, 2);
                        _driveRate3Value = bodySplited[2].Substring(3);
                        _driveRate4Name = bodySplited[3].Substring(0, 2);
                        _driveRate4Value = bodySplited[3].Substring(3);
                        _driveRate5Name = bodySplited[4].Substring(0, 2);
                        _driveRate5Value = bodySplited[4].Substring(3);
                        _driveRate6Name = bodySplited[5].Substring(0, 2);
                        _driveRate6Value = bodySplited[5].Substring(3);
                        break;
                    case 5:
                        _driveRate1Name = bodySplited[0].Substring(0, 2);
                        _driveRate1Value = bodySplited[0].Substring(3);
                        _driveRate2Name = bodySplited[1].Substring(0, 2);
                        _driveRate2Value = bodySplited[1].Substring(3);
                        _driveRate3Name = bodySplited[2].Substring(0, 2);
                        _driveRate3Value = bodySplited[2].Substring(3);
                        _driveRate4Name = bodySplited[3].Substring(0, 2);
                        _driveRate4Value = bodySplited[3].Substring(3);
                        _driveRate5Name = bodySplited[4].Substring(0, 2);
                        _driveRate5Value = bodySplited[4].Substring(3);
                        break;
                    case 4:
                        _driveRate1Name = bodySplited[0].Substring(0, 2);
                        _driveRate1Value = bodySplited[0].Substring(3);
                        _driveRate2Name = bodySplited[1].Substring(0, 2);
                        _driveRate2Value = bodySplited[1].Substring(3);
                        _driveRate3Name = bodySplited[2].Substring(0, 2);
                        _driveRate3Value = bodySplited[2].Substring(3);
                        _driveRate4Name = bodySplited[3].Substring(0, 2);
                        _driveRate4Value = bodySplited[3].Substring(3);
                        break;
                    case 3:
                        _driveRate1Name = bodySplited[0].Substring(0, 2);
                        _driveRate1Value = bodySplited[0].Substring(3);
                        _driveRate2Name = bodySplited[1].Substring(0, 2);
                        _driveRate2Value = bodySplited[1].Substring(3);
                        _driveRate3Name = bodySplited[2].Substring(0, 2);
                        _driveRate3Value = bodySplited[2].Substring(3);
                        break;
                    case 2:
                        _driveRate1Name = bodySplited[0].Substring(0, 2);
                        _driveRate1Value = bodySplited[0].Substring(3);
                        _driveRate2Name = bodySplited[1].Substring(0, 2);
                        _driveRate2Value = bodySplited[1].Substring(3);
                        break;
                    case 1:
                        _driveRate1Name = bodySplited[0].Substring(0, 2);
                        _driveRate1Value = bodySplited[0].Substring(3);
                        break;
                }
            }
            catch
            {
                // Reached when an entry is shorter than three characters, including the single
                // empty entry produced by an empty body. Pairs written before the failing entry
                // keep their new values.
                ret = false;
            }

            return ret;
        }
    }

    /// <summary>
    /// 화면 밝기 센서값 관련 - 최근 측정 데이타 (보정값 마지막 number값) - QVX:BLGS3
    /// </summary>
    public class BrightnessSensorLastCalib2Query : PjHttpMisCommandBase
    {
        /// <summary>
        /// Sensor name/value pairs for key BLGS3, read from up to six ':'-separated entries that
        /// start after index 6 of the reply.
        /// </summary>
        public string Sensor1Name { get { return _sensor1Name; } }
        public string Sensor1Value { get { return _sensor1Value; } }
        public string Sensor2Name { get { return _sensor2Name; } }
        public string Sensor2Value { get { return _sensor2Value; } }
        public string Sensor3Name { get { return _sensor3Name; } }
        public string Sensor3Value { get { return _sensor3Value; } }
        public string Sensor4Name { get { return _sensor4Name; } }
        public string Sensor4Value { get { return _sensor4Value; } }
        public string Sensor5Name { get { return _sensor5Name; } }
        public string Sensor5Value { get { return _sensor5Value; } }
        public string Sensor6Name { get { return _sensor6Name; } }
        public string Sensor6Value { get { return _sensor6Value; } }

        /// <summary>
        /// This key gives the request "QVX:BLGS3" and must match the first five characters of the
        /// reply.
        /// </summary>
        protected string _reqKey = "BLGS3";
        private string _sensor1Name = string.Empty;
        private string _sensor1Value = string.Empty;
        private string _sensor2Name = string.Empty;
        private string _sensor2Value = string.Empty;
        private string _sensor3Name = string.Empty;
        private string _sensor3Value = string.Empty;
        private string _sensor4Name = string.Empty;
        private string _sensor4Value = string.Empty;
        private string _sensor5Name = string.Empty;
        private string _sensor5Value = string.Empty;
        private string _sensor6Name = string.Empty;
        private string _sensor6Value = string.Empty;

        public BrightnessSensorLastCalib2Query()
        {
        }

        public override string GetCommandBody()
        {
            return "QVX:" + _reqKey;
        }

        /// <summary>
        /// Uses the same cumulative slot parse as the drive-rate queries but writes the sensor
        /// fields. The result is true even when the entry count is above six and no pair changes.
        /// </summary>
        public override bool OnSetMisResponse(string response)
        {
            string reqKey = response.Substring(0, 5);
            if (_reqKey.Equals(reqKey) == false)
            {
                return false;
            }

            bool ret = true;
            string bodyStr = response.Substring(6);
            try
            {
                // A reply of exactly six characters gives an empty body, which splits into one
                // empty entry. Case 1 then throws on Substring(0, 2), and the method returns false
                // with every field left unchanged.
                var bodySplited = bodyStr.Split(':');
                switch (bodySplited.Length)
                {
                    // Values are not trimmed: Substring(3) keeps everything to the end of the
                    // entry. Trailing spaces or line-break characters at the end of the body
                    // therefore stay in the value of the last entry present.
                    case 6:
                        _sensor1Name = bodySplited[0].Substring(0, 2);
                        _sensor1Value = bodySplited[0].Substring(3);
                        _sensor2Name = bodySplited[1].Substring(0, 2);
                        _sensor2Value = bodySplited[1].Substring(3);
                        _sensor3Name = bodySplited[2].Substring(0, 2);
                        _sensor3Value = bodySplited[2].Substring(3);
                        _sensor4Name = bodySplited[3].Substring(0, 2);
                        _sensor4Value = bodySplited[3].Substring(3);
                        _sensor5Name = bodySplited[4].Substring(0, 2);
                        _sensor5Value = bodySplited[4].Substring(3);
                        _sensor6Name = bodySplited[5].Substring(0, 2);
                        _sensor6Value = bodySplited[5].Substring(3);
                        break;
                    case 5:
                        _sensor1Name = bodySplited[0].Substring(0, 2);
                        _sensor1Value = bodySplited[0].Substring(3);
                        _sensor2Name = bodySplited[1].Substring(0, 2);
                        _sensor2Value = bodySplited[1].Substring(3);
                        _sensor3Name = bodySplited[2].Substring(0, 2);
                        _sensor3Value = bodySplited[2].Substring(3);
                        _sensor4Name = bodySplited[3].Substring(0, 2);
                        _sensor4Value = bodySplited[3].Substring(3);
                        _sensor5Name = bodySplited[4].Substring(0, 2);
                        _sensor5Value = bodySplited[4].Substring(3);
                        break;
                    case 4:
                        _sensor1Name = bodySplited[0].Substring(0, 2);
                        _sensor1Value = bodySplited[0].Substring(3);
                        _sensor2Name = bodySplited[1].Substring(0, 2);
                        _sensor2Value = bodySplited[1].Substring(3);
                        _sensor3Name = bodySplited[2].Substring(0, 2);
                        _sensor3Value = bodySplited[2].Substring(3);
                        _sensor4Name = bodySplited[3].Substring(0, 2);
                        _sensor4Value = bodySplited[3].Substring(3);
                        break;
                    case 3:
                        _sensor1Name = bodySplited[0].Substring(0, 2);
                        _sensor1Value = bodySplited[0].Substring(3);
                        _sensor2Name = bodySplited[1].Substring(0, 2);
                        _sensor2Value = bodySplited[1].Substring(3);
                        _sensor3Name = bodySplited[2].Substring(0, 2);
                        _sensor3Value = bodySplited[2].Substring(3);
                        break;
                    case 2:
                        _sensor1Name = bodySplited[0].Substring(0, 2);
                        _sensor1Value = bodySplited[0].Substring(3);
                        _sensor2Name = bodySplited[1].Substring(0, 2);
                        _sensor2Value = bodySplited[1].Substring(3);
                        break;
                    case 1:
                        _sensor1Name = bodySplited[0].Substring(0, 2);
                        _sensor1Value = bodySplited[0].Substring(3);
                        break;
                }
            }
            catch
            {
                ret = false;
            }

            return ret;
        }
    }

    /// <summary>
    /// 화면 밝기 센서값 관련 - 최근 측정 데이타 / 측정값 측정 일시 - QVX:BLLS1
    /// </summary>
    public class BrightnessSensorLastCalibQuery : PjHttpMisCommandBase
    {
        /// <summary>
        /// Up to six sensor pairs plus the text found after the first '/' of the body, all filled
        /// from a single BLLS1 reply.
        /// </summary>
        public string Sensor1Name { get { return _sensor1Name; } }
        public string Sensor1Value { get { return _sensor1Value; } }
        public string Sensor2Name { get { return _sensor2Name; } }
        public string Sensor2Value { get { return _sensor2Value; } }
        public string Sensor3Name { get { return _sensor3Name; } }
        public string Sensor3Value { get { return _sensor3Value; } }
        public string Sensor4Name { get { return _sensor4Name; } }
        public string Sensor4Value { get { return _sensor4Value; } }
        public string Sensor5Name { get { return _sensor5Name; } }
        public string Sensor5Value { get { return _sensor5Value; } }
        public string Sensor6Name { get { return _sensor6Name; } }
        public string Sensor6Value { get { return _sensor6Value; } }
        /// <summary>
        /// Holds the raw text of the second '/' part without any date parsing, so its format is
        /// whatever the reply carries.
        /// </summary>
        public string SensorDate { get { return _sensorDate; } }

        /// <summary>
        /// This key gives the request "QVX:BLLS1" and must match the first five characters of the
        /// reply.
        /// </summary>
        protected string _reqKey = "BLLS1";
        private string _sensor1Name = string.Empty;
        private string _sensor1Value = string.Empty;
        private string _sensor2Name = string.Empty;
        private string _sensor2Value = string.Empty;
        private string _sensor3Name = string.Empty;
        private string _sensor3Value = string.Empty;
        private string _sensor4Name = string.Empty;
        private string _sensor4Value = string.Empty;
        private string _sensor5Name = string.Empty;
        private string _sensor5Value = string.Empty;
        private string _sensor6Name = string.Empty;
        private string _sensor6Value = string.Empty;
        private string _sensorDate = string.Empty;

        public BrightnessSensorLastCalibQuery()
        {
        }

        public override string GetCommandBody()
        {
            return "QVX:" + _reqKey;
        }

        /// <summary>
        /// Parses in two levels: the body is split on '/', then the first part is split on ':' into
        /// sensor entries. It returns false for a different key, fewer than two '/' parts, or an
        /// entry that is too short.
        /// </summary>
        public override bool OnSetMisResponse(string response)
        {
            string reqKey = response.Substring(0, 5);
            if (_reqKey.Equals(reqKey) == false)
            {
                return false;
            }

            bool ret = true;
            string bodyStr = response.Substring(6);
            try
            {
                // Part 0 holds the sensor entries and part 1 holds the text stored in SensorDate.
                // Parts after the second are ignored, and fewer than two parts returns false
                // before any field changes.
                var bodySplited = bodyStr.Split('/');
                if (bodySplited.Length < 2)
                {
                    return false;
                }

                // Example: body "AAx10:BBx20/D" gives two parts. "AAx10:BBx20" splits into two
                // entries, case 2 sets pairs 1 and 2 to "AA"/"10" and "BB"/"20", and then
                // SensorDate becomes "D".
                var data = bodySplited[0].Split(':');
                // The cases are cumulative as in the other pair queries: the count of ':' entries
                // picks how many leading sensor pairs are overwritten. More than six entries leave
                // all sensor pairs as they were.
                switch (data.Length)
                {
                    case 6:
                        _sensor1Name = data[0].Substring(0, 2);
                        _sensor1Value = data[0].Substring(3);
                        _sensor2Name = data[1].Substring(0, 2);
                        _sensor2Value = data[1].Substring(3);
                        _sensor3Name = data[2].Substring(0, 2);
                        _sensor3Value = data[2].Substring(3);
                        _sensor4Name = data[3].Substring(0, 2);
                        _sensor4Value = data[3].Substring(3);
                        _sensor5Name = data[4].Substring(0, 2);
                        _sensor5Value = data[4].Substring(3);
                        _sensor6Name = data[5].Substring(0, 2);
                        _sensor6Value = data[5].Substring(3);
                        break;
                    case 5:
                        _sensor1Name = data[0].Substring(0, 2);
                        _sensor1Value = data[0].Substring(3);
                        _sensor2Name = data[1].Substring(0, 2);
                        _sensor2Value = data[1].Substring(3);
                        _sensor3Name = data[2].Substring(0, 2);
                        _sensor3Value = data[2].Substring(3);
                        _sensor4Name = data[3].Substring(0, 2);
                        _sensor4Value = data[3].Substring(3);
                        _sensor5Name = data[4].Substring(0, 2);
                        _sensor5Value = data[4].Substring(3);
                        break;
                    case 4:
                        _sensor1Name = data[0].Substring(0, 2);
                        _sensor1Value = data[0].Substring(3);
                        _sensor2Name = data[1].Substring(0, 2);
                        _sensor2Value = data[1].Substring(3);
                        _sensor3Name = data[2].Substring(0, 2);
                        _sensor3Value = data[2].Substring(3);
                        _sensor4Name = data[3].Substring(0, 2);
                        _sensor4Value = data[3].Substring(3);
                        break;
                    case 3:
                        _sensor1Name = data[0].Substring(0, 2);
                        _sensor1Value = data[0].Substring(3);
                        _sensor2Name = data[1].Substring(0, 2);
                        _sensor2Value = data[1].Substring(3);
                        _sensor3Name = data[2].Substring(0, 2);
                        _sensor3Value = data[2].Substring(3);
                        break;
                    case 2:
                        _sensor1Name = data[0].Substring(0, 2);
                        _sensor1Value = data[0].Substring(3);
                        _sensor2Name = data[1].Substring(0, 2);
                        _sensor2Value = data[1].Substring(3);
                        break;
                    case 1:
                        _sensor1Name = data[0].Substring(0, 2);
                        _sensor1Value = data[0].Substring(3);
                        break;
                }

                // SensorDate is set only after the switch finishes. An entry that throws leaves
                // the date at its old value even when earlier pairs were updated. With more than
                // six entries the sensors stay unchanged but the date is still replaced.
                _sensorDate = bodySplited[1];
            }
            catch
            {
                ret = false;
            }

            return ret;
        }
    }

    /// <summary>
    /// 화면 밝기 센서값 관련 - 현재 측정 데이타 - QVX:BLGS2
    /// </summary>
    public class BrightnessSensorRealTimeQuery : PjHttpMisCommandBase
    {
        /// <summary>
        /// Sensor pairs for key BLGS2, kept apart from the BLGS3 and BLLS1 objects. Slots not
        /// present in the last reply keep their older text.
        /// </summary>
        public string Sensor1Name { get { return _sensor1Name; } }
        public string Sensor1Value { get { return _sensor1Value; } }
        public string Sensor2Name { get { return _sensor2Name; } }
        public string Sensor2Value { get { return _sensor2Value; } }
        public string Sensor3Name { get { return _sensor3Name; } }
        public string Sensor3Value { get { return _sensor3Value; } }
        public string Sensor4Name { get { return _sensor4Name; } }
        public string Sensor4Value { get { return _sensor4Value; } }
        public string Sensor5Name { get { return _sensor5Name; } }
        public string Sensor5Value { get { return _sensor5Value; } }
        public string Sensor6Name { get { return _sensor6Name; } }
        public string Sensor6Value { get { return _sensor6Value; } }

        /// <summary>
        /// This key gives the request "QVX:BLGS2" and is the only reply prefix this object accepts.
        /// </summary>
        protected string _reqKey = "BLGS2";
        private string _sensor1Name = string.Empty;
        private string _sensor1Value = string.Empty;
        private string _sensor2Name = string.Empty;
        private string _sensor2Value = string.Empty;
        private string _sensor3Name = string.Empty;
        private string _sensor3Value = string.Empty;
        private string _sensor4Name = string.Empty;
        private string _sensor4Value = string.Empty;
        private string _sensor5Name = string.Empty;
        private string _sensor5Value = string.Empty;
        private string _sensor6Name = string.Empty;
        private string _sensor6Value = string.Empty;

        public BrightnessSensorRealTimeQuery()
        {
        }

        public override string GetCommandBody()
        {
            return "QVX:" + _reqKey;
        }

        /// <summary>
        /// Parses the same way as the BLGS3 query, with a ':'-split body from index 6 and
        /// cumulative pair cases, but it reads only the current-measurement reply.
        /// </summary>
        public override bool OnSetMisResponse(string response)
        {
            string reqKey = response.Substring(0, 5);
            if (_reqKey.Equals(reqKey) == false)
            {
                return false;
            }

            bool ret = true;
            string bodyStr = response.Substring(6);
            try
            {
                // Example: body "S1x5:S2x6:S3x7" gives three entries and sets sensors 1 to 3 to
                // "S1"/"5", "S2"/"6" and "S3"/"7". Sensors 4 to 6 are not cleared.
                var bodySplited = bodyStr.Split(':');
                switch (bodySplited.Length)
                {
                    case 6:
                        _sensor1Name = bodySplited[0].Substring(0, 2);
                        _sensor1Value = bodySplited[0].Substring(3);
                        _sensor2Name = bodySplited[1].Substring(0, 2);
                        _sensor2Value = bodySplited[1].Substring(3);
                        _sensor3Name = bodySplited[2].Substring(0, 2);
                        _sensor3Value = bodySplited[2].Substring(3);
                        _sensor4Name = bodySplited[3].Substring(0, 2);
                        _sensor4Value = bodySplited[3].Substring(3);
                        _sensor5Name = bodySplited[4].Substring(0, 2);
                        _sensor5Value = bodySplited[4].Substring(3);
                        _sensor6Name = bodySplited[5].Substring(0, 2);
                        _sensor6Value = bodySplited[5].Substring(3);
                        break;
                    case 5:
                        _sensor1Name = bodySplited[0].Substring(0, 2);
                        _sensor1Value = bodySplited[0].Substring(3);
                        _sensor2Name = bodySplited[1].Substring(0, 2);
                        _sensor2Value = bodySplited[1].Substring(3);
                        _sensor3Name = bodySplited[2].Substring(0, 2);
                        _sensor3Value = bodySplited[2].Substring(3);
                        _sensor4Name = bodySplited[3].Substring(0, 2);
                        _sensor4Value = bodySplited[3].Substring(3);
                        _sensor5Name = bodySplited[4].Substring(0, 2);
                        _sensor5Value = bodySplited[4].Substring(3);
                        break;
                    case 4:
                        _sensor1Name = bodySplited[0].Substring(0, 2);
                        _sensor1Value = bodySplited[0].Substring(3);
                        _sensor2Name = bodySplited[1].Substring(0, 2);
                        _sensor2Value = bodySplited[1].Substring(3);
                        _sensor3Name = bodySplited[2].Substring(0, 2);
                        _sensor3Value = bodySplited[2].Substring(3);
                        _sensor4Name = bodySplited[3].Substring(0, 2);
                        _sensor4Value = bodySplited[3].Substring(3);
                        break;
                    case 3:
                        _sensor1Name = bodySplited[0].Substring(0, 2);
                        _sensor1Value = bodySplited[0].Substring(3);
                        _sensor2Name = bodySplited[1].Substring(0, 2);
                        _sensor2Value = bodySplited[1].Substring(3);
                        _sensor3Name = bodySplited[2].Substring(0, 2);
                        _sensor3Value = bodySplited[2].Substring(3);
                        break;
                    case 2:
                        _sensor1Name = bodySplited[0].Substring(0, 2);
                        _sensor1Value = bodySplited[0].Substring(3);
                        _sensor2Name = bodySplited[1].Substring(0, 2);
                        _sensor2Value = bodySplited[1].Substring(3);
                        break;
                    case 1:
                        _sensor1Name = bodySplited[0].Substring(0, 2);
                        _sensor1Value = bodySplited[0].Substring(3);
                        break;
                }
            }
            catch
            {
                // Reports a failed cut only as false. Sensors written before the failing entry
                // keep this reply's values, so a caller that shows them after a false result may
                // mix old and new data.
                ret = false;
            }

            return ret;
        }
    }
}
