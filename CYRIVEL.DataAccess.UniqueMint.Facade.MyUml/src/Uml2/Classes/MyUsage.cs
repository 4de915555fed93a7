/*
 * Exposes a usage as a dependency facade that adds no members, so every behaviour comes from
 * MyDependency through the constructor below.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    /// <summary>
    /// Represents a Usage.
    /// </summary>
    internal class MyUsage : MyDependency, IMyUsage
    {
        public MyUsage(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
    }
}
