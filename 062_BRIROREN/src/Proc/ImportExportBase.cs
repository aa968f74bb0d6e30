/*
 * Shared machinery for importing and exporting the application's data; subclasses fill in the
 * source and destination directory fields and implement Begin. Copies go through copyFile, which
 * skips missing sources, grants everyone access on each copy and advances progress by one. Each
 * progress change raises ProgressChanged with the current value and maximum. canAccessXmlFiles
 * opens the data managers' XML files for reading to classify access problems before copying.
 * GetCopyFileCount and GetCopySize estimate the work up front from the data managers, the
 * last-image files and the image-distribution folder.
 */
using System;
using System.IO;
using System.Threading;
using BRIROREN.Data;
using System.Security.AccessControl;

namespace BRIROREN.Proc
{
	public abstract class ImportExportBase
	{
		public event EventHandler<ProgressEventArgs> ProgressChanged = delegate {};

		private int	_progressValue;
		public int ProgressValue
		{
			get { return this._progressValue; }
		}
		/// <summary>
		/// The maximum stays at 10 until setProgressMax is called.
		/// </summary>
		private int	_progressMax = 10;
		public int ProgressMax
		{
			get { return this._progressMax; }
		}

		protected ClsBRIRORENDataControl	_brirorenDataControl;

		/// <summary>
		/// Set only when canAccessXmlFiles catches an IOException that is none of the more specific
		/// types; otherwise it keeps its earlier value.
		/// </summary>
		private	Exception _lastException;
		public Exception LastException
		{
			get { return this._lastException; }
		}

		protected string[] _lastImageFilenames = new string[] { "Man_N.bmp", "Man_W.bmp", "Sch_N.bmp", "Sch_W.bmp", "LastMan.xml", "LastSch.xml" };

		protected string _srcAdvanceWarningDir;
		protected string _dstAdvanceWarningDir;

		protected string _srcPjmcDir;
		protected string _dstPjmcDir;

		protected string _srcImgDistDir;
		protected string _dstImgDistDir;

		protected string _srcMapImageDir;
		protected string _dstMapImageDir;

		protected string _srcFPContentDir;
		protected string _dstFPContentDir;

		protected string _srcTelopDir;
		protected string _dstTelopDir;

		public ImportExportBase( ClsBRIRORENDataControl brirorenDataControl )
		{
			this._brirorenDataControl = brirorenDataControl;
		}
		public abstract bool Begin();

		/// <summary>
		/// Checks the XML files in _srcPjmcDir, so a subclass must set that field before calling.
		/// </summary>
		public FilesCondition ExitsAndAccessNeedFiles()
		{
			return canAccessXmlFiles( _srcPjmcDir );
		}

		protected void setProgressMax( int max )
		{
			this._progressMax = max;
			this.ProgressChanged( this, new ProgressEventArgs( this._progressValue, this._progressMax ) );
		}
		protected void resetProgressValue()
		{
			this._progressValue = 0;
			this.ProgressChanged( this, new ProgressEventArgs( this._progressValue, this._progressMax ) );
		}
		/// <summary>
		/// If the value passes the maximum, the maximum is raised to match, so the reported value
		/// never exceeds it. For example, with a maximum of 10, an eleventh call reports 11 of 11.
		/// </summary>
		protected void incProgressValue()
		{
			this._progressValue ++;
			if ( this._progressMax < this._progressValue )
			{
				this._progressMax = this._progressValue;
			}
			this.ProgressChanged( this, new ProgressEventArgs( this._progressValue, this._progressMax ) );
		}

