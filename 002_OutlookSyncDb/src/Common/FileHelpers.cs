/*
 * Two file helpers. One scales a picture to fit the configured maximum contact picture size and
 * saves it as a JPEG at quality 100. The other makes a string usable as a file name by dropping
 * quotes and replacing characters that Path.GetInvalidFileNameChars reports.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;


namespace OutlookSyncDb.Common
{
    public static class FileHelpers
    {
        public static void CreateThumbnailBitmap(Bitmap image, string filePath)
        {
            var targetHeight = OutlookSyncDb.Properties.Settings.Default.MaxContactPictureHeight;
            var targetWidth = OutlookSyncDb.Properties.Settings.Default.MaxContactPictureWidth;

            // Cross-multiplication compares aspect ratios: a relatively taller image keeps the
            // maximum height and has its width scaled, otherwise the width is fixed. For example,
            // with a 100x100 box and a 400 wide, 200 high image, 200*100 is not greater than
            // 400*100, so the height becomes 100/400*200 = 50. The decimal cast keeps the
            // fraction, and smaller images are enlarged the same way.
            if (image.Height * OutlookSyncDb.Properties.Settings.Default.MaxContactPictureWidth > image.Width * OutlookSyncDb.Properties.Settings.Default.MaxContactPictureHeight)
            {
                targetWidth = Convert.ToInt32(((decimal)OutlookSyncDb.Properties.Settings.Default.MaxContactPictureHeight / image.Height) * image.Width);
            }
            else
            {
                targetHeight = Convert.ToInt32(((decimal)OutlookSyncDb.Properties.Settings.Default.MaxContactPictureWidth / image.Width) * image.Height);
            }

            using (Image thumb = new Bitmap(targetWidth, targetHeight))
            {
                Graphics graphic = Graphics.FromImage(thumb);

                graphic.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphic.SmoothingMode = SmoothingMode.HighQuality;
                graphic.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphic.CompositingQuality = CompositingQuality.HighQuality;

                graphic.DrawImage(image, 0, 0, targetWidth, targetHeight);

                ImageCodecInfo[] info = ImageCodecInfo.GetImageEncoders();
                EncoderParameters encoderParameters = new EncoderParameters(1);
                encoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, 100L);
                thumb.Save(filePath, System.Array.Find(info, x => x.FormatID == ImageFormat.Jpeg.Guid), encoderParameters);
            }
        }

        public static string RemoveInvalidCharsFromFileName(string fileName)
        {
            //Doppelte Anführungszeichen am Anfang und Ende entfernen
            var result = fileName;
            // Only a leading quote triggers this, and then every quote in the string is removed.
            // Quotes elsewhere are turned into hyphens by the loop below. A null name throws here.
            if (result.StartsWith("\""))
            {
                result = result.Replace("\"", string.Empty);
            }

            //Entferne alle Zeichen, die für den Dateinamen nicht zugelässig sind
            foreach (var ch in Path.GetInvalidFileNameChars())
            //Das ist evtl. nötig, andernfalls können die E-Mails nicht geöffnet werden (z.B. bei einem Pfad von mehr als 260 Zeichen beim öffnen einer E-Mail)
            {
                // Each invalid character becomes a hyphen, so the length stays the same, e.g. a:b
                // becomes a-b.
                result = result.Replace(ch, '-');
            }

            return result;
        }
    }
}
