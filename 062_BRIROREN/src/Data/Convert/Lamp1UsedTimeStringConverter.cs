/*
 * Builds a single text of light-source usage hours from up to three sources, tried in order. First
 * come the LD1 and LD2 remaining-time strings. If neither is usable, the four lamp status objects
 * are used. If none of those exists either, every entry in LDInfo is listed. Entries are joined
 * with " / ", and an empty result becomes "---".
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// 「ランプ１使用時間」の文字列変換
    /// </summary>
    public class Lamp1UsedTimeStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        #region IStringConverter メンバ
        /// <summary>
        /// 文字列変換関数
        /// </summary>
        /// <returns></returns>
        public string Convert()
        {
            string lamp1UsedTime = string.Empty;
            bool existsStdLampCounter = false;
            bool existsOldLampCounter = false;
            // Accumulator for every entry; the checks against an empty value decide whether a
            // separator is needed before the next entry.
            var usedTimeText = string.Empty;

            // A value counts as usable only when it is not empty, not "---" and not "0"; e.g.
            // "1200" adds "Light1:1200h".
            if (_projInfo.LD1RemainTime != string.Empty && _projInfo.LD1RemainTime != "---" && _projInfo.LD1RemainTime != "0")
            {
                existsStdLampCounter = true;
                usedTimeText += string.Format("Light1:{0}h", _projInfo.LD1RemainTime);
            }
            // With both values usable the text becomes "Light1:1200h / Light2:800h"; LD2 alone
            // gives just "Light2:800h".
            if (_projInfo.LD2RemainTime != string.Empty && _projInfo.LD2RemainTime != "---" && _projInfo.LD2RemainTime != "0")
            {
                existsStdLampCounter = true;
                if (usedTimeText != string.Empty)
                {
                    usedTimeText += " / ";
                }
                
                usedTimeText += string.Format("Light2:{0}h", _projInfo.LD2RemainTime);
            }

            // Lamp statuses are consulted only when neither LD value was usable; if any LD value
            // was used, the lamp objects are ignored even when present.
            if (!existsStdLampCounter)
            {
                // 標準ランプカウンタ値（ランプ時間）が取得できなかったら旧ランプカウンタ値を使用
                if (_projInfo.Lamp1Status != null)
                {
                    // Presence of a status object alone counts; its UsedTime is printed whatever
                    // its value, e.g. "Lamp1:300h / Lamp3:150h" when Lamp2 is null.
                    existsOldLampCounter = true;
                    
                    if (usedTimeText != string.Empty)
                    {
                        usedTimeText += " / ";
                    }
                    
                    usedTimeText += string.Format("Lamp1:{0}h", _projInfo.Lamp1Status.UsedTime.ToString());
                }
                if (_projInfo.Lamp2Status != null)
                {
                    existsOldLampCounter = true;
                    if (usedTimeText != string.Empty)
                    {
                        usedTimeText += " / ";
                    }
                    
                    usedTimeText += string.Format("Lamp2:{0}h", _projInfo.Lamp2Status.UsedTime.ToString());
                }
                if (_projInfo.Lamp3Status != null)
                {
                    existsOldLampCounter = true;
                    if (usedTimeText != string.Empty)
                    {
                        usedTimeText += " / ";
                    }
                    
                    usedTimeText += string.Format("Lamp3:{0}h", _projInfo.Lamp3Status.UsedTime.ToString());
                }
                if (_projInfo.Lamp4Status != null)
                {
                    existsOldLampCounter = true;
                    if (usedTimeText != string.Empty)
                    {
                        usedTimeText += " / ";
                    }
                    
                    usedTimeText += string.Format("Lamp4:{0}h", _projInfo.Lamp4Status.UsedTime.ToString());
                }
            }

            // The last fallback runs only when both earlier sources produced nothing.
            if (!existsStdLampCounter && !existsOldLampCounter)
            {
                // Every LD entry is listed, numbered from 1, e.g. two entries give "LD1:10h /
                // LD2:12h"; a Count of zero adds nothing.
                for (var i = 0; i < _projInfo.LDInfo.Count; i++)
                {
                    if (usedTimeText != string.Empty)
                    {
                        usedTimeText += " / ";
                    }

                    usedTimeText += string.Format("LD{0}:{1}h", (i + 1), _projInfo.LDInfo.GetLDStatus(i).UsedTime);
                }
            }

            // 最終的な文字列変換結果
            if (usedTimeText != string.Empty)
            {
                // If any source contributed, the joined text is returned; otherwise "---" marks
                // that no usage data was available.
                lamp1UsedTime = usedTimeText;
            }
            else
            {
                lamp1UsedTime = "---";
            }

            return lamp1UsedTime;
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projInfo">Projector情報</param>
        public Lamp1UsedTimeStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #endregion
    }
}
