using System;

namespace TALTEREL.ModelInformation
{
    /// <summary>
    /// The model that stands for any PJLink device whose model has no definition of its own.
    /// </summary>
    public static class PjLinkModel
    {
        /// <summary>Model name of the PJLink model in the definition files.</summary>
        public const string ModelName = "PJLink";

        /// <summary>
        /// Name shown for a PJLink device: the name the device reports, else its model name and
        /// address.
        /// </summary>
        public static string GetDeviceName(string modelName, string name, IPAddressEx address)
        {
            if (!string.IsNullOrEmpty(name))
            {
                return name;
            }
            string model = string.IsNullOrEmpty(modelName) ? ModelName : modelName;
            return (address == null) ? model : string.Format("{0} ({1})", model, address);
        }
    }
}
