namespace BRIROREN
{
    /// <summary>
    /// 終了中画面
    /// </summary>
    /// <remarks>
    /// The start window with the end message: the main form shows it (owned by it) while it saves its data and ends, and
    /// closes when that is done.
    /// </remarks>
    public class EndAppDlg : StartAppDlg
    {
        public EndAppDlg()
            : base("EndAppDlg")
        {
        }
    }
}
