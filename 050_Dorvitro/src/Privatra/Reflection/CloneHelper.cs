/*
 * Makes a deep copy by serializing the object graph into memory with BinaryFormatter and reading
 * it back, so every object in the graph must be serializable.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Privatra.Reflection
{
    public class CloneHelper
    {
        public static T Clone<T>(T target)
        {
            object retObj = null;

            using (MemoryStream memStream = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();

                bf.Serialize(memStream, target);
                // Rewinds the stream so Deserialize reads from the start.
                memStream.Position = 0;

                retObj = bf.Deserialize(memStream);
            }

            return (T)retObj;
        }
    }
}
