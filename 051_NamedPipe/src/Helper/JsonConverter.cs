/*
 * Converts requests and replies to and from JSON using System.Text.Json with a nesting limit of
 * 256. Values typed as object come back as JsonElement. The request and reply decoders therefore
 * walk the Value array and rebuild each element as the type the peer named in the matching
 * ValueType slot. The static constructor installs an assembly-resolve handler before any
 * conversion runs.
 */
using NamedPipe.Data;

using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace NamedPipe.Helper
{
    internal static class JsonConverter
    {

        static JsonConverter()
        {
            AssemblyResolve();

        }

        public static string Serialize(object input)
        {
            var opt = new JsonSerializerOptions()
            {
                MaxDepth = 256,
            };


            return System.Text.Json.JsonSerializer.Serialize(input,opt);
        }


        /// <summary>
        /// Objects and arrays go back through the serializer with the named type; anything else is
        /// rebuilt from the element's text. For example, JSON 42 with type Int32 becomes the int 42
        /// by way of Convert.ChangeType("42", Int32).
        /// </summary>
        public static object? Deserialize(JsonElement input,string typeName)
        {
            // The peer names each value's type: only mscorlib's types and those of the product's own
            // parts (not strong-named, unlike every framework and package assembly) are resolved.
            var type = Type.GetType(typeName,
                name => Assembly.Load(name) is var assembly && (assembly == typeof(object).Assembly || assembly.GetName().GetPublicKeyToken().Length == 0) ? assembly : null,
                (assembly, name, ignoreCase) => (assembly ?? typeof(object).Assembly).GetType(name, false, ignoreCase));
            string str = input.ToString();
            if (input.ValueKind == JsonValueKind.Object || input.ValueKind == JsonValueKind.Array)
            {
                var opt = new JsonSerializerOptions()
                {
                    MaxDepth = 256,
                };
                return System.Text.Json.JsonSerializer.Deserialize(str, type,opt);
            }
            else if(input.ValueKind == JsonValueKind.Number && type.IsEnum)
            {
                return System.Enum.Parse(type, str);
            }
            else if (type.Name == "Guid" && type.FullName == "System.Guid")
            {
                return Guid.Parse(str);
            }
            else
            {
                return Convert.ChangeType(str, type);
            }
        }
        /// <summary>
        /// Resolves the name with plain Type.GetType; it is used here only with the full names of
        /// SendData and ResultData from this assembly.
        /// </summary>
        public static object? Deserialize(string input, string typeName)
        {
            var type = Type.GetType(typeName);
            var opt = new JsonSerializerOptions()
            {
                MaxDepth = 256,
            };
            return System.Text.Json.JsonSerializer.Deserialize(input, type, opt);
        }

        public static string SerializeSendData(SendData input)
        {
            return Serialize(input);
        }

        /// <summary>
        /// A null argument, or one already of a concrete type, is left as is; a JsonElement at
        /// index i is rebuilt with ValueType[i], so the two arrays must line up.
        /// </summary>
        public static SendData? DeserializeSendData(string input)
        {
            SendData? data = (SendData?)Deserialize(input,typeof(Data.SendData).FullName);
            if(data.Value==null)
            {
                return data;
            }

            for (int i = 0; i < data.Value.Length; i++)
            {
                if (data.Value[i] == null) continue;
                if (data.Value[i].GetType() != typeof(JsonElement)) continue;
                data.Value[i] = Deserialize((JsonElement)data.Value[i], data.ValueType[i]);
            }


            return data;
        }
        public static string SerializeResponseData(ResultData? input)
        {
            return Serialize(input);
        }

        /// <summary>
        /// The same rebuilding as DeserializeSendData, applied to a reply's values.
        /// </summary>
        public static ResultData? DeserializeResponseData(string input)
        {
            ResultData? data = (ResultData?)Deserialize(input,typeof(Data.ResultData).FullName);
            if (data.Value == null)
            {
                return data;
            }


            for (int i = 0; i < data.Value.Length; i++)
            {
                if (data.Value[i] == null) continue;
                if (data.Value[i].GetType() != typeof(JsonElement)) continue;
                data.Value[i] = Deserialize((JsonElement)data.Value[i], data.ValueType[i]);
            }


            return data;
        }
        /// <summary>
        /// Answers any request for System.Runtime.CompilerServices.Unsafe, whatever version is
        /// asked for, with the assembly this code was built against; other names fall through to
        /// normal resolution.
        /// </summary>
        private static void AssemblyResolve()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                var name = new AssemblyName(args.Name);
                if (name.Name == "System.Runtime.CompilerServices.Unsafe")
                {
                    return typeof(Unsafe).Assembly;
                }
                return null;
            };
        }
    }
}
