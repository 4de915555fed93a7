/*
 * Maps the facade's role names to the reference group and property names it reads and writes,
 * taking each value from ReferenceConstant or, for ChangeExpression, from the MyUml string
 * constants.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml
{
    /// <summary>
    /// Reference group and property names read and written by the facade classes.
    /// </summary>
    internal static class MyUmlIntermediateRoles
    {
        /// <summary>
        /// Each value is a const, so it is copied into this assembly when it compiles; a changed
        /// source constant takes effect here only after a rebuild.
        /// </summary>
        public const string Type = ReferenceConstant.TYPE;
        public const string PartWithPort = ReferenceConstant.PART_WITH_PORT;
        public const string RedefinedPort = ReferenceConstant.REDEFINED_PORT;
        public const string ValueSpecification = ReferenceConstant.VALUE_SPECIFICATION;
        public const string ParameterReference = ReferenceConstant.PARAMETER_REFERENCE;
        public const string CallEventReference = ReferenceConstant.CALL_EVENT_REFERENCE;
        public const string BehaviorSpecification = ReferenceConstant.BEHAVIOR_SPECIFICATION;
        public const string EventProperty = ReferenceConstant.EVENT_PROPERTY;
        public const string ChangeExpression = DataModels.MyUml.StringConstants.MyUml.CHANGE_EXPRESSION;
    }
}