		protected void copyLastImage( string srcDir, string destDir, string filename )
		{
			string srcFilePath	= Path.Combine( srcDir, filename );
			string destFilePath	= Path.Combine( destDir, filename );

			this.copyFile( srcFilePath, destFilePath );
		}
		/// <summary>
		/// Stops at the first file that fails. FileNotFound, DirectoryNotFound and PathTooLong
		/// derive from IOException, so they must be caught before it. Five managers are skipped:
		/// BrightnessRelation, FPContentsInfo, LogDataInfo, LightIDInfo and FPTelopInfo. Each
		/// remaining file is only opened and closed, which tests that it exists and can be read.
		/// </summary>
		protected FilesCondition canAccessXmlFiles( string dir )
		{
			FilesCondition retParam = FilesCondition.OK;

			try
			{
				foreach ( BRIRORENDataManager dManager in this._brirorenDataControl.DataManagerList )
				{
					if (( dManager == this._brirorenDataControl.BrightnessRelation )
						|| (dManager == this._brirorenDataControl.FPContentsInfo)
						|| (dManager == this._brirorenDataControl.LogDataInfo)
						|| (dManager == this._brirorenDataControl.LightIDInfo)
						|| (dManager == this._brirorenDataControl.FPTelopInfo))
					{
						continue;
					}

					string srcFilePath = Path.Combine( dir, dManager.XmlFile );
					using ( FileStream fStream = File.Open( srcFilePath, System.IO.FileMode.Open, System.IO.FileAccess.Read ) )
					{
						fStream.Close();
					}
				}
			}
			catch ( UnauthorizedAccessException )
			{
				retParam = FilesCondition.AccessDenied;
			}
			catch ( PathTooLongException )
			{
				retParam = FilesCondition.PathTooLong;
			}
			catch ( DirectoryNotFoundException )
			{
				retParam = FilesCondition.DirectoryNotFound;
			}
			catch ( FileNotFoundException )
			{
				retParam = FilesCondition.FileNotFound;
			}
			catch ( IOException e)
			{
				retParam = FilesCondition.Other;
				this._lastException = e;
			}
			catch (Exception )
			{
				retParam = FilesCondition.UnknownError;
			}

			return retParam;
		}

		/// <summary>
		/// Copies the XML file of every data manager, including the five the access check skips.
		/// Missing files are not copied but still count toward progress.
		/// </summary>
		protected virtual void copyXmlFiles( string srcDir, string destDir )
		{
			foreach ( BRIRORENDataManager dManager in this._brirorenDataControl.DataManagerList )
			{
				string srcFilePath	= Path.Combine( srcDir, dManager.XmlFile );
				string destFilePath	= Path.Combine( destDir, dManager.XmlFile );

				this.copyFile( srcFilePath, destFilePath );
			}
		}
		/// <summary>
		/// Copies only top-level files. A source directory that does not exist copies nothing and
		/// reports no progress.
		/// </summary>
		protected virtual void copyDirectoryFiles( string srcDir, string dstDir )
		{
			if ( Directory.Exists( srcDir ) )
			{
				string[] srcFilePathList = Directory.GetFiles( srcDir );
				foreach ( string srcFilePath in srcFilePathList )
				{
					this.copyFile( srcFilePath, Path.Combine( dstDir, Path.GetFileName( srcFilePath ) ) );
				}
			}
		}

		// ディレクトリのコピー
		public static void CopyDirectory(string sourceDirName, string destDirName)
		{
			// コピー先のディレクトリがなければ作る
			if (!Directory.Exists(destDirName))
			{
				Directory.CreateDirectory(destDirName);
			}

			// 属性もコピー
			File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));

			// コピー先のディレクトリ名の末尾に"\"をつける
			if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
				destDirName = destDirName + Path.DirectorySeparatorChar;

			// コピー元のディレクトリにあるファイルをコピー
			string[] files = Directory.GetFiles(sourceDirName);
			// Existing destination files are overwritten. This static copy raises no progress
			// events.
			foreach (string file in files)
				File.Copy(file, destDirName + Path.GetFileName(file), true);

