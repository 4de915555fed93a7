/*
 * Wraps an intermediate object as a use-case actor. It adds no members and passes both constructor
 * arguments to the behaviored-classifier base.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.UseCase;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.UseCase
{
    /// <summary>
    /// Class MyUML concrete Actor.
    /// </summary>
    internal class MyActor : MyBehavioredClassifier, IMyActor
    {
        public MyActor(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
    }
}
