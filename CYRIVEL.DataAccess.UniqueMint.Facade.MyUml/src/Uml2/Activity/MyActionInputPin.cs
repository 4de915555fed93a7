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
        /// Gets or sets the Action that owns the ActionInputPin.
        /// </summary>
        public IMyAction FromAction
        {
            // The owning action is the pin's Owner, and setting FromAction moves the pin under the
            // given action.
            get => this.Owner as IMyAction;
            set => this.Owner = value;
        }
        #endregion
    }
}
