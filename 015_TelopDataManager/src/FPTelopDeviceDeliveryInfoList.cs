namespace TelopDataManager
{
    using System.Collections.Generic;

    /// <summary>
    /// FPTelopDeviceDeliveryInfoクラス
    /// </summary>   
    public class FPTelopDeviceDeliveryInfoList : List<FPTelopDeviceDeliveryInfo>
    {

    }
}
