/*
 * Builds a projector query whose request body is "QVX:" followed by a five-character key, and
 * parses the matching reply into a wheel string and up to 21 sensor name/value pairs. The
 * GetCommandBody override supplies the outgoing text. The OnSetMisResponse override takes the
 * reply string, checks its key, and splits the rest on colons into private fields. Read-only
 * properties expose those fields. Nothing resets the fields before a new reply is parsed. A reply
 * with fewer entries therefore leaves higher-numbered pairs, and a failed or mismatched reply
 * leaves everything, as set by an earlier call.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// Overrides only the command-body and response hooks of PjHttpMisCommandBase. All parsed state
    /// lives in this class's own fields.
    /// </summary>
    public class ColorBrightnessSensorQuery : PjHttpMisCommandBase
    {
        #region "파라메터/응답 프로퍼티"
        /// <summary>
        /// Each property is a plain getter over its matching field. A value changes only when
        /// OnSetMisResponse assigns it. SensorN is numbered by position: Sensor1 is the first
        /// colon-separated entry after the wheel field, Sensor2 the second, and so on.
        /// </summary>
        public string Wheel
        {
            get { return _wheel; }
        }
        public string Sensor1Name
        {
            get { return _sensor1Name; }
        }
        public string Sensor1Value
        {
            get { return _sensor1Value; }
        }
        public string Sensor2Name
        {
            get { return _sensor2Name; }
        }
        public string Sensor2Value
        {
            get { return _sensor2Value; }
        }
        public string Sensor3Name
        {
            get { return _sensor3Name; }
        }
        public string Sensor3Value
        {
            get { return _sensor3Value; }
        }
        public string Sensor4Name
        {
            get { return _sensor4Name; }
        }
        public string Sensor4Value
        {
            get { return _sensor4Value; }
        }
        public string Sensor5Name
        {
            get { return _sensor5Name; }
        }
        public string Sensor5Value
        {
            get { return _sensor5Value; }
        }
        public string Sensor6Name
        {
            get { return _sensor6Name; }
        }
        public string Sensor6Value
        {
            get { return _sensor6Value; }
        }
        public string Sensor7Name
        {
            get { return _sensor7Name; }
        }
        public string Sensor7Value
        {
            get { return _sensor7Value; }
        }
        public string Sensor8Name
        {
            get { return _sensor8Name; }
        }
        public string Sensor8Value
        {
            get { return _sensor8Value; }
        }
        public string Sensor9Name
        {
            get { return _sensor9Name; }
        }
        public string Sensor9Value
        {
            get { return _sensor9Value; }
        }
        public string Sensor10Name
        {
            get { return _sensor10Name; }
        }
        public string Sensor10Value
        {
            get { return _sensor10Value; }
        }
        public string Sensor11Name
        {
            get { return _sensor11Name; }
        }
        public string Sensor11Value
        {
            get { return _sensor11Value; }
        }
        public string Sensor12Name
        {
            get { return _sensor12Name; }
        }
        public string Sensor12Value
        {
            get { return _sensor12Value; }
        }
        public string Sensor13Name
        {
            get { return _sensor13Name; }
        }
        public string Sensor13Value
        {
            get { return _sensor13Value; }
        }
        public string Sensor14Name
        {
            get { return _sensor14Name; }
        }
        public string Sensor14Value
        {
            get { return _sensor14Value; }
        }
        public string Sensor15Name
        {
            get { return _sensor15Name; }
        }
        public string Sensor15Value
        {
            get { return _sensor15Value; }
        }
        public string Sensor16Name
        {
            get { return _sensor16Name; }
        }
        public string Sensor16Value
        {
            get { return _sensor16Value; }
        }
        public string Sensor17Name
        {
            get { return _sensor17Name; }
        }
        public string Sensor17Value
        {
            get { return _sensor17Value; }
        }
        public string Sensor18Name
        {
            get { return _sensor18Name; }
        }
        public string Sensor18Value
        {
            get { return _sensor18Value; }
        }
        public string Sensor19Name
        {
            get { return _sensor19Name; }
        }
        public string Sensor19Value
        {
            get { return _sensor19Value; }
        }
        public string Sensor20Name
        {
            get { return _sensor20Name; }
        }
        public string Sensor20Value
        {
            get { return _sensor20Value; }
        }
        public string Sensor21Name
        {
            get { return _sensor21Name; }
        }
        public string Sensor21Value
        {
            get { return _sensor21Value; }
        }
        #endregion

        /// <summary>
        /// Used both to build the request body and to check the reply. The check compares exactly
        /// the first five characters of the reply, so only a five-character key can ever match. A
        /// subclass that assigns a key of another length would have every reply rejected.
        /// </summary>
        protected string _reqKey = "BLGS3";

        #region "파라메터/응답 변수"
        /// <summary>
        /// Starting at empty strings means the properties return empty text rather than null before
        /// any reply is parsed. Each field keeps its last value until a reply with enough entries
        /// overwrites it.
        /// </summary>
        private string _wheel = string.Empty;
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
        private string _sensor7Name = string.Empty;
        private string _sensor7Value = string.Empty;
        private string _sensor8Name = string.Empty;
        private string _sensor8Value = string.Empty;
        private string _sensor9Name = string.Empty;
        private string _sensor9Value = string.Empty;
        private string _sensor10Name = string.Empty;
        private string _sensor10Value = string.Empty;
        private string _sensor11Name = string.Empty;
        private string _sensor11Value = string.Empty;
        private string _sensor12Name = string.Empty;
        private string _sensor12Value = string.Empty;
        private string _sensor13Name = string.Empty;
        private string _sensor13Value = string.Empty;
        private string _sensor14Name = string.Empty;
        private string _sensor14Value = string.Empty;
        private string _sensor15Name = string.Empty;
        private string _sensor15Value = string.Empty;
        private string _sensor16Name = string.Empty;
        private string _sensor16Value = string.Empty;
        private string _sensor17Name = string.Empty;
        private string _sensor17Value = string.Empty;
        private string _sensor18Name = string.Empty;
        private string _sensor18Value = string.Empty;
        private string _sensor19Name = string.Empty;
        private string _sensor19Value = string.Empty;
        private string _sensor20Name = string.Empty;
        private string _sensor20Value = string.Empty;
        private string _sensor21Name = string.Empty;
        private string _sensor21Value = string.Empty;
        #endregion

        /// <summary>
        /// Sets no state of its own. Every field starts from its initializer, and _reqKey starts at
        /// "BLGS3".
        /// </summary>
        public ColorBrightnessSensorQuery()
            : base()
        {
        }

        /// <summary>
        /// With the default key this returns "QVX:BLGS3". Only the part after the colon follows
        /// _reqKey; the "QVX:" prefix is fixed.
        /// </summary>
        public override string GetCommandBody()
        {
            return $"QVX:{_reqKey}";
        }

        /// <summary>
        /// Returns false when the reply key does not match or when splitting an entry throws inside
        /// the try block, and true otherwise. True is also returned for a body with too many
        /// entries to be handled, in which case nothing is stored.
        /// </summary>
        public override bool OnSetMisResponse(string response)
        {
            // Runs before the try block. A reply shorter than five characters throws
            // ArgumentOutOfRangeException to the caller instead of returning false.
            var key = response.Substring(0, 5);
            // Returns before any field is touched, so values from the previous accepted reply stay
            // readable after a mismatch.
            if (!_reqKey.Equals(key))
            {
                // 응답 메시지의 키가 다르면 파싱 안함.
                return false;
            }

            bool parseResult = true;

            // Skips the five key characters plus one more character without checking what it is. A
            // reply of exactly five characters makes this call throw, again outside the try block.
            // A six-character reply gives an empty body. Example: "BLGS3 A:S1x10:S2x20" gives the
            // body "A:S1x10:S2x20".
            string body = response.Substring(6);
            try
            {
                // With the body above, Split gives three parts, so sensorCount is 2. _wheel
                // becomes "A", and pairs 1 and 2 get names "S1" and "S2" with values "10" and
                // "20". Values cannot contain a colon, because a colon would start a new entry.
                var responseData = body.Split(':');
                // Counts the entries after the wheel field. It ranges from 0 for a body with no
                // colon up to 21 in the handled cases.
                int sensorCount = responseData.Length - 1;
                // Split always returns at least one element. Case 1 therefore covers any body
                // without a colon, and an empty body sets _wheel to an empty string. A body of 23
                // or more parts matches no case, changes no field and still returns true.
                switch (responseData.Length)
                {
                    case 1: 
                        _wheel = responseData[0];
                        break;
                    case 2: 
                    case 3: 
                    case 4: 
                    case 5: 
                    case 6: 
                    case 7: 
                    case 8: 
                    case 9: 
                    case 10: 
                    case 11: 
                    case 12: 
                    case 13: 
                    case 14: 
                    case 15: 
                    case 16: 
                    case 17: 
                    case 18: 
                    case 19: 
                    case 20: 
                    case 21: 
                    case 22:
                        // Cases 2 to 22 share this branch. For them, sensorCount is at least 1, so
                        // the first pair block below always runs.
                        _wheel = responseData[0];

                        // Walks the entries after the wheel in step with the sensorCount guards,
                        // so pair N always reads element N of the split array.
                        int index = 1;
                        // Each guard admits only as many blocks as there are entries. With three
                        // parts, only the first two blocks run, and pairs 3 to 21 keep whatever
                        // they held before.
                        if (sensorCount >= 1)
                        {
                            // The name is the first two characters of the entry and the value is
                            // everything from the fourth character on; the third character is
                            // dropped unchecked. An entry of exactly three characters yields an
                            // empty value. An entry shorter than three characters throws, here or
                            // on the next line.
                            _sensor1Name = responseData[index].Substring(0, 2);
                            _sensor1Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 2)
                        {
                            // Follows the same two-character name and fourth-character value split
                            // as pair 1, and the remaining blocks repeat it. An entry that fails
                            // in any block stops the chain there, so later pairs are not read.
                            _sensor2Name = responseData[index].Substring(0, 2);
                            _sensor2Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 3)
                        {
                            _sensor3Name = responseData[index].Substring(0, 2);
                            _sensor3Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 4)
                        {
                            _sensor4Name = responseData[index].Substring(0, 2);
                            _sensor4Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 5)
                        {
                            _sensor5Name = responseData[index].Substring(0, 2);
                            _sensor5Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 6)
                        {
                            _sensor6Name = responseData[index].Substring(0, 2);
                            _sensor6Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 7)
                        {
                            _sensor7Name = responseData[index].Substring(0, 2);
                            _sensor7Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 8)
                        {
                            _sensor8Name = responseData[index].Substring(0, 2);
                            _sensor8Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 9)
                        {
                            _sensor9Name = responseData[index].Substring(0, 2);
                            _sensor9Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 10)
                        {
                            _sensor10Name = responseData[index].Substring(0, 2);
                            _sensor10Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 11)
                        {
                            _sensor11Name = responseData[index].Substring(0, 2);
                            _sensor11Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 12)
                        {
                            _sensor12Name = responseData[index].Substring(0, 2);
                            _sensor12Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 13)
                        {
                            _sensor13Name = responseData[index].Substring(0, 2);
                            _sensor13Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 14)
                        {
                            _sensor14Name = responseData[index].Substring(0, 2);
                            _sensor14Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 15)
                        {
                            _sensor15Name = responseData[index].Substring(0, 2);
                            _sensor15Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 16)
                        {
                            _sensor16Name = responseData[index].Substring(0, 2);
                            _sensor16Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 17)
                        {
                            _sensor17Name = responseData[index].Substring(0, 2);
                            _sensor17Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 18)
                        {
                            _sensor18Name = responseData[index].Substring(0, 2);
                            _sensor18Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 19)
                        {
                            _sensor19Name = responseData[index].Substring(0, 2);
                            _sensor19Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 20)
                        {
                            _sensor20Name = responseData[index].Substring(0, 2);
                            _sensor20Value = responseData[index].Substring(3);
                            index++;
                        }
                        if (sensorCount >= 21)
                        {
                            // Reached only for a body of exactly 22 parts, the largest count any
                            // case accepts.
                            _sensor21Name = responseData[index].Substring(0, 2);
                            _sensor21Value = responseData[index].Substring(3);
                            // Leaves index at 22, one past the last element. Nothing reads it
                            // afterwards, since the branch ends here.
                            index++;
                        }
                        break;
                }
            }
            catch (Exception)
            {
                // Any exception from splitting or substring extraction inside the try becomes a
                // false result. Fields assigned earlier in the same call, such as the wheel and
                // any pairs before the bad entry, are not rolled back and show a mix of new and
                // old values.
                parseResult = false;
            }
            // True means the key matched and no handled entry threw. It does not mean that every
            // sensor slot was filled by this reply.
            return parseResult;
        }

    }
}
