/*
 * Full data set behind the About window: it inherits the assembly strings of AssemblyInfoViewModel
 * and adds the product logo, display flags, a nested Product entry, log files and plugins.
 * Creating an instance also creates a LogFileCollection, which starts its background scan of NLog
 * targets at once. The logo can come from a System.Drawing image, from an embedded resource found
 * by name in a given assembly or in this library, or from a URI or file path; every route ends in
 * ProductLogo, which raises PropertyChanged.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CYRIVEL.Components.AboutBox.Contracts;

namespace CYRIVEL.Components.AboutBox.Model
{
    internal class ProductDataViewModel : AssemblyInfoViewModel, IProductData
    {
        /// <summary>
        /// This assembly is searched first by SetProductLogo(string); when it is null that search
        /// finds nothing and the next source is tried.
        /// </summary>
        public Assembly Assembly { get; set; }

        /// <summary>
        /// Log files stay hidden unless a caller sets this to true.
        /// </summary>
        private bool _showLogFiles = false;

        public bool ShowLogFiles
        {
            get { return _showLogFiles; }
            set
            {
                if (_showLogFiles == value) return;
                _showLogFiles = value;
                OnPropertyChanged();
            }
        }

        private bool _showLLButton = true;

        public bool ShowLLButtonIcon
        {
            get { return _showLLButton; }
            set
            {
                if (_showLLButton == value) return;
                _showLLButton = value;
                OnPropertyChanged();
            }
        }



        private ImageSource _productLogo = null;
        public ImageSource ProductLogo
        {
            get { return _productLogo; }
            set
            {
                if (_productLogo == value) return;
                _productLogo = value;
                OnPropertyChanged();
            }
        }

        private IAssemblyInfo _product = new AssemblyInfoViewModel();

        public IAssemblyInfo Product
        {
            get { return _product; }
            set
            {
                if (_product == value) return;
                _product = value;
                OnPropertyChanged();
            }
        }

        private LogFileCollection _logFiles = new LogFileCollection();
        public LogFileCollection LogFiles
        {
            get { return _logFiles; }
            set
            {
                if (_logFiles == value) return;
                _logFiles = value;
                OnPropertyChanged();
            }
        }

        private AssemblyInfoCollection _plugins = new AssemblyInfoCollection();

        public AssemblyInfoCollection Plugins
        {
            get { return _plugins; }
            set
            {
                if (_plugins == value) return;
                _plugins = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// Searches the given assembly first, then this library's own assembly; when neither holds
        /// a match the logo is left unchanged.
        /// </summary>
        public void SetProductLogo(Assembly assembly, string embeddedResourceName)
        {
            Image img;

            img = GetEmbeddedResource(assembly, embeddedResourceName);

            if (img == null)
                img = GetEmbeddedResource(Assembly.GetExecutingAssembly(), embeddedResourceName);

            if (img != null)
                SetProductLogo(img);
        }


        public void SetProductLogo(Image img)
        {
            // Copies the image into a Bitmap so it can be encoded as PNG and turned into a WPF
            // image source.
            ProductLogo = ToWpfBitmap(new Bitmap(img));
        }

        /// <summary>
        /// Tries in order: an embedded resource in Assembly, then one in this library, then the
        /// string as an absolute URI, then as a pack URI relative to the application, then as a
        /// path relative to this library's folder. Each failure moves on silently, and if all fail,
        /// ProductLogo keeps its old value.
        /// </summary>
        public void SetProductLogo(string resourceUri)
        {
            var img = GetEmbeddedResource(Assembly, resourceUri);

            if (img == null)
                img = GetEmbeddedResource(Assembly.GetExecutingAssembly(), resourceUri);

            if (img != null)
            {
                SetProductLogo(img);
            }
            else
            {
                try
                {
                    ProductLogo = new BitmapImage(new Uri(resourceUri));
                }
                catch (Exception)
                {
                    try
                    {
                        ProductLogo = new BitmapImage(new Uri("pack://application:,,,/" + resourceUri));
                    }
                    catch (Exception)
                    {
                        try
                        {
                            var uriString = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), resourceUri);
                            // Combining a folder such as C:\App with images\logo.png gives
                            // C:\App\images\logo.png, and LocalPath turns the parsed URI back into
                            // a plain file path.
                            ProductLogo = new BitmapImage(new Uri(new Uri(uriString).LocalPath));
                        }
                        catch (Exception)
                        {
                            //ignore
                        }
                    }
                }
            }
        }

        private Image GetEmbeddedResource(Assembly assembly, string resourceName)
        {
            if (assembly != null)
            {
                // The match ignores case, and the first name that ends with the given one wins, so
                // logo.png matches My.Resources.logo.png; when several names share that ending,
                // whichever is listed first is used.
                string resource = assembly.GetManifestResourceNames().FirstOrDefault(
                    item =>
                        item.ToLower().EndsWith(resourceName.ToLower()) ||
                        item.Equals(resourceName, StringComparison.CurrentCultureIgnoreCase));
                if (!string.IsNullOrEmpty(resource))
                {
                    return Image.FromStream(assembly.GetManifestResourceStream(resource));
                }
            }

            return null;
        }


        /// <summary>
        /// Converts the bitmap to a BitmapImage through an in-memory PNG. Freezing makes the result
        /// read-only and usable from threads other than the one that created it.
        /// </summary>
        private static BitmapSource ToWpfBitmap(Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png); // bitmap is the image which you want to show.

                stream.Position = 0;
                var result = new BitmapImage();
                result.BeginInit();
                // According to MSDN, "The default OnDemand cache option retains access to the stream until the image is needed."
                // Force the bitmap to load right now so we can dispose the stream.
                result.CacheOption = BitmapCacheOption.OnLoad;
                result.StreamSource = stream;
                result.EndInit();
                result.Freeze();
                return result;
            }
        }
    }
}
