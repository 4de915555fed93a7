using CYRIVEL.Components.AboutBox.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace CYRIVEL.Components.AboutBox.Contracts
{
    /// <summary>
    /// This class stores a series of assemblies in order to get their data, show it in the about box
    /// and have access to them in the aboutbox
    /// </summary>
   
    public class AssemblyInfoCollection: List<IAssemblyInfo>
    {
        public AssemblyInfoCollection() {
            // Only in the designer are four placeholder entries added, so the list has sample rows
            // to render; at run time it starts empty.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                Add(new AssemblyInfoViewModel());
                Add(new AssemblyInfoViewModel());
                Add(new AssemblyInfoViewModel());
                Add(new AssemblyInfoViewModel());
            }
        }
    }
}
