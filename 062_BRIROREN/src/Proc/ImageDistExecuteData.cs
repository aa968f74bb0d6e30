/*
 * Holds the normal and wide images to send, the target projectors, a power-on flag and the paths
 * of the converted files. Instances come only from Create, which has the setting derive both
 * images. Dispose releases the two derived images.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using BRIROREN.Data;
using BRIROREN.Proc.ImageDist;


namespace BRIROREN.Proc
{
	public class ImageDistExecuteData : IDisposable
	{
		private Image	_normalImage;

		private Image	_wideImage;

		private bool	_isPowerOnOperation;

		private ClsProjectorInfo[] _projInfos;

		/// <summary>
		/// These public fields are filled by ImageDistExecuteProcess after conversion, each with
		/// the path of a JPG or RLV file.
		/// </summary>
		public string SndImgNormalFilePath;
		public string SndImgWideFilePath;

		private ImageDistExecuteData()
		{
		}

		/// <summary>
		/// The setting produces each send image from its base image; the base images themselves are
		/// neither stored nor disposed here.
		/// </summary>
		public static ImageDistExecuteData Create( ImageDistSetting setting, Image normBaseImage, Image wideBaseImage)
		{
			ImageDistExecuteData retData = new ImageDistExecuteData();

			retData._normalImage = setting.GetNormalSendImage( normBaseImage );
			retData._wideImage   = setting.GetWideSendImage( wideBaseImage );

			return retData;
		}

		public Image NormalImage
		{
			get { return this._normalImage; }
		}
		public Image WideImage
		{
			get { return this._wideImage; }
		}
		public bool IsPowerOnOperation
		{
			get { return this._isPowerOnOperation; }
			set { this._isPowerOnOperation = value; }
		}
		public ClsProjectorInfo[] ProjInfos
		{
			get { return this._projInfos; }
			set { this._projInfos = value; }
		}
		/// <summary>
		/// Disposes whichever of the two derived images is non-null.
		/// </summary>
		public void Dispose()
		{
			if ( _normalImage != null )
			{
				this._normalImage.Dispose();
			}
			if ( _wideImage != null )
			{
				this._wideImage.Dispose();
			}
		}
	}
}
