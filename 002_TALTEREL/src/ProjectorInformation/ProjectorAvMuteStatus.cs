namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// プロジェクタのAVミュート状態を示す列挙体。
    /// </summary>
    public enum ProjectorAvMuteStatus
    {
        /// <summary>
        /// 音声遮断。
        /// </summary>
        Audio = 0,

        /// <summary>
        /// 映像遮断。
        /// </summary>
        Video = 1,

        /// <summary>
        /// 音声遮断・映像遮断。
        /// </summary>
        AudioVideo = 2,

        /// <summary>
        /// 表示中。
        /// </summary>
        Off = 3,

        /// <summary>
        /// プロジェクタと不通である、または設定チェック異常などのため、情報なし。
        /// </summary>
        NoInfo = 4,

        // Names that other versions of the callers use for the same values; PJMC stores each under the PJLink
        // code of its value ("21" Audio, "11" Video, "31" AudioVideo, "30" Off).
        SoundOff = Audio, AvMuteOff = Audio, AudioCutOffVideoMuteOFF = Audio, ImageOff = Video, VideoMute = Video, AudioCutOffVideoMuteON = Video,
        ImageAndSoundOff = AudioVideo, AudioMute = AudioVideo, AudioCutOffONVideoMuteON = AudioVideo,
        AvMute = Off, AudioCutONVideoMuteON = Off, Unknown = NoInfo,

        /// <summary>
        /// AVミュート状態の取得に失敗した。
        /// </summary>
        Error = 5,
    }
}