			//ディレクトリ内ディレクトリは再帰的にコピー
			string[] dirs = Directory.GetDirectories(sourceDirName);
			foreach (string dir in dirs)
			{
				// The destination subfolder name is built by concatenation, which works because a
				// trailing separator was added above.
				CopyDirectory(dir, destDirName + Path.GetFileName(dir));
			}
		}
		/// <summary>
		/// Progress advances even when the source is missing, so it counts attempted copies, which
		/// matches GetCopyFileCount.
		/// </summary>
		protected virtual void copyFile( string srcFile, string dstFile )
		{
			if ( File.Exists( srcFile ) )
			{
				File.Copy( srcFile, dstFile, true );

				ClsBRIRORENMisc.SetFileSecurityAllowEveryone( dstFile );
			}
			this.incProgressValue();
		}

		/// <summary>
		/// For example, 12 data managers and 5 files in the image-distribution folder give 12 + 4 +
		/// 5 + 1 = 22. The folder's files are counted only at the top level.
		/// </summary>
		public int GetCopyFileCount()
		{
			int retValue = 0;

			retValue += this._brirorenDataControl.DataManagerList.Count;
			retValue += 4; // Man_N.bmp, Man_W.bmp, Sch_N.bmp, Sch_W.bmp

			if(Directory.Exists(_srcImgDistDir))
			{
				retValue += Directory.GetFiles(_srcImgDistDir).Length;
			}
			
			retValue ++; // end

			return retValue;
		}
		/// <summary>
		/// Sums the bytes of the existing XML and last-image files in _srcPjmcDir, plus the
		/// top-level files in _srcImgDistDir. The sum is a ulong, so it does not overflow int.
		/// </summary>
		public ulong GetCopySize()
		{
			ulong retValue = 0;
			foreach (BRIRORENDataManager dManager in this._brirorenDataControl.DataManagerList)
			{
				string srcFile = Path.Combine( this._srcPjmcDir, dManager.XmlFile );
				if ( File.Exists( srcFile ) )
				{
					FileInfo fInfo = new FileInfo( srcFile );
					retValue += (ulong)fInfo.Length;
				}
			}
			foreach ( string filename in this._lastImageFilenames )
			{
				string srcFile = Path.Combine( this._srcPjmcDir, filename );
				if ( File.Exists( srcFile ) )
				{
					FileInfo fInfo = new FileInfo( srcFile );
					retValue += (ulong)fInfo.Length;
				}
			}
			if ( Directory.Exists( this._srcImgDistDir ) )
			{
				string[] imgDistFilePathes = Directory.GetFiles( this._srcImgDistDir );
				foreach ( string imgDistFilePath in imgDistFilePathes )
				{
					FileInfo fInfo = new FileInfo( imgDistFilePath );
					retValue += (ulong)fInfo.Length;
				}
			}

			return retValue;
		}

		/// <summary>
		/// Returns at once if the directory is missing. Otherwise it resets each file's attributes
		/// to Normal before deleting it, recurses into subfolders, then deletes the root
		/// recursively.
		/// </summary>
		public static void DeleteDirectoryFiles( string targetDirectoryPath )
		{
			if ( !Directory.Exists( targetDirectoryPath ) )
			{
				return ;
			}
			string[] filePaths = Directory.GetFiles( targetDirectoryPath );
			foreach ( string filePath in filePaths )
			{
				File.SetAttributes( filePath, FileAttributes.Normal );
				File.Delete( filePath );
			}

			string[] dirPaths = Directory.GetDirectories( targetDirectoryPath );
			foreach ( string dirPath in dirPaths )
			{
				DeleteDirectoryFiles( dirPath );

				// The recursive call has already deleted dirPath; this loop polls up to 100 times
				// at 10 ms, about one second, until it no longer exists.
				int counter = 100;
				while ( 0 < ( counter-- ) )
				{
					Thread.Sleep( 10 );

					if ( !Directory.Exists( dirPath ) )
					{
						break;
					}
				}
			}
			Directory.Delete( targetDirectoryPath,true);
			{
				// Waits in the same way, up to about one second, for the root directory to
				// disappear.
				int counter = 100;
				while ( 0 < ( counter-- ) )
				{
					Thread.Sleep( 10 );

					if ( !Directory.Exists( targetDirectoryPath ) )
					{
						break;
					}
				}
			}
		}

		public class ProgressEventArgs : EventArgs
		{
			private int	_max;
			public int Max
			{
				get { return this._max; }
			}
			private int	_value;
			public int Value
			{
				get { return this._value; }
			}

			public ProgressEventArgs( int value, int max )
			{
				this._value = value;
				this._max	= max;
			}
		}

		public enum FilesCondition
		{
			OK,
			FileNotFound,
			DirectoryNotFound,
			AccessDenied,
			PathTooLong,
			Other,
			UnknownError,
		}
	}
}
