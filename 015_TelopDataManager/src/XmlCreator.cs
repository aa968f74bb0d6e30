/*
 * Abstract base for builders of one XmlBase document: Create builds it, Info hands it out and Name
 * gives the output name. Callers call Create before reading Info; ContentInfoXmlCreator, for
 * example, returns null from Info until then.
 */
#region Using Directeves

using TelopXml;

#endregion

namespace TelopDataManager
{
    internal abstract class XmlCreator
    {
        #region Protected Constants

        private const string CONTENT_INFO_EXTENSION = ".info";

        #endregion


        #region Public Property

        /// <summary>
        /// 出力名
        /// </summary>
        public abstract string Name
        {
            get;
        }

        /// <summary>
        /// XML情報
        /// </summary>
        public abstract XmlBase Info
        {
            get;
        }

        #endregion

        #region Contructor
        #endregion

        #region Public Functions
        /// <summary>
        /// XML生成
        /// </summary>
        public abstract void Create();
        #endregion
    }
}
