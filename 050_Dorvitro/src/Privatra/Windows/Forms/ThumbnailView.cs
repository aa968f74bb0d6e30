/*
 * A tile-mode ListView that lists the .jpg, .jpeg and .bmp files of TargetDirectory as
 * ThumbnailViewItem tiles and loads their images on background threads. BeginLoad fills the list
 * on the UI thread and starts a thread that loads every item in order; scrolling, the wheel and
 * resizing arm a one-shot timer that, 100 ms after the last such event, starts a second thread
 * loading just the visible range. Both threads read items through Invoke and lock each item while
 * checking IsLoaded. Tiles are owner-drawn as image, file name and size caption.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace Privatra.Windows.Forms
{
	public class ThumbnailView : System.Windows.Forms.ListView
	{
		/// <summary>
		/// Starts as an empty delegate so it can be raised without a null check.
		/// </summary>
		public System.EventHandler TargetDirectoryChanged = delegate{};
		private Size _imageSize = new Size(94,94);
		string _thumbnailDir = string.Empty;

		const string ERRORIMAGE_KEY = "*ERROR*";
		Thread _loadAllItemThread;
		Thread _loadDisplayedItemThread;
		bool _loadDisplayedItemThreadAbort;
		System.Threading.Timer _loadDisplayedItemTimer;
		Image _errorImage = null;
		bool _isAbort = false;

		/// <summary>
		/// Visible index range found by the last visible-range pass; the initial -1 makes the first
		/// pass see a change.
		/// </summary>
		int _topItemIndex = 0;
		int _lastItemIndex = -1;

		private System.ComponentModel.IContainer components = null;

		public ThumbnailView()
		{
			InitializeComponent();

			this.OwnerDraw = true;
			this.HideSelection = true;
			this.MultiSelect = false;
			
			this.View = View.Tile;
			this.TileSize = new Size(128,128);

			// Created stopped; Change(100, Infinite) arms it once, and each new call restarts the
			// 100 ms wait.
			_loadDisplayedItemTimer = new System.Threading.Timer(new TimerCallback(loadDisplayedItemTimerMethod),null,Timeout.Infinite,Timeout.Infinite);
		}

		public ThumbnailView(System.ComponentModel.IContainer container):this()
		{
            container.Add(this);
		}
		

		#region Properties

		/// <summary>
		/// Define the directory to load.
		/// </summary>
		public string TargetDirectory
		{
			get{return _thumbnailDir;}
			set
			{
				if(_thumbnailDir != value)
				{
					_thumbnailDir = value;
					TargetDirectoryChanged(this,EventArgs.Empty);
				}
			}
		}
	
		/// <summary>
		/// Default=94x94
		/// </summary>
		public System.Drawing.Size ImageSize
		{
			get { return _imageSize; }
			set
			{
				// Only items created by a later BeginLoad use the new size.
				if( !_imageSize.Equals(value) )
				{
					_imageSize = value;
				}
			}
		}
		
		/// <summary>
		/// Default=null
		/// </summary>
		public System.Drawing.Image ErrorImage
		{
			get { return _errorImage; }
			// The view owns this image: replacing it, or disposing the view, disposes the old one.
			set
			{
				if( _errorImage != value)
				{
					if(_errorImage != null)
					{
						_errorImage.Dispose();
						_errorImage = null;
					}
					_errorImage = value;
				}
			}
		}

		public ThumbnailViewItem SelectedItem
		{
			get
			{
				ThumbnailViewItem ret = null;
				if( 0 < SelectedItems.Count )
				{
					ret = this.SelectedItems[0] as ThumbnailViewItem;
                }
				return ret;
			}
		}
		#endregion

		public bool IsRenewDoing
		{
			get{return _loadAllItemThread != null && _loadAllItemThread.IsAlive;}
		}
		
		public void BeginLoad()
		{
			_isAbort = false;

			// Outside the try, so a missing or unreadable directory throws to the caller and the
			// old items stay.
			string[] files = Directory.GetFiles(this.TargetDirectory);

            try
			{
				// Items are disposed before Clear drops them.
				foreach (ThumbnailViewItem it in this.Items)
				{
					it.Dispose();
				}

				this.Clear();

				this.BeginUpdate();
				
				foreach (string file in files)
				{
					string ext = System.IO.Path.GetExtension(file).ToLower();
					// The extension is compared lowercased, so .JPG matches too; every other type
					// is skipped.
					if( ext != ".jpg"
						&& ext != ".jpeg"
						&& ext != ".bmp"
						) continue;
					
					ThumbnailViewItem item = new ThumbnailViewItem(file,_imageSize,_errorImage);
					this.Items.Add(item);
				}
			}
            catch (Exception) {}
            finally { this.EndUpdate(); }
            
			_loadAllItemThread = new Thread(new ThreadStart(loadAllItemThreadMethod));
			_loadAllItemThread.Start();
		}

		public void AbortLoad()
		{
			if( _loadAllItemThread != null && _loadAllItemThread.IsAlive )
			{
				_loadAllItemThread.Abort();
				_isAbort = true;

				// Waits at most one second for each thread to end.
				_loadAllItemThread.Join(1000);
			}

			if( _loadDisplayedItemThread != null && _loadDisplayedItemThread.IsAlive )
			{
				_loadDisplayedItemThread.Abort();
				_loadDisplayedItemThreadAbort = true;
				_loadDisplayedItemThread.Join(1000);
			}
		}

		/// <summary>
		/// Always on; assignments are ignored.
		/// </summary>
		protected override bool DoubleBuffered
		{
			get{return true;}
			set{}
		}
		
		#region Loading

		void loadAllItemThreadMethod()
		{
			try
			{
                ThumbnailViewItem item = null;

				// The count is taken once, so items added later are not visited.
				int j = Items.Count;
				for( int i=0 ; i<j ; i++ )
				{
					if( _isAbort ) break;
					
					// Items are read on the UI thread; Invoke blocks until the delegate has run,
					// so item is set before the null check.
					this.Invoke((MethodInvoker) delegate() { item = Items[i] as ThumbnailViewItem; });
					if( item == null ) continue;
					
					// IsLoaded is checked under the same lock the visible-range loader takes, so
					// the two threads don't load one item at once.
					lock(item)
					{
						if( item.IsLoaded) continue;

						loadItem(item);
					}

					System.Threading.Thread.Sleep(5);
				}
			}
			catch(Exception)
			{
				
			}
		}

		void loadItem(ThumbnailViewItem item)
		{
			item.LoadImage();

			this.Invoke((MethodInvoker)delegate() 
            {
				Rectangle r = item.GetBounds(ItemBoundsPortion.Entire);
				// Repaints the tile only if one of its corners lies inside the display area.
				if( this.DisplayRectangle.Contains(r.Left, r.Top) 
					|| this.DisplayRectangle.Contains(r.Right, r.Top) 
					|| this.DisplayRectangle.Contains(r.Left, r.Bottom) 
					|| this.DisplayRectangle.Contains(r.Right, r.Bottom) )
				{
					this.Invalidate(r);
				}
			});
		}

		protected void loadDisplayedItemTimerMethod(object obj)
		{
			// Runs on a timer thread: signals a running visible-range loader to stop and waits for
			// it, so only one runs at a time.
			if( _loadDisplayedItemThread != null && _loadDisplayedItemThread.IsAlive )
			{
				_loadDisplayedItemThreadAbort = true;
				_loadDisplayedItemThread.Join();
			}

			_loadDisplayedItemThread = new Thread(new ThreadStart(loadDisplayedItemThreadMethod));
			_loadDisplayedItemThread.Start();
		}

		protected void loadDisplayedItemThreadMethod()
		{
			_loadDisplayedItemThreadAbort = false;

			try
			{
				bool isChange = false;

				this.Invoke((MethodInvoker)delegate()
				{
					ListViewItem top = this.GetItemAt(DisplayRectangle.Left,DisplayRectangle.Top);
					// Samples the left edge of the rightmost tile column on the bottom row; with
					// 128-wide tiles and a display from 0 to 400 that is x = 272.
					ListViewItem last = this.GetItemAt(DisplayRectangle.Right-TileSize.Width,DisplayRectangle.Bottom-1);
		
					// If no item is found, the top keeps its previous index and the last falls
					// back to the final item.
					int ti = _topItemIndex;
					int li = this.Items.Count-1;
		
					if(top != null) ti = top.Index;
					if(last != null) li = last.Index;
		
					if(	_topItemIndex != ti || _lastItemIndex != li)
					{
						isChange = true;
						_topItemIndex = ti;
						_lastItemIndex = li;
					}
				});
				// An unchanged range skips both the repaint and the loading.
				if(! isChange) return;

				this.Invoke((MethodInvoker)delegate() { this.Invalidate(); });
			
				ThumbnailViewItem item = null;

				for( int i=_topItemIndex ; i<=_lastItemIndex ; i++ )
				{
					if( _loadDisplayedItemThreadAbort ) break;
					
					this.Invoke((MethodInvoker)delegate() { item = Items[i] as ThumbnailViewItem; });
					if( item ==null ) continue;

					lock(item)
					{
						if( item.IsLoaded) continue;

						item.LoadImage();
					}
				}
				// One repaint after the loop shows all images loaded in this pass.
				this.Invoke((MethodInvoker)delegate() { this.Invalidate(); });
			}catch(Exception) { }
		}

		#endregion

		#region Scrolling
		protected override void WndProc(ref Message m)
		{
            switch(m.Msg)
			{
				case    0x0114 ://WM_HSCROLL
				case    0x0115 ://WM_VSCROLL
					// Only the end of a scroll arms the timer, not every scroll step.
					if( (int)m.WParam == 8 /*SB_ENDSCROLL*/ )
						_loadDisplayedItemTimer.Change(100,Timeout.Infinite);
					break;
			}
			base.WndProc (ref m);
		}
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			_loadDisplayedItemTimer.Change(100,Timeout.Infinite);
			
			base.OnMouseWheel (e);
		}
		protected override void OnResize(EventArgs e)
		{
			_loadDisplayedItemTimer.Change(100,Timeout.Infinite);
			
			base.OnResize (e);
		}
		#endregion 

		protected override void OnDrawItem(DrawListViewItemEventArgs e)
		{
			ThumbnailViewItem item = e.Item as ThumbnailViewItem;

			if( item == null )
			{
				return;
			}

			System.Drawing.Image image = item.DispImage;
			string fnameText = item.FilenameCaption;
			string sizeText = item.SizeCaption;

			SizeF fi = e.Graphics.MeasureString(fnameText,this.Font);
			SizeF si = e.Graphics.MeasureString(sizeText,this.Font);
			
			e.DrawBackground();

			// Centers the image horizontally: a 94-wide image in a 128-wide tile starts 17 pixels
			// in.
			int x = e.Bounds.X+((e.Bounds.Width-image.Width)/2);
			int y = e.Bounds.Y;
			
			e.Graphics.DrawImage(image,x,y);
		
			StringFormat sf = new StringFormat();
			sf.Trimming = StringTrimming.EllipsisCharacter;

			RectangleF fileNameRect = new RectangleF();
			fileNameRect.Y = e.Bounds.Y + image.Height;
			fileNameRect.Height = fi.Height;
			// A caption wider than the tile less 2 pixels starts at the left edge and is cut with
			// an ellipsis; a narrower one is centered, so 60 pixels in 128 starts 34 in.
			if (e.Bounds.Width - 2 < fi.Width)
			{
				fileNameRect.X = e.Bounds.X;
				fileNameRect.Width = e.Bounds.Width - 2;
			}
			else
			{
				fileNameRect.X = e.Bounds.X + ((e.Bounds.Width - fi.Width) / 2.0f);
				fileNameRect.Width = fi.Width;
			}
			e.Graphics.DrawString(fnameText, this.Font, new SolidBrush(this.ForeColor), fileNameRect, sf);
			
			RectangleF fileSizeRect = new RectangleF();
			// The size caption sits directly below the file name.
			fileSizeRect.Y = fileNameRect.Bottom;
			fileSizeRect.Height = si.Height;
			if( e.Bounds.Width-2 < si.Width )
			{
				fileSizeRect.X = e.Bounds.X;
				fileSizeRect.Width = e.Bounds.Width-2;
			}
			else
			{
				fileSizeRect.X = e.Bounds.X+((e.Bounds.Width-si.Width)/2.0f);
				fileSizeRect.Width = si.Width;
			}
			e.Graphics.DrawString(sizeText,this.Font,new SolidBrush(this.ForeColor),fileSizeRect,sf);

			
			if( e.Item.Selected )
			{
				// Selection is a 2-pixel ActiveCaption frame inset by 1 pixel.
				Rectangle rect = e.Bounds;
				rect.X += 1;
				rect.Y += 1;
				rect.Width -= 2;
				rect.Height -= 2;

				e.Graphics.DrawRectangle(new Pen(SystemColors.ActiveCaption,2.0f),rect);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				// Disposing the view disposes every item, the error image and the timer.
				foreach (ThumbnailViewItem it in this.Items)
				{
					it.Dispose();
				}
				if( _errorImage != null )
				{
					_errorImage.Dispose();
				}
				if( _loadDisplayedItemTimer != null )
				{
					_loadDisplayedItemTimer.Dispose();
				}
			}
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
