/*
 * Exposes the readings of a color and brightness sensor query as read-only strings. The
 * constructor installs a PjHttp.ColorBrightnessSensorQuery as the inherited _query. Every property
 * below casts _query back to that type and returns the matching member. The wrapper keeps no data
 * of its own, so each read returns whatever the wrapped object holds at that moment. If _query is
 * ever replaced by an object of another type, every getter here throws InvalidCastException.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class ColorBrightnessSensorQuery : NtControlMisCommandBase
    {
        /// <summary>
        /// Wheel is separate from the numbered sensor pairs and, like them, is passed through as a
        /// string with no parsing or range check in this class.
        /// </summary>
        public string Wheel { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Wheel; }
        /// <summary>
        /// Sensors 1 to 21 each appear as a Name string and a Value string. The wrapper does not
        /// group them, so a caller should pair SensorNName with SensorNValue for the same N.
        /// </summary>
        public string Sensor1Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor1Name; }
        public string Sensor1Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor1Value; }
        public string Sensor2Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor2Name; }
        public string Sensor2Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor2Value; }
        public string Sensor3Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor3Name; }
        public string Sensor3Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor3Value; }
        public string Sensor4Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor4Name; }
        public string Sensor4Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor4Value; }
        public string Sensor5Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor5Name; }
        public string Sensor5Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor5Value; }
        public string Sensor6Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor6Name; }
        public string Sensor6Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor6Value; }
        public string Sensor7Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor7Name; }
        public string Sensor7Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor7Value; }
        public string Sensor8Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor8Name; }
        public string Sensor8Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor8Value; }
        public string Sensor9Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor9Name; }
        public string Sensor9Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor9Value; }
        public string Sensor10Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor10Name; }
        public string Sensor10Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor10Value; }
        /// <summary>
        /// The set of 21 pairs is fixed by hand. Exposing another sensor needs a matching Name and
        /// Value member on PjHttp.ColorBrightnessSensorQuery as well as a pair of getters here.
        /// </summary>
        public string Sensor11Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor11Name; }
        public string Sensor11Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor11Value; }
        public string Sensor12Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor12Name; }
        public string Sensor12Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor12Value; }
        public string Sensor13Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor13Name; }
        public string Sensor13Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor13Value; }
        public string Sensor14Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor14Name; }
        public string Sensor14Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor14Value; }
        public string Sensor15Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor15Name; }
        public string Sensor15Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor15Value; }
        public string Sensor16Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor16Name; }
        public string Sensor16Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor16Value; }
        public string Sensor17Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor17Name; }
        public string Sensor17Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor17Value; }
        public string Sensor18Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor18Name; }
        public string Sensor18Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor18Value; }
        public string Sensor19Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor19Name; }
        public string Sensor19Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor19Value; }
        public string Sensor20Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor20Name; }
        public string Sensor20Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor20Value; }
        public string Sensor21Name { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor21Name; }
        public string Sensor21Value { get => ((PjHttp.ColorBrightnessSensorQuery)_query).Sensor21Value; }

        /// <summary>
        /// The base constructor runs before _query is assigned. Nothing in this class reassigns it
        /// afterwards, so every getter reads through this one instance for the wrapper's whole
        /// life.
        /// </summary>
        public ColorBrightnessSensorQuery() : base()
        {
            _query = new PjHttp.ColorBrightnessSensorQuery();
        }
    }
}
