namespace TALTEREL.Gui
{
    /// <summary>
    /// 公開リソース (他のアセンブリからも使う画像)
    /// </summary>
    public class PublicAwsResource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>リソースマネージャ</summary>
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("TALTEREL.Gui.PublicAwsResource", typeof(PublicAwsResource).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>タブアイコン (通常)</summary>
        public static System.Drawing.Bitmap EWS_Normal
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("EWS_Normal"); }
        }
    }
}
