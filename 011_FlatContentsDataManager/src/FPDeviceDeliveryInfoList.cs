using System.Collections.Generic;

namespace FlatContentsDataManager
{
    /// <summary>
    /// デバイスリスト
    /// </summary>
    public class FPDeviceDeliveryInfoList : List<FPDeviceDeliveryInfo>
    {
    }
}
