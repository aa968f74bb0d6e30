/*
 * Defines a text-box grid column whose cells are gauge icon cells and which carries an image list
 * for them. The constructor installs a new gauge icon cell as the template, and the CellTemplate
 * setter rejects any other cell type.
 */
using System;
using System.Windows.Forms;
using Privatra.Windows.Forms;

namespace BRIROREN.Controls
{
    /// <summary>
    /// Gauge表示をサポートするDataGridViewColumnの派生クラス
    /// </summary>
    class DataGridViewGaugeIconColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// ImageListオブジェクトを参照/設定します
        /// </summary>
        public ImageList GaugeImageList
        {
            get
            {
                return _imageList;
            }
            set
            {
                _imageList = value;
            }
        }

        /// <summary>
        /// Starts as an empty ImageList, so the getter returns null only if a caller assigns null.
        /// </summary>
        private ImageList _imageList = new ImageList();

        /// <summary>
        /// 新しいインスタンスを初期化します
        /// </summary>
        public DataGridViewGaugeIconColumn()
        {
            // DataGridViewGaugeIconCellオブジェクトを編集セルのテンプレートにセットします
            this.CellTemplate = new DataGridViewGaugeIconCell();
        }

        /// <summary>
        /// 編集セルのテンプレートとして使用されるセルを参照/設定します
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null value also fails this type test, so it throws as well.
                if (!(value is DataGridViewGaugeIconCell))
                {
                    throw new InvalidCastException("DataGridViewGaugeIconCellオブジェクトを指定してください。");
                }
                base.CellTemplate = value;
            }
        }
    }
}
