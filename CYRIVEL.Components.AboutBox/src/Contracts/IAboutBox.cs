/*
 * Contract for an about box that shows an IProductData, with flags for top-most and taskbar
 * display and a call to show it.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYRIVEL.Components.AboutBox.Contracts
{
    public interface IAboutBox
    { 
        IProductData ProductData
        { get; set; }

        bool TopMost
        {
            get;
            set;
        }
        
        bool ShowInTaskbar
        {
            get;
            set;
        }
        
        void Show(); 
    }
}
