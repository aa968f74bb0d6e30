/*
 * Holds the text, font, colors, alignment and margin for a picture with overlaid text, and raises
 * PropertyChanged whenever a setter actually changes a value. The colors and text carry XmlIgnore
 * and are saved through string twins (BackColorForXml, ForeColorForXml, TextForXml) that pass
 * through the main setters, so loading also raises change events. Rendering runs in two steps:
 * GetBaseImageFromOriginalImage reads a file once and scales it for both the normal and wide
 * resolutions. GetNormalSendImage or GetWideSendImage then fills a background with
 * GetBackgoundImage and draws the text on it with ComposeText.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Privatra.Drawing;

namespace BRIROREN.Data
{
	/// <summary>
	/// PCTダウンロードパレットに表示する内容を定義します。
	/// </summary>
	public class ImageDistSetting : IDisposable
	{
		/// <summary>
		/// 表示する文字数の制限値です。
		/// </summary>
		public const int MAX_TEXT_LENGTH = 128;

		/// <summary>
		/// 通常サイズ用の解像度です。
		/// </summary>
		public static Size NORMAL_SIZE = new Size(1024, 768);

		/// <summary>
		/// ワイドサイズ用の解像度です。
		/// </summary>
		public static Size WIDE_SIZE = new Size(1280, 800);

		private Color _backColor;

		private string _fontFamilyName;

		private float _fontSize;

		private Color _foreColor;

		private string _text;

		private ContentAlignment _textAlign;

		private Size _textMarginSize;

		/// <summary>
		/// 変更通知を定義します。
		/// </summary>
		public event EventHandler PropertyChanged = delegate { };

		/// <summary>
		/// コンストラクターです。
		/// </summary>
		public ImageDistSetting()
		{
			// Defaults are written to the fields directly, so constructing an instance raises no
			// PropertyChanged; the text field stays null until set.
			this._backColor = Color.Black;
			this._foreColor = Color.White;
			this._textAlign = ContentAlignment.MiddleCenter;
			this._textMarginSize = new Size(16, 16);
			this._fontFamilyName = Control.DefaultFont.FontFamily.Name;
			this._fontSize = 72;
		}

		/// <summary>
		/// 背景色を取得/設定します。
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public Color BackColor
		{
			get { return this._backColor; }
			set
			{
				// Color equality compares name state as well as ARGB, so switching from a named
				// color to the same ARGB value still counts as a change and raises the event.
				if (!object.Equals(this._backColor, value))
				{
					this._backColor = value;
					this.PropertyChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// XML保存用の背景色を取得/設定します。
		/// </summary>
		public string BackColorForXml
		{
			// ColorTranslator.ToHtml gives known colors as names and others as a #RRGGBB string;
			// alpha is not kept.
			get { return ColorTranslator.ToHtml(this.BackColor); }
			set
			{
				try
				{
					// Goes through BackColor so the change event fires; if FromHtml throws on a
					// malformed string, the exception is swallowed and the previous color stays.
					this.BackColor = ColorTranslator.FromHtml(value);
				}
				catch (System.Exception)
				{
					// 異常な色指定はスルー
				}
			}
		}

		/// <summary>
		/// フォント ファミリー名を取得/設定します。
		/// </summary>
		public string FontFamilyName
		{
			get { return this._fontFamilyName; }
			set
			{
				// Ordinal comparison, so null and an empty name count as different values.
				if (!string.Equals(this._fontFamilyName, value))
				{
					this._fontFamilyName = value;
					this.PropertyChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// フォントの大きさを取得/設定します。
		/// </summary>
		public float FontSize
		{
			get { return this._fontSize; }
			set
			{
				if (this._fontSize != value)
				{
					this._fontSize = value;
					this.PropertyChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// 前景色を取得/設定します。
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public Color ForeColor
		{
			get { return this._foreColor; }
			set
			{
				if (!object.Equals(this._foreColor, value))
				{
					this._foreColor = value;
					this.PropertyChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// XML保存用の前景色を取得/設定します。
		/// </summary>
		public string ForeColorForXml
		{
			get { return ColorTranslator.ToHtml(this.ForeColor); }
			set
			{
				try
				{
					this.ForeColor = ColorTranslator.FromHtml(value);
				}
				catch (System.Exception)
				{
					// 異常な色指定はスルー
				}
			}
		}
		
		/// <summary>
		/// 文章を取得/設定します。
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string Text
		{
			get { return this._text; }
			set
			{
				// Null and empty are distinct here, so the first assignment of an empty string
				// from TextForXml still raises the event.
				if (!string.Equals(this._text, value))
				{
					this._text = value;
					this.PropertyChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// XML保存用の文章を取得/設定します。
		/// </summary>
		public string TextForXml
		{
			get
			{
				return this.Text;
			}
			set
			{
				// Null or empty XML text is stored as an empty string, never null.
				if (string.IsNullOrEmpty(value))
				{
					Text = string.Empty;
					return;
				}

				// 改行コードをCR+LFに統一
				string text = value.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\r\n");
				
				// 最大文字数に丸める
				if (MAX_TEXT_LENGTH < text.Length)
				{
					// The limit is counted after normalization, so each line break uses two of the
					// 128 characters; a 130-character result keeps its first 128.
					Text = text.Substring(0, MAX_TEXT_LENGTH);
				}
				else
				{
					Text = text;
				}
			}
		}

		/// <summary>
		/// 描画基準位置を取得/設定します。
		/// </summary>
		public ContentAlignment TextAlign
		{
			get { return this._textAlign; }
			set
			{
				if (this._textAlign != value)
				{
					this._textAlign = value;
					this.PropertyChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// 描画位置のマージンを取得/設定します。
		/// </summary>
		public Size TextMarginSize
		{
			get { return this._textMarginSize; }
			set
			{
				if (!object.Equals(this._textMarginSize, value))
				{
					this._textMarginSize = value;
					this.PropertyChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// クローンを作成します。
		/// </summary>
		/// <returns>クローンです。</returns>
		public ImageDistSetting Clone()
		{
			// The object initializer sets private fields, bypassing the setters, so no events fire
			// and the clone starts with no subscribers of its own.
			return new ImageDistSetting()
			{
				_backColor = this._backColor,
				_fontFamilyName = this._fontFamilyName,
				_fontSize = this._fontSize,
				_foreColor = this._foreColor,
				_text = this._text,
				_textAlign = this._textAlign,
				_textMarginSize = this._textMarginSize,
			};
		}

		#region 基本

		/// <summary>
		/// フォントを作成して返します。
		/// </summary>
		/// <returns>フォントです。</returns>
		public Font GetFont()
		{
			Font font = null;
			try
			{
				// If the Font constructor throws, the default control font family is tried with
				// the same size; that fallback can throw as well, for example for a size of zero
				// or less.
				font = new Font(this._fontFamilyName, this._fontSize);
			}
			catch
			{
				font = new Font(Control.DefaultFont.FontFamily.Name, this._fontSize);
			}
			return font;
		}

		/// <summary>
		/// 通常サイズの画像を作って返します。
		/// </summary>
		/// <param name="normBaseImage">通常サイズの画像の元画像です。</param>
		/// <returns>通常サイズの画像です。</returns>
		public Image GetNormalSendImage(Image normBaseImage)
		{
			// The returned image is newly created on each call and belongs to the caller.
			Image backgroundImage = GetBackgoundImage(NORMAL_SIZE, normBaseImage, this._backColor);
			ComposeText(backgroundImage, this._text, this.GetFont(), new SolidBrush(this._foreColor), this._textAlign, this._textMarginSize);
			return backgroundImage;
		}

		/// <summary>
		/// ワイドサイズの画像を作って返します。
		/// </summary>
		/// <param name="wideBaseImage">ワイドサイズの画像の元画像です。</param>
		/// <returns>ワイドサイズの画像です。</returns>
		public Image GetWideSendImage(Image wideBaseImage)
		{
			Image backgroundImage = GetBackgoundImage(WIDE_SIZE, wideBaseImage, this._backColor);
			ComposeText(backgroundImage, this._text, this.GetFont(), new SolidBrush(this._foreColor), this._textAlign, this._textMarginSize);
			return backgroundImage;
		}
		
		#region スタティック

		/// <summary>
		/// 背景と画像が含まれた画像を作って返します。
		/// </summary>
		/// <param name="size">背景のサイズです。</param>
		/// <param name="baseImage">重ねる画像です。</param>
		/// <param name="backColor">背景色です。</param>
		/// <returns>画像です。</returns>
		public static Image GetBackgoundImage(Size size, Image baseImage, Color backColor)
		{
			// A 24-bit format has no alpha, so transparent parts of the base image show the
			// background color.
			Image backgroundImage = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(backgroundImage))
			{
				g.Clear(backColor);
				if (baseImage != null)
				{
					// Centers the base image. Example: an 800×600 image on 1024×768 is drawn at
					// (112, 84); a larger image gets negative offsets and is cropped evenly on
					// both sides.
					g.DrawImage(baseImage, new Point((backgroundImage.Width - baseImage.Width) / 2, (backgroundImage.Height - baseImage.Height) / 2));
				}
				g.Dispose();
			}
			return backgroundImage;
		}

		/// <summary>
		/// 指定した画像に文字を描画します。
		/// </summary>
		/// <param name="backgraundImage">背景です。</param>
		/// <param name="text">描画する文字列です。</param>
		/// <param name="font">描画する文字のフォントです。</param>
		/// <param name="textBrush">描画する文字の塗り方です。</param>
		/// <param name="align">描画する文字の相対位置です。</param>
		/// <param name="margin">描画する文字相対位置からの距離です。</param>
		public static void ComposeText(Image backgraundImage, string text, Font font, Brush textBrush, ContentAlignment align, Size margin)
		{
			using (Graphics g = Graphics.FromImage(backgraundImage))
			{
				// The measured height is used only for vertical placement; horizontal placement is
				// left to the StringFormat alignment around the anchor X.
				SizeF textSize = g.MeasureString(text, font);
				Point textPoint;
				textPoint = default(Point);

				StringFormat strf = new StringFormat();
				// Left alignment anchors the text's left edge at the margin, center anchors its
				// middle at half the width with no margin, and right anchors its right edge at
				// width minus margin. Example: wide 1280 with a 16 margin gives X 1264.
				switch (align)
				{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					textPoint.X = margin.Width;
					strf.Alignment = StringAlignment.Near;
					break;
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					textPoint.X = (backgraundImage.Width / 2);
					strf.Alignment = StringAlignment.Center;
					break;
				case ContentAlignment.TopRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.BottomRight:
					textPoint.X = (backgraundImage.Width - margin.Width);
					strf.Alignment = StringAlignment.Far;
					break;
				}

				// Top places the text's top at the margin, middle centers the measured height and
				// ignores the margin, and bottom leaves the margin below the text. Example: height
				// 768, text height 110, margin 16 gives Y 642; the casts truncate.
				switch (align)
				{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					textPoint.Y = margin.Height;
					break;
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					textPoint.Y = (int)((backgraundImage.Height - textSize.Height) / 2);
					break;
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					textPoint.Y = (int)(backgraundImage.Height - textSize.Height - margin.Height);
					break;
				}
				// LineAlignment keeps its default of Near, so textPoint.Y is always the top edge
				// of the text block.
				g.DrawString(text, font, textBrush, textPoint, strf);
				g.Dispose();
			}
		}

		/// <summary>
		/// 通常およびワイドの画像を生成するスタトックメソッドです。
		/// </summary>
		/// <param name="file">指定した画像です。</param>
		/// <param name="normBaseImage">標準サイズ画像を出力します。</param>
		/// <param name="wideBaseImage">ワイドサイズ画像を出力します。</param>
		public static void GetBaseImageFromOriginalImage(string file, out Image normBaseImage, out Image wideBaseImage)
		{
			System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
			watch.Start();
			// FromStream is called with embedded color management on and image data validation
			// off.
			using (System.IO.FileStream st = System.IO.File.OpenRead(file))
			{
				using (Image orgiImage = Image.FromStream(st, true, false))
				{
					// Both scaled images are made while the original is still open, since the
					// original is disposed when the inner using block ends.
					normBaseImage = Resizer.ScalingFixedAspect(orgiImage, ImageDistSetting.NORMAL_SIZE);
					wideBaseImage = Resizer.ScalingFixedAspect(orgiImage, ImageDistSetting.WIDE_SIZE);
				}
			}
			watch.Stop();
		}

		#endregion
		#endregion

		/// <summary>
		/// 破棄します。
		/// </summary>
		public void Dispose()
		{

		}
	}
}
