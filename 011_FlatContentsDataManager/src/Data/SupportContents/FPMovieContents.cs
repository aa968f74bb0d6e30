/*
 * Movie content. CheckInput only checks that the file exists and is at most 2 GB, without opening
 * it. CreateThumbnail returns a fixed preview bitmap from the project resources rather than a
 * frame of the movie.
 */
using System;
using System.Drawing;
using BRIROREN.Common;

namespace FlatContentsDataManager.Data.SupportContents
{
    public class FPMovieContents : FPContentsBase
    {
        private const long THRESHOLD_CONTENTS_FILE_SIZE = 2147483648L; // 2GB
        
        public FPMovieContents(FPContentsType type, String extension)
            : base(type, extension)
        {
        }

        public override FPErrorId CheckInput()
        {
            if (System.IO.File.Exists(_filepath) == false)
            {
                return FPErrorId.ContentsNotFound;
            }

            // The size is compared in bytes, with the same strictly-greater test as the image
            // check, so exactly 2^31 bytes passes.
            long size = Utility.GetFileSize(_filepath);
            if (THRESHOLD_CONTENTS_FILE_SIZE < size)
            {
                return FPErrorId.ContentsFileSizeOver;
            }
            
            return FPErrorId.Success;
        }

        public override System.Drawing.Image CreateThumbnail()
        {
            return Properties.Resources.preview_movie_400;
        }
    }
}
