/*
 * Resizes images with GDI+. ScalingFixedAspect fits an image inside a view size while keeping its
 * aspect ratio, then enlarges it in one draw or shrinks it through ScalingByStepping.
 * ScalingByStepping recurses by a fixed fraction per step until the next step would reach or pass
 * the target, then draws the exact size. Every draw goes through ScalingAtOnec into a new 24-bit
 * RGB bitmap with no alpha channel, and the caller owns the returned image.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Privatra.Drawing
{
    public class Resizer
    {
        /// <summary>
        /// Fraction passed to ScalingByStepping, so each shrink step keeps 75% of the current width
        /// and height.
        /// </summary>
        private const float _minimumScalingRatio = 0.25f;

        /// <summary>
        /// アスペクト比を保ったリサイズを行います。
        /// </summary>
        /// <param name="original">元の画像</param>
        /// <param name="viewSize">目標のサイズ</param>
        /// <returns></returns>
        public static Image ScalingFixedAspect(
            Image original, Size viewSize)
        {
            float originalAspect
                = ((float)original.Size.Width) / ((float)original.Size.Height);
            float viewAspect
                = ((float)viewSize.Width) / ((float)viewSize.Height);

            Size imagesize = Size.Empty;
            float ratio = 1f;

            // Example: fitting 400x200 (aspect 2.0) into 100x100 (aspect 1.0) takes this branch,
            // which gives ratio 0.25 and a 100x50 result.
            if (originalAspect >= viewAspect) {
                // 横長の画像の場合は，横幅を表示域に合わせる．
                ratio = (((float)viewSize.Width) / ((float)original.Size.Width));

                imagesize.Width = viewSize.Width;
                imagesize.Height = (int)(original.Size.Height * ratio);

            } else {
                // 縦長の場合は，縦幅を表示域に合わせる．
                ratio = (((float)viewSize.Height) / ((float)original.Size.Height));

                imagesize.Width = (int)(original.Size.Width * ratio);
                imagesize.Height = viewSize.Height;
            }

            // ごく僅差なら1差分を埋める．
            if (viewSize.Width - imagesize.Width <= 1) {
                // Truncation to int can leave the fitted side one pixel short, such as 99 for 100,
                // so this pads it back to the view size.
                imagesize.Width = viewSize.Width;
            }
            if (viewSize.Height - imagesize.Height <= 1) {
                imagesize.Height = viewSize.Height;
            }

            // 念のため 1未満だと，エラーが発生するので
            if (imagesize.Width == 0) {
                imagesize.Width = 1;
            }
            if (imagesize.Height == 0) {
                imagesize.Height = 1;
            }

            Image Resized = null;

            // A ratio of 1 or more means the image is not shrinking, so one bicubic draw is enough
            // and only shrinking uses the stepped path.
            if (1f <= ratio) {
                Resized = ScalingAtOnec(original, imagesize, InterpolationMode.Bicubic);
                // 最近傍補間は画質が酷いため
            } else {
                Resized = ScalingByStepping(original, imagesize, _minimumScalingRatio, InterpolationMode.Bicubic);
            }

            return Resized;
        }


        /// <summary>
        /// 徐々に小さくしていくことでリサイズを行います。
        /// </summary>
        /// <param name="original">元の画像</param>
        /// <param name="targetSize">目標のサイズ</param>
        /// <param name="ratio">一度にリサイズする量（サイズ*(1±ratio)）</param>
        /// <param name="interpolationMode">補間方式</param>
        /// <returns></returns>
        public static Image ScalingByStepping(
            Image original, Size targetSize, Single ratio, InterpolationMode interpolationMode)
        {
            int scalingSignWidth = Math.Sign(targetSize.Width - original.Size.Width);
            int scalingSignHeight = Math.Sign(targetSize.Height - original.Size.Height);

            Size ratio_size = Size.Empty;
            Image outImageData = null;

            // 中間画像生成
            ratio_size.Width = (int)(original.Size.Width * (1f + ratio * scalingSignWidth));
            // Continuing 400x200 to 100x50, the steps go 300x150, 225x112, 168x84 and 126x63. The
            // next candidate, 94x47, passes 100 in width, so the final draw goes from 126x63
            // straight to 100x50.
            ratio_size.Height = (int)(original.Size.Height * (1f + ratio * scalingSignHeight));

            // 渡された画像延べ回数リサイズをしたかどうか
            if (((ratio_size.Width - targetSize.Width) * scalingSignWidth >= 0)
                    || ((ratio_size.Height - targetSize.Height) * scalingSignHeight >= 0)) {
                // This branch runs when either side would meet or pass its target. It also runs
                // when a side already equals its target, because a sign of zero makes that product
                // zero.
                outImageData = ScalingAtOnec(original, targetSize, interpolationMode);

            } else {
                // The intermediate image is disposed once the recursive call returns its own new
                // image, and the caller's original is never disposed here.
                using (Image ratioOriginalData = ScalingAtOnec(original, ratio_size, interpolationMode)) {
                    // 再帰を実行
                    outImageData = ScalingByStepping(ratioOriginalData, targetSize, ratio, interpolationMode);
                }
            }
            return outImageData;
        }

        /// <summary>
        /// 引数で指定したImageをGraphicsで変更する
        /// </summary>
        /// <param name="original">入力画像</param>
        /// <param name="targetSize">目的サイズ</param>
        /// <param name="interpolationMode">補間方式</param>
        /// <returns></returns>
        public static Image ScalingAtOnec(Image original, Size targetSize, InterpolationMode interpolationMode)
        {
            // リサイズ用画像の作成
            Image outImage = new Bitmap(targetSize.Width, targetSize.Height, PixelFormat.Format24bppRgb);

            // リサイズ
            using (Graphics g = Graphics.FromImage(outImage)) {
                // 画質調整
                g.InterpolationMode = interpolationMode;

                // 描画
                g.DrawImage(original, 0, 0, targetSize.Width, targetSize.Height);

                g.Dispose();
            }

            return outImage;
        }
    }
}
