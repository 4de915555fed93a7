using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    //
    // Behavior
    //
    /// <summary>
    /// Here is a typical very complete dump ot a Rhapsody behavior: 
    /// 
    /// <Behavior GUID="{329A0448-D86F-48e3-AACD-2FE372D5DA23}" Export="None" Stereotype="classes.active.Behavior">
    ///   <Extension GUID="{B316D4AB-2548-11d4-887B-00D0B72259E6}" Kind="Operation">
    ///     <Actions>
    ///       <Action>x = x + 1;</Action>
    ///     </Actions>
    ///   </Extension>
    /// </Behavior>
    /// </summary>
    public interface IMyBehavior : IMyClass
    {
        /// <summary>
        /// Gets the classifier defining this behavior
        /// </summary>
        IMyClass Class{ get; }

        ///// <summary>
        ///// Gets a behavior feature of the specification which this behavior implements. If the behavior is owned
        ///// by an interface or by an classifier, then the specification will be an operation of the respective
        ///// interface or class. Its mandatory for this property to point to a feature if this behavior is the method of such
        ///// feature.
        ///// </summary>
        IMyBehavioralFeature Specification { get; }

    }
}
