using System;
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.CodeBeamer
{
    public partial class FromUmlConverter
    {
        /// <summary>
        /// Elements for which this returns true are left out of the conversion; by default none is.
        /// </summary>
        private readonly Func<IIntermediateObject, bool> _toBeConverted = _ => false;
    }
}
