/*
 * Sends the images once the projector is on, at progress 80. The model's ImageDistSupport picks
 * either plain SndImgExecutor, the stricter variant that also needs the image displayed, or no
 * executor, which ends in ErrorState. The executor gets the IP address and both image paths, then
 * runs until it succeeds or fails with an exit code not worth retrying. Its result goes into the
 * shared data, and only success leads to CompleteState.
 */
using BRIROREN.Data;

namespace BRIROREN.Proc.ImageDist
{
    internal class PowerOnState : ImageDistExecuteState
    {
        public PowerOnState(ImageDistExecuteStateData data)
            : base(data)
        {
            data.ProgressStep = 80;
        }

        //画像投射処理エラー対策
        private const int SNDIMG_RETRY_MAX = 4;
        /// <summary>
        /// Milliseconds slept after each failure whose exit code is worth retrying: 15 seconds.
        /// </summary>
        private const int SNDIMG_RETRY_WAIT = 15000;

        public override ImageDistExecuteState Execute()
        {
            bool execB = false;
            SndImgExecutor sndImgEXE = null;

            switch (_data.ModelInfo.ImageDistSupport)
            {
                case EnuImageDistSupport.Supporting:
                    sndImgEXE = new SndImgExecutor(_brirorenDataControl.ExecuteFolderPath);
                    break;

                case EnuImageDistSupport.SupportingWithConfirmation:
                    sndImgEXE = new SndImgExecutorWithConfirmation(_brirorenDataControl.ExecuteFolderPath);
                    break;

                default:
                    sndImgEXE = null;
                    break;
            }

            // Null here means the model supports no image distribution, so execB stays false and
            // SndImgResult keeps NotExecute.
            if (sndImgEXE != null)
            {
                sndImgEXE.IpAddress = _data.ProjInfo.IPAddressStr;
                sndImgEXE.NormalImageFilePath = _data.ExecuteData.SndImgNormalFilePath;
                sndImgEXE.WideImageFilePath = _data.ExecuteData.SndImgWideFilePath;

                //リトライ回数追加
                for (int iCount = 0; iCount <= SNDIMG_RETRY_MAX; iCount++)
                {
                    execB = sndImgEXE.Execute();
                    if (execB)
                    {
                        break;
                    }
                    else
                    {
                        // 実行結果の成否に関わらず画像投射実行部を呼ぶので、
                        // リトライを要するかどうかを判定
                        var isWorthRetrying = true;
                        // For example, exit code 6 (UnicastError) pauses and retries. 4 (Error) or
                        // 5 (FileNotFount) stops the loop at once.
                        switch (sndImgEXE.ExitCode)
                        {
                            case (int)AbstractSndImgExecutor.Results.UnicastError:
                            case (int)AbstractSndImgExecutor.Results.CantCutIn:
                            case (int)AbstractSndImgExecutor.Results.CantChangeNetwork:
                            case (int)AbstractSndImgExecutor.Results.StandbyMode:
                            case (int)AbstractSndImgExecutor.Results.GetInfoError:
                            case (int)AbstractSndImgExecutor.Results.SessionError:
                            case (int)AbstractSndImgExecutor.Results.LiveError:
                                // リトライして解決する可能性のある原因
                                isWorthRetrying = true;
                                break;
                            default:
                                // リトライ不要 または その他の原因で失敗した場合 
                                isWorthRetrying = false;
                                break;
                        }
                        if (!isWorthRetrying)
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(SNDIMG_RETRY_WAIT);
                    }
                }
                // Stored on both success and failure, so an ErrorState reached from here still
                // carries the executor's last result.
                _data.SndImgResult = sndImgEXE.Result;
            }

            ImageDistExecuteState retState;

            if (execB)
            {
                _data.SndImgResult = sndImgEXE.Result;
                retState = new CompleteState(_data);
                
            }
            else
            {
                retState = new ErrorState(_data);
            }
            
            return retState;
        }
    }
}
