namespace Privatra.Windows.Forms
{
	/// <summary>
	/// BradeFen.TreeNodeEx with the third image that Privatra.Windows.Forms.TreeViewEx draws
	/// after the second one, only while ThreeImageEnabled is set.
	/// </summary>
	public class TreeNodeEx : BradeFen.TreeNodeEx
	{
		public TreeNodeEx()
		{
		}

		public TreeNodeEx(string text) : base(text)
		{
		}

		public int ImageIndex3 { get; set; }

		public bool ThreeImageEnabled { get; set; }
	}
}
