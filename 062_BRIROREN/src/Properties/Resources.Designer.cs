#pragma warning disable 1591

namespace BRIROREN.Properties {
    /// <summary>
    ///   異なる文字列をローカライズするなどのために使用する、型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用しているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BRIROREN.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての resource lookup 操作の現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Active {
            get {
                object obj = ResourceManager.GetObject("Active", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Base_small {
            get {
                object obj = ResourceManager.GetObject("Base_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_disable {
            get {
                object obj = ResourceManager.GetObject("btn_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_down_d {
            get {
                object obj = ResourceManager.GetObject("btn_down_d", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_down_n {
            get {
                object obj = ResourceManager.GetObject("btn_down_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_down_p {
            get {
                object obj = ResourceManager.GetObject("btn_down_p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_left_n {
            get {
                object obj = ResourceManager.GetObject("btn_left_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_minus_d {
            get {
                object obj = ResourceManager.GetObject("btn_minus_d", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_minus_n {
            get {
                object obj = ResourceManager.GetObject("btn_minus_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_plus_d {
            get {
                object obj = ResourceManager.GetObject("btn_plus_d", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_plus_n {
            get {
                object obj = ResourceManager.GetObject("btn_plus_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_right_n {
            get {
                object obj = ResourceManager.GetObject("btn_right_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_up_d {
            get {
                object obj = ResourceManager.GetObject("btn_up_d", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_up_n {
            get {
                object obj = ResourceManager.GetObject("btn_up_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn_up_p {
            get {
                object obj = ResourceManager.GetObject("btn_up_p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn120_28_b_d {
            get {
                object obj = ResourceManager.GetObject("btn120_28_b_d", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn120_28_b_n {
            get {
                object obj = ResourceManager.GetObject("btn120_28_b_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn120_28_b_s {
            get {
                object obj = ResourceManager.GetObject("btn120_28_b_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn178_28_c_d {
            get {
                object obj = ResourceManager.GetObject("btn178_28_c_d", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn178_28_c_n {
            get {
                object obj = ResourceManager.GetObject("btn178_28_c_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn178_28_c_s {
            get {
                object obj = ResourceManager.GetObject("btn178_28_c_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn2_178_28_c_d {
            get {
                object obj = ResourceManager.GetObject("btn2_178_28_c_d", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn2_178_28_c_n {
            get {
                object obj = ResourceManager.GetObject("btn2_178_28_c_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn2_178_28_c_s {
            get {
                object obj = ResourceManager.GetObject("btn2_178_28_c_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn290_28_d_n {
            get {
                object obj = ResourceManager.GetObject("btn290_28_d_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn56_28_f_n {
            get {
                object obj = ResourceManager.GetObject("btn56_28_f_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn56_28_f_s {
            get {
                object obj = ResourceManager.GetObject("btn56_28_f_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn84_28_a_d {
            get {
                object obj = ResourceManager.GetObject("btn84_28_a_d", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn84_28_a_left_n {
            get {
                object obj = ResourceManager.GetObject("btn84_28_a_left_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn84_28_a_left_s {
            get {
                object obj = ResourceManager.GetObject("btn84_28_a_left_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn84_28_a_n {
            get {
                object obj = ResourceManager.GetObject("btn84_28_a_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn84_28_a_right_n {
            get {
                object obj = ResourceManager.GetObject("btn84_28_a_right_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn84_28_a_right_s {
            get {
                object obj = ResourceManager.GetObject("btn84_28_a_right_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap btn84_28_a_s {
            get {
                object obj = ResourceManager.GetObject("btn84_28_a_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_blue_164_disable {
            get {
                object obj = ResourceManager.GetObject("button_blue_164_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_blue_164_hover {
            get {
                object obj = ResourceManager.GetObject("button_blue_164_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_blue_164_normal {
            get {
                object obj = ResourceManager.GetObject("button_blue_164_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_blue_164_push {
            get {
                object obj = ResourceManager.GetObject("button_blue_164_push", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_blue_367_disable {
            get {
                object obj = ResourceManager.GetObject("button_blue_367_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_blue_367_hover {
            get {
                object obj = ResourceManager.GetObject("button_blue_367_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_blue_367_normal {
            get {
                object obj = ResourceManager.GetObject("button_blue_367_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_blue_367_push {
            get {
                object obj = ResourceManager.GetObject("button_blue_367_push", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_164_disable {
            get {
                object obj = ResourceManager.GetObject("button_gray_164_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_164_hover {
            get {
                object obj = ResourceManager.GetObject("button_gray_164_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_164_normal {
            get {
                object obj = ResourceManager.GetObject("button_gray_164_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_164_push {
            get {
                object obj = ResourceManager.GetObject("button_gray_164_push", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_335_disable {
            get {
                object obj = ResourceManager.GetObject("button_gray_335_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_335_hover {
            get {
                object obj = ResourceManager.GetObject("button_gray_335_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_335_normal {
            get {
                object obj = ResourceManager.GetObject("button_gray_335_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_335_push {
            get {
                object obj = ResourceManager.GetObject("button_gray_335_push", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_367_disable {
            get {
                object obj = ResourceManager.GetObject("button_gray_367_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_367_hover {
            get {
                object obj = ResourceManager.GetObject("button_gray_367_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_367_normal {
            get {
                object obj = ResourceManager.GetObject("button_gray_367_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_367_push {
            get {
                object obj = ResourceManager.GetObject("button_gray_367_push", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_96_disable {
            get {
                object obj = ResourceManager.GetObject("button_gray_96_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_96_hover {
            get {
                object obj = ResourceManager.GetObject("button_gray_96_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_96_normal {
            get {
                object obj = ResourceManager.GetObject("button_gray_96_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_gray_96_push {
            get {
                object obj = ResourceManager.GetObject("button_gray_96_push", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_refresh_disable {
            get {
                object obj = ResourceManager.GetObject("button_refresh_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_refresh_hover {
            get {
                object obj = ResourceManager.GetObject("button_refresh_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_refresh_normal {
            get {
                object obj = ResourceManager.GetObject("button_refresh_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap button_refresh_push {
            get {
                object obj = ResourceManager.GetObject("button_refresh_push", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap calm {
            get {
                object obj = ResourceManager.GetObject("calm", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Camera_NoImage {
            get {
                object obj = ResourceManager.GetObject("Camera_NoImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Check_Invalid {
            get {
                object obj = ResourceManager.GetObject("Check_Invalid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Downside {
            get {
                object obj = ResourceManager.GetObject("Downside", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Downside_s {
            get {
                object obj = ResourceManager.GetObject("Downside_s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Downside1 {
            get {
                object obj = ResourceManager.GetObject("Downside1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Downside2 {
            get {
                object obj = ResourceManager.GetObject("Downside2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Error {
            get {
                object obj = ResourceManager.GetObject("Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap error1 {
            get {
                object obj = ResourceManager.GetObject("error1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EWS {
            get {
                object obj = ResourceManager.GetObject("EWS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似しているローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon EWS_publish {
            get {
                object obj = ResourceManager.GetObject("EWS_publish", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EWS_RM {
            get {
                object obj = ResourceManager.GetObject("EWS-RM", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EWS_RM_Normal {
            get {
                object obj = ResourceManager.GetObject("EWS_RM_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似しているローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon EWS1 {
            get {
                object obj = ResourceManager.GetObject("EWS1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Expired {
            get {
                object obj = ResourceManager.GetObject("Expired", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FlatPanel {
            get {
                object obj = ResourceManager.GetObject("FlatPanel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FlatPanel_Error {
            get {
                object obj = ResourceManager.GetObject("FlatPanel_Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FlatPanel_Information {
            get {
                object obj = ResourceManager.GetObject("FlatPanel_Information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FlatPanel_map {
            get {
                object obj = ResourceManager.GetObject("FlatPanel_map", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FlatPanel_maphalf {
            get {
                object obj = ResourceManager.GetObject("FlatPanel_maphalf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FlatPanel_Projector {
            get {
                object obj = ResourceManager.GetObject("FlatPanel_Projector", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FlatPanel_Projector_Error {
            get {
                object obj = ResourceManager.GetObject("FlatPanel_Projector_Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FlatPanel_Projector_Information {
            get {
                object obj = ResourceManager.GetObject("FlatPanel_Projector_Information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FlatPanel_Projector_map {
            get {
                object obj = ResourceManager.GetObject("FlatPanel_Projector_map", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FlatPanel_Projector_maphalf {
            get {
                object obj = ResourceManager.GetObject("FlatPanel_Projector_maphalf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FlatPanel_Projector_TreeIcon {
            get {
                object obj = ResourceManager.GetObject("FlatPanel_Projector_TreeIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FlatPanel_Projector_Warning {
            get {
                object obj = ResourceManager.GetObject("FlatPanel_Projector_Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FlatPanel_TreeIcon {
            get {
                object obj = ResourceManager.GetObject("FlatPanel_TreeIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap FlatPanel_Warning {
            get {
                object obj = ResourceManager.GetObject("FlatPanel_Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap garbage {
            get {
                object obj = ResourceManager.GetObject("garbage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Geo {
            get {
                object obj = ResourceManager.GetObject("Geo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Geo_public {
            get {
                object obj = ResourceManager.GetObject("Geo-public", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Group {
            get {
                object obj = ResourceManager.GetObject("Group", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Group_Error {
            get {
                object obj = ResourceManager.GetObject("Group_Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Group_Information {
            get {
                object obj = ResourceManager.GetObject("Group_Information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Group_map {
            get {
                object obj = ResourceManager.GetObject("Group_map", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Group_maphalf {
            get {
                object obj = ResourceManager.GetObject("Group_maphalf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Group_TreeIcon {
            get {
                object obj = ResourceManager.GetObject("Group_TreeIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Group_Warning {
            get {
                object obj = ResourceManager.GetObject("Group_Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_apply_bk_disable {
            get {
                object obj = ResourceManager.GetObject("gw_apply_bk_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_apply_bk_hover {
            get {
                object obj = ResourceManager.GetObject("gw_apply_bk_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_apply_bk_normal {
            get {
                object obj = ResourceManager.GetObject("gw_apply_bk_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_apply_bk_push {
            get {
                object obj = ResourceManager.GetObject("gw_apply_bk_push", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_cancel_bk_disable {
            get {
                object obj = ResourceManager.GetObject("gw_cancel_bk_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_cancel_bk_hover {
            get {
                object obj = ResourceManager.GetObject("gw_cancel_bk_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_cancel_bk_push {
            get {
                object obj = ResourceManager.GetObject("gw_cancel_bk_push", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_cancel_normal {
            get {
                object obj = ResourceManager.GetObject("gw_cancel_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_change_unlock_password_bk_hover {
            get {
                object obj = ResourceManager.GetObject("gw_change_unlock_password_bk_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_change_unlock_password_bk_normal {
            get {
                object obj = ResourceManager.GetObject("gw_change_unlock_password_bk_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_change_unlock_password_bk_push {
            get {
                object obj = ResourceManager.GetObject("gw_change_unlock_password_bk_push", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_change_unlock_pasword_bk_disable {
            get {
                object obj = ResourceManager.GetObject("gw_change_unlock_pasword_bk_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_connection_state_abnormal {
            get {
                object obj = ResourceManager.GetObject("gw_connection_state_abnormal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_connection_state_normal {
            get {
                object obj = ResourceManager.GetObject("gw_connection_state_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_info_disable {
            get {
                object obj = ResourceManager.GetObject("gw_info_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_info_hover {
            get {
                object obj = ResourceManager.GetObject("gw_info_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_info_normal {
            get {
                object obj = ResourceManager.GetObject("gw_info_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_info_push {
            get {
                object obj = ResourceManager.GetObject("gw_info_push", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_Infomation {
            get {
                object obj = ResourceManager.GetObject("gw_Infomation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_InfomationIcon {
            get {
                object obj = ResourceManager.GetObject("gw_InfomationIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_ok_bk_disable {
            get {
                object obj = ResourceManager.GetObject("gw_ok_bk_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_ok_bk_hover {
            get {
                object obj = ResourceManager.GetObject("gw_ok_bk_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_ok_bk_normal {
            get {
                object obj = ResourceManager.GetObject("gw_ok_bk_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_ok_bk_push {
            get {
                object obj = ResourceManager.GetObject("gw_ok_bk_push", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_radiobutton_selected {
            get {
                object obj = ResourceManager.GetObject("gw_radiobutton_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_radiobutton_unselected {
            get {
                object obj = ResourceManager.GetObject("gw_radiobutton_unselected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_rmpf_cloud_server_database {
            get {
                object obj = ResourceManager.GetObject("gw_rmpf_cloud_server_database", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap gw_rmpf_local_storage {
            get {
                object obj = ResourceManager.GetObject("gw_rmpf_local_storage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Hub {
            get {
                object obj = ResourceManager.GetObject("Hub", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap info_normal {
            get {
                object obj = ResourceManager.GetObject("info_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap InfoLite {
            get {
                object obj = ResourceManager.GetObject("InfoLite", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap InfoLite_Error {
            get {
                object obj = ResourceManager.GetObject("InfoLite_Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap InfoLite_Information {
            get {
                object obj = ResourceManager.GetObject("InfoLite_Information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap InfoLite_map {
            get {
                object obj = ResourceManager.GetObject("InfoLite_map", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap InfoLite_maphalf {
            get {
                object obj = ResourceManager.GetObject("InfoLite_maphalf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap InfoLite_TreeIcon {
            get {
                object obj = ResourceManager.GetObject("InfoLite_TreeIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap InfoLite_Warning {
            get {
                object obj = ResourceManager.GetObject("InfoLite_Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Information {
            get {
                object obj = ResourceManager.GetObject("Information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap information1 {
            get {
                object obj = ResourceManager.GetObject("information1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap intense {
            get {
                object obj = ResourceManager.GetObject("intense", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Loading {
            get {
                object obj = ResourceManager.GetObject("Loading", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MapDeviceBase {
            get {
                object obj = ResourceManager.GetObject("MapDeviceBase", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap MapStatusBase {
            get {
                object obj = ResourceManager.GetObject("MapStatusBase", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap IXRITEC_16 {
            get {
                object obj = ResourceManager.GetObject("IXRITEC_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似しているローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon IXRITEC_public_RM {
            get {
                object obj = ResourceManager.GetObject("IXRITEC_public_RM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似しているローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon MultiControl {
            get {
                object obj = ResourceManager.GetObject("MultiControl", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Mute_Audio {
            get {
                object obj = ResourceManager.GetObject("Mute_Audio", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Mute_AVBoth {
            get {
                object obj = ResourceManager.GetObject("Mute_AVBoth", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Mute_Video {
            get {
                object obj = ResourceManager.GetObject("Mute_Video", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Network_Error {
            get {
                object obj = ResourceManager.GetObject("Network_Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Password_off {
            get {
                object obj = ResourceManager.GetObject("Password_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Password_on {
            get {
                object obj = ResourceManager.GetObject("Password_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap pc_eye {
            get {
                object obj = ResourceManager.GetObject("pc-eye", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap pc_eye_disable {
            get {
                object obj = ResourceManager.GetObject("pc-eye_disable", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap pc_eye2 {
            get {
                object obj = ResourceManager.GetObject("pc-eye2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Pc_Router {
            get {
                object obj = ResourceManager.GetObject("Pc_Router", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap point {
            get {
                object obj = ResourceManager.GetObject("point", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap pointPlus {
            get {
                object obj = ResourceManager.GetObject("pointPlus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Power_Cooling {
            get {
                object obj = ResourceManager.GetObject("Power_Cooling", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Power_Off {
            get {
                object obj = ResourceManager.GetObject("Power_Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Power_Warmup {
            get {
                object obj = ResourceManager.GetObject("Power_Warmup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap PreUse {
            get {
                object obj = ResourceManager.GetObject("PreUse", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap preview_side_base {
            get {
                object obj = ResourceManager.GetObject("preview_side_base", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap preview_vertical_base {
            get {
                object obj = ResourceManager.GetObject("preview_vertical_base", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Projector {
            get {
                object obj = ResourceManager.GetObject("Projector", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Projector_Error {
            get {
                object obj = ResourceManager.GetObject("Projector_Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Projector_Information {
            get {
                object obj = ResourceManager.GetObject("Projector_Information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Projector_map {
            get {
                object obj = ResourceManager.GetObject("Projector_map", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Projector_maphalf {
            get {
                object obj = ResourceManager.GetObject("Projector_maphalf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Projector_TreeIcon {
            get {
                object obj = ResourceManager.GetObject("Projector_TreeIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Projector_Warning {
            get {
                object obj = ResourceManager.GetObject("Projector_Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap push_chkbox {
            get {
                object obj = ResourceManager.GetObject("push_chkbox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap RMLM_32 {
            get {
                object obj = ResourceManager.GetObject("RMLM_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap RMPF_GW {
            get {
                object obj = ResourceManager.GetObject("RMPF_GW", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Schedule {
            get {
                object obj = ResourceManager.GetObject("Schedule", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap standard {
            get {
                object obj = ResourceManager.GetObject("standard", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap success {
            get {
                object obj = ResourceManager.GetObject("success", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap thumbnail_error {
            get {
                object obj = ResourceManager.GetObject("thumbnail_error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap thumbnail_warning {
            get {
                object obj = ResourceManager.GetObject("thumbnail_warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap update_button {
            get {
                object obj = ResourceManager.GetObject("update_button", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Upside {
            get {
                object obj = ResourceManager.GetObject("Upside", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Upside1 {
            get {
                object obj = ResourceManager.GetObject("Upside1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Upside2 {
            get {
                object obj = ResourceManager.GetObject("Upside2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Warning {
            get {
                object obj = ResourceManager.GetObject("Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap warning1 {
            get {
                object obj = ResourceManager.GetObject("warning1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に等しいローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap web_small_n {
            get {
                object obj = ResourceManager.GetObject("web_small_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

#pragma warning restore 1591
