/*
 * Wraps the WPF file dialogs to pick image files and to save a BitmapSource, with the dialog
 * filter built from AllowedExtensions. Save shows a SaveFileDialog and picks an encoder from the
 * chosen file's extension. It then applies the optional Thumbnail, Palette and Metadata and writes
 * one frame. For JPEG and WMP the quality is requested from QualitiyRequired subscribers. Open and
 * OpenMultiple only return Uris of the chosen files and never read them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace VersickerungsExpert
{
    /// <summary>
    /// Helper class for an easier way of opening and saving.
    /// </summary>
    public sealed class VsxImageFileHelper
    {
        /// <summary>
        /// Creates a new instance of ImageFileHelper.
        /// </summary>
        public VsxImageFileHelper()
        {
            // Starts empty, which yields an empty filter string; set it to null to offer every
            // filter.
            AllowedExtensions = new List<ImageFileExtensions>();
        }
        /// <summary>
        /// Gets or sets the InitialDirectory for the open and save operation.
        /// </summary>
        public string InitialDirectory { get; set; }
        /// <summary>
        /// Gets or sets the InitialFilename for the open and save operation.
        /// </summary>
        public string InitialFileName { get; set; }
        /// <summary>
        /// Gets or sets the allowed extension for the open and save operation.
        /// </summary>
        public List<ImageFileExtensions> AllowedExtensions { get; set; }
        /// <summary>
        /// Gets or sets the Metadata for the save operation.
        /// </summary>
        public BitmapMetadata Metadata { get; set; }
        /// <summary>
        /// Gets or sets the Palette for the save operation.
        /// </summary>
        public BitmapPalette Palette { get; set; }
        /// <summary>
        /// Gets or sets the Thumbnail for the save operation.
        /// </summary>
        public BitmapSource Thumbnail { get; set; }
        /// <summary>
        /// Creates a OpenFileDialog and returns the FilePath immediately AFTER closing the dialog.
        /// </summary>
        public Uri Open()
        {
            // Returns null when the dialog is cancelled.
            return Open(GetOFD(false));
        }
        /// <summary>
        /// Creates a OpenFileDialog and returns the FilePathS immediately AFTER closing the dialog.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Uri> OpenMultiple()
        {
            // The result is lazy: the dialog opens only when the sequence is enumerated, and again
            // on every new enumeration.
            return OpenMultiple(GetOFD(true));
        }
        /// <summary>
        /// Creates a SaveFileDialog and saves the image immediately AFTER closing the dialog.
        /// </summary>
        /// <param name="image">The image to save.</param>
        /// <returns>Returns true if the image was saved.</returns>
        public bool Save(BitmapSource image)
        {
            return Save(image, GetSFD());
        }

        /// <summary>
        /// Only asks for a path and writes nothing; returns null on cancel.
        /// </summary>
        public String Save()
        {
            SaveFileDialog sfd = GetSFD();
            if (sfd.ShowDialog() == true)
            {
                return sfd.FileName;
            }
            return null;
        }

        /// <summary>
        /// Raised while saving JPEG or WMP so a handler can change args.Quality before the encoder
        /// uses it.
        /// </summary>
        public event EventHandler<QualitiyRequiredEventArgs> QualitiyRequired;

        private Uri Open(OpenFileDialog ofd)
        {
            if (ofd.ShowDialog() == true)
            {
                return new Uri(ofd.FileName, UriKind.RelativeOrAbsolute);
            }
            return null;
        }

        private IEnumerable<Uri> OpenMultiple(OpenFileDialog ofd)
        {
            if (ofd.ShowDialog() == true)
            {
                // Every selected name becomes one Uri; a cancelled dialog yields an empty
                // sequence.
                foreach (var fileName in ofd.FileNames)
                {
                    yield return new Uri(fileName, UriKind.RelativeOrAbsolute);
                }
            }
        }

        private bool Save(BitmapSource image, SaveFileDialog sfd)
        {
            if (sfd.ShowDialog() == true)
            {
                BitmapEncoder encoder = GetEncoder(image, sfd);
                // An unknown extension has no encoder; then nothing is written.
                if (encoder == null)
                {
                    return false;
                }

                // FileMode.Create overwrites an existing file.
                using (Stream stream = new FileStream(sfd.FileName, FileMode.Create))
                {
                    // The encoder already holds the single frame added in GetEncoder.
                    encoder.Save(stream);
                }
                return true;
            }
            return false;
        }

        private BitmapEncoder GetEncoder(BitmapSource image, SaveFileDialog sfd)
        {
            BitmapEncoder encoder = null;
            // Takes the text after the last dot, lower-cased: "Plan.V2.JPG" gives "jpg". A path
            // with no dot in its file name yields text that matches no case and falls to default.
            string ext = sfd.FileName.ToLower().Split('.').Last();

            switch (ext)
            {
                case "png":
                    encoder = new PngBitmapEncoder();
                    break;
                case "jpg":
                case "jpeg":
                    encoder = new JpegBitmapEncoder { QualityLevel = GetQualitiy(ImageFileExtensions.JPG) };
                    break;
                case "bmp":
                // "dib" is written with the BMP encoder.
                case "dib":
                    encoder = new BmpBitmapEncoder();
                    break;
                case "tif":
                case "tiff":
                    encoder = new TiffBitmapEncoder();
                    break;
                case "gif":
                    encoder = new GifBitmapEncoder();
                    break;
                case "wmp":
                    encoder = new WmpBitmapEncoder { QualityLevel = GetQualitiy(ImageFileExtensions.WMP) };
                    break;
                default:
                    return null;
            }
            // Each optional extra is applied only when the caller set it.
            if (Thumbnail != null)
            {
                encoder.Thumbnail = Thumbnail;
            }
            if (Palette != null)
            {
                encoder.Palette = Palette;
            }
            if (Metadata != null)
            {
                encoder.Metadata = Metadata;
            }
            // BitmapFrame.Create wraps the image as the single frame to be written.
            encoder.Frames.Add(BitmapFrame.Create(image));

            return encoder;
        }

        private byte GetQualitiy(ImageFileExtensions imageType)
        {
            // The delegate is copied to a local so a subscriber removed between the null check and
            // the call cannot cause a NullReferenceException.
            var qqrArgs = QualitiyRequired;

            if (qqrArgs != null)
            {
                QualitiyRequiredEventArgs args = null;

                // JPEG proposes 94 within 1..100, WMP proposes 1 within 1..255; GetEncoder passes
                // only these two types, others throw.
                switch (imageType)
                {
                    case ImageFileExtensions.JPG:
                        args = new QualitiyRequiredEventArgs(1, 100, 94, imageType);
                        break;
                    case ImageFileExtensions.WMP:
                        args = new QualitiyRequiredEventArgs(1, 255, 1, imageType);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // The handler may change Quality, and the value is returned as set, without
                // checking it against Minimum and Maximum.
                qqrArgs(this, args);
                return args.Quality;
            }

            // Without subscribers, JPEG and WMP both get quality 94.
            return 94;
        }

        private OpenFileDialog GetOFD(bool multiSelect)
        {
            // Open and save dialogs share the same filter, folder and initial name.
            return new OpenFileDialog
                       {
                           Filter = GetFilter(AllowedExtensions),
                           InitialDirectory = InitialDirectory,
                           Multiselect = multiSelect,
                           FileName = InitialFileName
                       };
        }

        private SaveFileDialog GetSFD()
        {
            return new SaveFileDialog
            {
                Filter = GetFilter(AllowedExtensions),
                InitialDirectory = InitialDirectory,
                FileName = InitialFileName
            };
        }

        private string GetFilter(List<ImageFileExtensions> allowedExtensions)
        {
            var sb = new StringBuilder();

            // Filters appear in a fixed order no matter the list order.
            if (allowedExtensions == null || allowedExtensions.Contains(ImageFileExtensions.PNG))
            {
                AppendFilter(sb, ImageFileExtensions.PNG);
            }
            if (allowedExtensions == null || allowedExtensions.Contains(ImageFileExtensions.JPG))
            {
                AppendFilter(sb, ImageFileExtensions.JPG);
            }
            if (allowedExtensions == null || allowedExtensions.Contains(ImageFileExtensions.BMP))
            {
                AppendFilter(sb, ImageFileExtensions.BMP);
            }
            if (allowedExtensions == null || allowedExtensions.Contains(ImageFileExtensions.TIFF))
            {
                AppendFilter(sb, ImageFileExtensions.TIFF);
            }
            if (allowedExtensions == null || allowedExtensions.Contains(ImageFileExtensions.GIF))
            {
                AppendFilter(sb, ImageFileExtensions.GIF);
            }
            if (allowedExtensions == null || allowedExtensions.Contains(ImageFileExtensions.WMP))
            {
                AppendFilter(sb, ImageFileExtensions.WMP);
            }
            if (allowedExtensions == null || allowedExtensions.Contains(ImageFileExtensions.All))
            {
                AppendFilter(sb, ImageFileExtensions.All);
            }
            // Example: a list of JPG and PNG gives "Portable Network Graphic (*.PNG)|*.png|JPEG
            // (*.JPEG;*.JPG)|*.jpeg;*.jpg".
            return sb.ToString();
        }

        private void AppendFilter(StringBuilder filterBuilder, ImageFileExtensions extension)
        {
            // "|" separates consecutive description|pattern pairs and is left out before the first
            // pair.
            if (filterBuilder.Length != 0)
            {
                filterBuilder.Append("|");
            }

            switch (extension)
            {
                case ImageFileExtensions.PNG:
                    filterBuilder.Append("Portable Network Graphic (*.PNG)|*.png");
                    break;
                case ImageFileExtensions.JPG:
                    filterBuilder.Append("JPEG (*.JPEG;*.JPG)|*.jpeg;*.jpg");
                    break;
                case ImageFileExtensions.BMP:
                    filterBuilder.Append("Bitmap (*.BMP)|*.bmp");
                    break;
                case ImageFileExtensions.TIFF:
                    filterBuilder.Append("TIFF (*.TIFF;*.TIF)|*.tiff;*.tif");
                    break;
                case ImageFileExtensions.GIF:
                    filterBuilder.Append("GIF (*.GIF)|*.gif");
                    break;
                case ImageFileExtensions.WMP:
                    filterBuilder.Append("Windows Media Photo (*.WMP)|*.wmp");
                    break;
                case ImageFileExtensions.All:
                    filterBuilder.Append("All Files|*.*");
                    break;
            }
        }
    }
    /// <summary>
    /// Carries the proposal to QualitiyRequired handlers: Minimum and Maximum are fixed by the
    /// constructor, while the handler may change Quality.
    /// </summary>
    public sealed class QualitiyRequiredEventArgs : EventArgs
    {
        public byte Quality { get; set; }
        public byte Minimum { get; private set; }
        public byte Maximum { get; private set; }
        public ImageFileExtensions Type { get; set; }

        public QualitiyRequiredEventArgs(byte minimum, byte maximum, byte quality, ImageFileExtensions type)
        {
            Minimum = minimum;
            Maximum = maximum;
            Quality = quality;
            Type = type;
        }
    }
    /// <summary>
    /// Each value maps to one filter in AppendFilter, and All adds the "*.*" filter.
    /// </summary>
    public enum ImageFileExtensions
    {
        PNG,
        JPG,
        BMP,
        TIFF,
        GIF,
        WMP,
        All
    }
}
