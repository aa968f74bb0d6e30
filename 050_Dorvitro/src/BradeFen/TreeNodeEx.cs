/*
 * Defines a tree node that carries a second image index, a second selected-image index and a flag
 * enabling the second image, on top of the usual tree node data. Each constructor only forwards to
 * the matching base constructor. When the flag is on, TreeViewEx reads ImageIndex2 while
 * owner-drawing the node and draws that image in front of the label.
 */
namespace BradeFen
{
    public class TreeNodeEx : System.Windows.Forms.TreeNode
    {
        /// <summary>
        /// Defaults to false, so a node shows only its text until this is switched on.
        /// </summary>
        private bool _twoImageEnabled = false;
        /// <summary>
        /// Used only when it lies in 0 to ImageList count minus one. An unset value is 0, the first
        /// image.
        /// </summary>
        private int _imageIndex2;
        private int _selectedImageIndex2;

        public TreeNodeEx()
        {
        }

        public TreeNodeEx(string text) : base(text)
        {
        }

        public TreeNodeEx(string text, System.Windows.Forms.TreeNode[] children) : base(text, children)
        {
        }

        public TreeNodeEx(string text, int imageIndex, int selectedImageIndex) : base(text, imageIndex, selectedImageIndex)
        {
        }

        public TreeNodeEx(string text, int imageIndex, int selectedImageIndex, System.Windows.Forms.TreeNode[] children) : base(text, imageIndex, selectedImageIndex, children)
        {
        }

        public int ImageIndex2
        {
            get
            {
                return _imageIndex2;
            }
            set
            {
                _imageIndex2 = value;
            }
        }

        public int SelectedImageIndex2
        {
            get
            {
                return _selectedImageIndex2;
            }
            set
            {
                _selectedImageIndex2 = value;
            }
        }

        public bool TwoImageEnabled
        {
            get
            {
                return _twoImageEnabled;
            }
            set
            {
                _twoImageEnabled = value;
            }
        }
    }
}
