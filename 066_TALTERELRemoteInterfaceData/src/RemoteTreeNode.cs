/*
 * Builds a flat, serializable copy of one tree node, either a group or a device. Device nodes also
 * carry the model name, the error, warning and information flags, and whether a network camera and
 * its DIO setting are present. Any other node gets an empty model name and false for every device
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// Flat copy of one tree node for the service; Sub_node starts empty (both constructors) and is filled elsewhere.
    /// </summary>
    [DataContract]
    public class RemoteTreeNode
    {
        public RemoteTreeNode() { this.Sub_node = new List<RemoteTreeNode>(); }
        public RemoteTreeNode(TreeNodeBase node)
        {
            this.Id = node.Id;
            this.ParentId = node.ParentId;
            this.Name = node.Name;
            this.ParentName = node.ParentName;
            this.IsGroup = node.IsGroup;
            this.Sub_node = new List<RemoteTreeNode>();

            // Any node that is a DeviceInfoBase, including a subclass, takes this branch.
            if (node is DeviceInfoBase)
            {
                DeviceInfoBase deviceNode = (DeviceInfoBase)node;
                // A null or empty model name is sent as three dashes instead.
                this.ModelName = !string.IsNullOrEmpty(deviceNode.ModelName) ? deviceNode.ModelName : "---";
                this.IsExistError = deviceNode.IsExistError;
                this.IsExistWarning = deviceNode.IsExistWarning;
                this.IsExistInformation = deviceNode.IsExistInformation;

                // Entries that are not NetworkCameraInfo are skipped. The first camera found sets
                // UseNetworkCamera, and the first camera with a DioSetting also sets DioEnabled
                // and stops the loop. So DioEnabled is never true without UseNetworkCamera. With
                // no camera, both flags stay false. For example, the list [camera without DIO,
                // camera with DIO] ends with both flags true after the second entry.
                foreach (var around in deviceNode.AroundDeviceInfos.GetDeviceList(AroundDeviceType.NetworkCamera))
                {
                    NetworkCameraInfo camera = around as NetworkCameraInfo;
                    if (camera == null) continue;
                    this.UseNetworkCamera = true;
                    if (camera.DioSetting == null) continue;
                    this.DioEnabled = true;
                    // Returning here only ends the loop early, because no statement follows it in
                    // the constructor.
                    return;
                }
            }
            else
            {
                // ModelName is empty here, not the three dashes used for devices.
                this.ModelName = string.Empty;
                this.IsExistError = false;
                this.IsExistWarning = false;
                this.IsExistInformation = false;
                this.UseNetworkCamera = false;
                this.DioEnabled = false;
            }
        }


        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public Guid ParentId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string ParentName { get; set; }
        [DataMember]
        public bool IsGroup { get; set; }
        [DataMember]
        public string ModelName { get; set; }
        [DataMember]
        public bool IsExistError { get; set; }
        [DataMember]
        public bool IsExistWarning { get; set; }
        [DataMember]
        public bool IsExistInformation { get; set; }
        [DataMember]
        public bool UseNetworkCamera { get; set; }
        [DataMember]
        public bool DioEnabled { get; set; }
        [DataMember]
        public string IconId { get; set; }
        [DataMember]
        public List<RemoteTreeNode> Sub_node { get; set; }
    }
}
