using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    /// <summary>
    /// Represents an Action Input Pin.
    /// </summary>
    internal class MyActionInputPin : MyInputPin, IMyActionInputPin
    {
        public MyActionInputPin(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Persistent references

        /// <summary>
        /// Gets or sets the Action that the ActionInputPin owns and that supplies its value.
        /// </summary>
        public IMyAction FromAction
        {
            // The action is owned by the pin, so setting FromAction moves the action under the pin.
            get => OwnedElementsUnordered.OfType<IMyAction>().SingleOrDefault();
            set => value.Owner = this;
        }
        #endregion
    }
}
