/*
 * Pairs a product name and version fixed at construction; LicenseManager's public constructor and
 * StartDemo use them to choose what to check out.
 */
using System;

namespace SELDAZO.Components.Licensing.RLM
{
    public class Product
    {
        public string Name { get; private set; }
        public string Version { get; private set; }
        
        public Product(string name, string version)
        {
            Name = name;
            Version = version;
        }

        private Product() { }
    }
}
