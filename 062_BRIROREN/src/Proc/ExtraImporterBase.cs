/*
 * Base class that keeps the given data-control instance in a protected field for subclasses to
 * use.
 */
namespace BRIROREN.Proc
{
    public class ExtraImporterBase
    {
        /// PCT情報へのアクセスインスタンスを示すメンバ
        protected ClsBRIRORENDataControl _brirorenDataControl;

        public ExtraImporterBase(ClsBRIRORENDataControl brirorenDataControl)
        {
            _brirorenDataControl = brirorenDataControl;
        }
    }
}
