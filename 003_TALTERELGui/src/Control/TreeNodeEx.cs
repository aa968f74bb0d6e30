namespace TALTEREL.Gui.Control
{
    /// <summary>
    /// BradeFen.TreeNodeEx with the information icons that TreeViewEx draws after the label,
    /// only while InfoIconEnabled is set.
    /// </summary>
    public class TreeNodeEx : BradeFen.TreeNodeEx
    {
        public TreeNodeEx()
        {
        }

        public TreeNodeEx(string text) : base(text)
        {
        }

        /// <summary>インフォメーションアイコン表示可否</summary>
        public bool InfoIconEnabled { get; set; }

        /// <summary>インフォメーションアイコンのインデックス(ツリーのImageList内)</summary>
        public int[] InfoIconIndexes { get; set; }
    }
}
