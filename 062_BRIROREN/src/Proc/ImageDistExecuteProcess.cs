/*
 * Sends one prepared image pair to many projectors. Execute writes both images as BMP files into a
 * temporary "demo" folder and runs PreImgExecutor on each to get a JPG or RLV file. It stores
 * those paths in the execute data, then distributes to supported projectors on up to 16 threads.
 * Each thread steps a state machine from StartingState until IsEnd, raising ProgressChanged on
 * every step, and then reports DoneOnce based on the final state. Progress is the sum of each
 * item's ProgressStep, out of 100 per projector.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BRIROREN.Proc.ImageDist;
using BRIROREN.Data;
using System.Drawing.Imaging;
using System.Security.AccessControl; using System.Security.Principal;


namespace BRIROREN.Proc
{
	public class ImageDistExecuteProcess  
	{
		/// <summary>
		/// Upper bound on concurrent worker threads, handed to the MultiThreadingProcess.
		/// </summary>
		private const int THREAD_MAX				= 16;
		/// <summary>
		/// Length of one wait slice in milliseconds; distributeImage rechecks IsDoing after each
		/// 60-second wait.
		/// </summary>
		private const int FAILSAFE_THREAD_TIMEOUT 	= 60000;


		private const string NORMAL_BMP_FILENAME = "sendimg.bmp";
		private const string WIDE_BMP_FILENAME = "sendimg_wxga.bmp";
		private const string NORMAL_JPG_FILENAME = "sendimg.jpg";
		private const string WIDE_JPG_FILENAME = "sendimg_wxga.jpg";
		private const string NORMAL_RLV_FILENAME = "sendimg.rlv";
		private const string WIDE_RLV_FILENAME = "sendimg_wxga.rlv";

		private ClsBRIRORENDataControl	_brirorenDataControl;

		private MultiThreadingProcess _multiThreading = new MultiThreadingProcess();
		private AutoResetEvent		  _waitFinish	  = new AutoResetEvent( false );

		public event EventHandler<ProgressChangedEventArgs> ProgressChanged = delegate {};
		public event EventHandler<OnceEventArgs> StartedOnce			= delegate {};
		public event EventHandler<OnceEventArgs> DoneOnce			    = delegate {};

		public ImageDistExecuteProcess()
		{
			this._brirorenDataControl = ClsBRIRORENDataControl.GetInstance();

			this._multiThreading.ThreadMax = THREAD_MAX;

			this._multiThreading.ThreadStarted += new ParameterizedThreadStart( this._multiThreading_ThreadStarted );
			this._multiThreading.Finished += new EventHandler( this._multiThreading_Finished );
		}

		public bool IsDoing
		{
			get { return this._multiThreading.IsDoing; }
		}
		public void Abort()
		{
			this._multiThreading.Abort();
		}

		public void AbortForce()
		{
			this._multiThreading.AbortForce();
		}

		/// <summary>
		/// The maximum is 100 per queued item, and the value adds up each state data's
		/// ProgressStep. For example, three projectors at 100, 40 and 0 give 140 out of 300. It
		/// iterates a copy taken with ToArray.
		/// </summary>
		public void GetProgressStep( out int value, out int max )
		{
			max	  = this._multiThreading.AllDataList.Count * 100;
			value = 0;

			object[] objArray = this._multiThreading.AllDataList.ToArray();
			foreach ( object obj in objArray )
			{
				ImageDistExecuteStateData stateData = obj as ImageDistExecuteStateData;
				if ( stateData != null )
				{
					value += stateData.ProgressStep;
				}
			}
		}
		//--- Execute
		public bool Execute( ImageDistExecuteData executeData )
		{
			//--- 初期化
			bool isSuccess = false;

			// The same folder under TempFolderPath is used on every run; when it is missing it is
			// created and given everyone-access security.
			string subFolder = "demo";
			string imageFolderPath = Path.Combine( _brirorenDataControl.TempFolderPath, subFolder );
			if ( !Directory.Exists( imageFolderPath ) ) 
			{
				Directory.CreateDirectory( imageFolderPath );
				ClsBRIRORENMisc.SetDirectorySecurityAllowEveryone( imageFolderPath );
			}

			// Any exception during preparation or distribution becomes false. The finally block
			// deletes the folder and its contents, even on the early return after a failed
			// preparation.
			try
			{
				//--- prepareImage
				isSuccess = this.prepareImage( imageFolderPath, executeData );
				if ( !isSuccess )
				{
					return false;
				}
				//--- distributeImage
				isSuccess = this.distributeImage( executeData );
			}
			catch ( Exception )
			{
				isSuccess = false;
			}
			finally
			{
				Directory.Delete( imageFolderPath, true );
			}

			return isSuccess;
		}
		//--- prepareImage 画像と設定を基に、画像送信に必要なファイルを作成
		private bool prepareImage( string imageFolderPath, ImageDistExecuteData executeData )
		{
			// Converts the normal image first and then the wide one. If either conversion fails,
			// or returns something other than CompleteJpg or CompleteRlv, the method returns
			// false. The output name is fixed per image and format; for example, CompleteRlv for
			// the wide image gives sendimg_wxga.rlv in the same folder. One PreImgExecutor
			// instance is reused by changing its ImageFilePath.
			bool isSuccess = false;

			string normalImagePath = Path.Combine( imageFolderPath, NORMAL_BMP_FILENAME ); 
			string wideImagePath = Path.Combine( imageFolderPath, WIDE_BMP_FILENAME ); 
			// Written through a file stream: under Mono the GDI+ library opens a path itself, without
			// the mapping of the data folder's backslash path.
			using ( FileStream file = File.Create( normalImagePath ) ) { executeData.NormalImage.Save( file, ImageFormat.Bmp ); }
			using ( FileStream file = File.Create( wideImagePath ) ) { executeData.WideImage.Save( file, ImageFormat.Bmp ); }

			string normalImageCvsFilePath = string.Empty; 
			string wideImageCvsFilePath = string.Empty; 

			PreImgExecutor preImgProc = new PreImgExecutor( _brirorenDataControl.ExecuteFolderPath );
			preImgProc.ImageFilePath = normalImagePath; 
			isSuccess = preImgProc.Execute();
			if ( isSuccess )
			{
				switch ( preImgProc.Result )
				{
					case PreImgExecutor.Results.CompleteJpg: normalImageCvsFilePath = Path.Combine( imageFolderPath, NORMAL_JPG_FILENAME ); break;

					case PreImgExecutor.Results.CompleteRlv: normalImageCvsFilePath = Path.Combine( imageFolderPath, NORMAL_RLV_FILENAME ); break;

					default:
						isSuccess= false;
						break; 
				}
			}
			if ( !isSuccess )
			{
				return false;
			}

			preImgProc.ImageFilePath = wideImagePath;
			isSuccess = preImgProc.Execute();
			if ( isSuccess )
			{
				switch ( preImgProc.Result )
				{
					case PreImgExecutor.Results.CompleteJpg: wideImageCvsFilePath = Path.Combine( imageFolderPath, WIDE_JPG_FILENAME ); break;

					case PreImgExecutor.Results.CompleteRlv: wideImageCvsFilePath = Path.Combine( imageFolderPath, WIDE_RLV_FILENAME ); break;

					default:
						isSuccess = false;
						break; 
				}
			}
			if ( !isSuccess )
			{
				return false;
			}

			// Both paths are written only after both conversions have succeeded.
			executeData.SndImgNormalFilePath = normalImageCvsFilePath;
			executeData.SndImgWideFilePath = wideImageCvsFilePath;

			return isSuccess;
		}
		//--- distributeImage(リストアップ後に並列に送信)
		private bool distributeImage( ImageDistExecuteData executeData )
		{
			List<ImageDistExecuteStateData> stateDataList = new List<ImageDistExecuteStateData>();
			this._waitFinish.Reset();
			// Starts out true, so an empty target list, or one where every projector is
			// unsupported, returns true without starting any thread.
			bool isSuccess = true;

			foreach ( ClsProjectorInfo projInfo in executeData.ProjInfos )
			{
				ClsBRIRORENModelInfo modelInfo = _brirorenDataControl.ModelInfo.GetModelInfo( projInfo.ModelName );
				if ( modelInfo == null )
				{
					this.DoneOnce( this, new OnceEventArgs( projInfo, OnceEventArgs.Results.NotSupporting ) );
					continue ;
				}
				if ( modelInfo.ImageDistSupport == EnuImageDistSupport.NotSupporting )
				{
					this.DoneOnce( this, new OnceEventArgs( projInfo, OnceEventArgs.Results.NotSupporting ) );
					continue ;
				}

				ImageDistExecuteStateData stateData = new ImageDistExecuteStateData( executeData );
				stateData.ProjInfo	= projInfo;
				stateData.ModelInfo	= modelInfo;

				stateDataList.Add( stateData );
			}
			if ( 0 < stateDataList.Count )
			{
				// The typed list is copied into a List<object> for the worker. Afterwards the loop
				// waits in 60-second slices until Finished fires or IsDoing turns false, so the
				// wait can end even if Finished is never signaled.
				this._multiThreading.Start( new List<object>( stateDataList ) );

				//--- 射影機がスレッドからの応答を返さない時の処理
                do 
                {
                    //　タイムアウト(FAILSAFE_THREAD_TIMEOUT)　OR 全機処理終了　で処理を抜ける
                } while ( false == this._waitFinish.WaitOne( FAILSAFE_THREAD_TIMEOUT, false ) 
					&& this._multiThreading.IsDoing ) ;

				// The run fails if any queued state data reports it was not successful;
				// unsupported projectors are not in this list and do not affect the result.
				foreach ( ImageDistExecuteStateData stateData in stateDataList )
				{
					if ( !stateData.IsSuccess )
					{
						isSuccess = false;
					}
				}
			}

			return isSuccess;
		}
		private void _multiThreading_ThreadStarted( object obj )
		{
			// A direct cast: distributeImage queues only ImageDistExecuteStateData items.
			ImageDistExecuteStateData stateData = (ImageDistExecuteStateData)obj;

			stateData.ProjInfo.ImageDistState = EnuImageDistState.SEND_IMAGE;

			ImageDistExecuteState state = new StartingState( stateData );

			try
			{
				// ProgressChanged is raised before each step and once more in finally.
				while ( !state.IsEnd )
				{
					this.onProgressChanged();

					state = state.Execute();
				}
			}
			finally
			{
				// Runs even when a state throws, so the projector still gets a final state and a
				// DoneOnce event before the exception propagates.
				this.onProgressChanged();

				// Only an end in CompleteState counts as success; any other end state, or an
				// exception, sets ERROR. A send result of RestartJpg or RestartRlv maps to
				// DISP_IMAGE, and every other result maps to DONE_IMAGE.
				if ( state is CompleteState )
				{
					AbstractSndImgExecutor.Results sndImgResult = stateData.SndImgResult;
					switch ( sndImgResult )
					{
					case AbstractSndImgExecutor.Results.RestartJpg:
					case AbstractSndImgExecutor.Results.RestartRlv:
						stateData.ProjInfo.ImageDistState = EnuImageDistState.DISP_IMAGE;
						break;

					default:
						stateData.ProjInfo.ImageDistState = EnuImageDistState.DONE_IMAGE;
						break;
					}

					this.DoneOnce( this, new OnceEventArgs( stateData.ProjInfo, OnceEventArgs.Results.Complete ) );
				}
				else
				{
					stateData.ProjInfo.ImageDistState = EnuImageDistState.ERROR;
					this.DoneOnce( this, new OnceEventArgs( stateData.ProjInfo, OnceEventArgs.Results.Error ) );
				}
			}
		}

		private void onProgressChanged()
		{
			int value;
			int max;
			this.GetProgressStep( out value, out max );
			this.ProgressChanged( this, new ProgressChangedEventArgs( value, max) );
		}
		private void _multiThreading_Finished( object sender, EventArgs e )
		{
			this._waitFinish.Set();
		}

		public class OnceEventArgs : EventArgs
		{
			public enum Results
			{
				NotExecute,
				NotSupporting,
				Error,
				Complete,
			}
			private ClsProjectorInfo _projInfo;
			public ClsProjectorInfo ProjInfo
			{
				get { return this._projInfo; }
			}
			private Results _result;
			public Results Result
			{
				get { return this._result; }
			}
			private ImageDistExecuteStateData _stateData;
			public ImageDistExecuteStateData StateData
			{
				get { return this._stateData; }
			}
			/// <summary>
			/// This overload leaves StateData null, and it is the only overload this class uses.
			/// </summary>
			public OnceEventArgs( ClsProjectorInfo projInfo, Results result ) : this ( projInfo, result, null )
			{
			}
			public OnceEventArgs( ClsProjectorInfo projInfo, Results result, ImageDistExecuteStateData stateData )
			{
				this._projInfo	= projInfo;
				this._result	= result;
				this._stateData = stateData;
			}
		}
	}
}
