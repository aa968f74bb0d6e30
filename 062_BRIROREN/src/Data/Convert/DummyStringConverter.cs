//--------------------------------------------------------
// 空文字以外の文字列を返すことでUIにエラーが表示されないようにするためのクラス
//--------------------------------------------------------
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// Implements IStringConverter with a constant result: every call to Convert returns the single
    /// space held in _dummy, whatever the projector's state.
    /// </summary>
    public class DummyStringConverter : IStringConverter 
    {
        /*-------------------------------------------------------*/
        /* 空文字以外の文字列 */ 
        /* UIには何も表示しないが、UIへのエラー表示を防止する*/
        /*-------------------------------------------------------*/
        private ClsProjectorInfo _projInfo;
        private string _dummy = " ";

        //--------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------
        public DummyStringConverter(ClsProjectorInfo projInfo)
        {
            // Takes the same ClsProjectorInfo argument as the other IStringConverter classes in
            // this folder.
            this._projInfo = projInfo;
        }

        //--------------------------------------------------------
        // 文字列変換処理
        //--------------------------------------------------------
        public string Convert()
        {
            return _dummy;
        }
    }
}
