using System;

namespace CYRIVEL.Components.AboutBox.Contracts
{
    public interface IAssemblyInfo
    {
        string Details
        { get; set; }

        string Author
        { get; set; }

        string Version
        { get; set; }

        String ProductVersion
        { get; set; }

        String ProductName
        { get; set; }
    }
}
