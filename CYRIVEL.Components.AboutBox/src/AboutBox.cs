/*
 * Opens the About window for one set of product data, either modeless or modal. The constructors
 * differ only in how they build that data, and all of them end in the constructor taking
 * IProductData, which just stores it. ProductData, TopMost and ShowInTaskbar are read each time a
 * window is shown, so changes made between calls apply to the next window.
 */
using System.Drawing;
using System.Reflection;
using System.Windows;
using CYRIVEL.Components.AboutBox.Contracts;

namespace CYRIVEL.Components.AboutBox
{
    public class AboutBox : IAboutBox
    {

        public IProductData ProductData { get; set; }

        public bool TopMost { get; set; }

        public bool ShowInTaskbar { get; set; }

        public AboutBox() : this(DataFactory.EmptyProduct())
        {
        }

        public AboutBox(Assembly productAssembly) : this(DataFactory.FromAssembly(productAssembly, (Image)null, null))
        {
        }
        
        public AboutBox(Assembly productAssembly, string logo) : this(DataFactory.FromAssembly(productAssembly, logo, null))
        {
        }
        
        public AboutBox(Assembly productAssembly, Image logo) : this(DataFactory.FromAssembly(productAssembly, logo, null))
        {
        }

        public AboutBox(IProductData productData)
        {
            ProductData = productData;
        }

        public void Show()
        {
            // Each call builds a fresh window whose bindings resolve against ProductData; Show
            // returns at once while the window stays open.
            new AboutWindow()
            {
                DataContext = ProductData,
                Topmost = TopMost,
                ShowInTaskbar = ShowInTaskbar,
                ShowActivated = true
            }.Show();
        }

        public void ShowDialog()
        {
            // Same setup as Show, but ShowDialog blocks the caller until the window closes.
            new AboutWindow()
            {
                DataContext = ProductData,
                Topmost = TopMost,
                ShowInTaskbar = ShowInTaskbar,
                ShowActivated = true
            }.ShowDialog();
        }
    }
}
