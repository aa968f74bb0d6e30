using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Privatra.Drawing;

namespace Privatra.Windows.Forms
{
	/// <summary>
	/// One image file of a ThumbnailView: shows a blank tile until LoadImage has scaled the file
	/// to the thumbnail size (or put the error image in its place).
	/// </summary>
	public class ThumbnailViewItem : ListViewItem, IDisposable
	{
		readonly string _filePath;
		readonly Size _imageSize;
		readonly Image _errorImage;
		Image _dispImage;
		bool _isLoaded;
		string _sizeCaption = string.Empty;

		public ThumbnailViewItem(string filePath, Size imageSize, Image errorImage) : base(Path.GetFileName(filePath))
		{
			_filePath = filePath;
			_imageSize = imageSize;
			_errorImage = errorImage;
			_dispImage = new Bitmap(imageSize.Width, imageSize.Height);
		}

		public string FilePath { get { return _filePath; } }

		public bool IsLoaded { get { return _isLoaded; } }

		public Image DispImage { get { return _dispImage; } }

		public string FilenameCaption { get { return Path.GetFileName(_filePath); } }

		/// <summary>Pixel size of the original image, known once it is loaded.</summary>
		public string SizeCaption { get { return _sizeCaption; } }

		public void LoadImage()
		{
			Image old = _dispImage;
			try
			{
				using (Image original = Image.FromFile(_filePath))
				{
					_sizeCaption = string.Format("{0} x {1}", original.Width, original.Height);
					_dispImage = Resizer.ScalingFixedAspect(original, _imageSize);
				}
			}
			catch (Exception)
			{
				_dispImage = _errorImage != null ? (Image)_errorImage.Clone() : new Bitmap(_imageSize.Width, _imageSize.Height);
			}
			if (old != null && old != _dispImage) old.Dispose();
			_isLoaded = true;
		}

		public void Dispose()
		{
			if (_dispImage != null)
			{
				_dispImage.Dispose();
				_dispImage = null;
			}
		}
	}
}
