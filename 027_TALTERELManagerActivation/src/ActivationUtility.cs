/*
 * Replaces each decimal digit in a string with an uppercase letter and leaves every other
 * character as it is, so the result has the same length and contains no digits.
 */
using System.Text;

namespace TALTEREL.Manager.Activation
{
    /// <summary>
    /// 起動操作で使用する処理をまとめたクラスです。
    /// </summary>
    public static class ActivationUtility
    {
        /// <summary>
        /// 文字列中の数字記号を文字記号に置き換える。
        /// alert_01:「0」は先頭になってはいけない。
        /// </summary>
        public static string ConvertNumericalSymbol(string str)
        {
            // Example: "0a9" becomes "GaR". A null string throws at str.Length.
            StringBuilder sbr = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                sbr.Append(convertNumericalSymbol(str[i]));
            }
            return sbr.ToString();
        }

        /// <summary>
        /// 数字記号を文字記号に置き変える。
        /// </summary>
        private static char convertNumericalSymbol(char c)
        {
            char ret = c;
            switch (c)
            {
                case '0':
                    ret = 'G';
                    break;
                case '1':
                    ret = 'H';
                    break;
                case '2':
                    ret = 'J';
                    break;
                case '3':
                    ret = 'K';
                    break;
                case '4':
                    ret = 'L';
                    break;
                case '5':
                    ret = 'M';
                    break;
                case '6':
                    ret = 'N';
                    break;
                case '7':
                    ret = 'P';
                    break;
                case '8':
                    ret = 'Q';
                    break;
                case '9':
                    ret = 'R';
                    break;
                default:
                    ret = c;
                    break;
            }
            return ret;
        }
    }
}
