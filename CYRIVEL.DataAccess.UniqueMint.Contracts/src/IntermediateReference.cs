/*
 * Describes a directed, named link from a source identifier to a target identifier together with
 * constraint flags, serializable through DataContract and protobuf-net. Identity is the triple of
 * source, target and group name: Equals, GetHashCode and CompareTo use only those fields and
 * ignore Constraints. When no constraints are passed in, the constructor looks the group name up
 * in DefaultReferenceConstraints, a fixed table built once per process, and unlisted names fall
 * back to ReferenceConstraints.Default. The nested SimpleComparer adds null handling on top of
 * CompareTo so that lists that may hold null can be sorted.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ProtoBuf;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    [Serializable]
    [DataContract(Name = "ref", Namespace = "http://www.meltebex.example")]
    [ProtoContract(UseProtoMembersOnly = true)]
    public class IntermediateReference : IEquatable<IntermediateReference>, IComparable<IntermediateReference>, IIntermediateElement
    {
        /// <summary>
        /// Group name of the reference from an element to its owner.
        /// </summary>
        public const string ContainmentReference = ReferenceConstant.OWNER;

        /// <summary>
        /// Prefix of the groups (StateEntry, StateDo, StateExit ...) whose sources also hold the
        /// target's identifier in a tag.
        /// </summary>
        public const string StateMachineStateProperty = "State";

        [DataMember(Name = "src")]
        [ProtoMember(1)]
        public Identifier Source { get; private set; }

        [DataMember(Name = "tgt")]
        [ProtoMember(2)]
        public Identifier Target { get; private set; }

        [DataMember(Name = "type")]
        [ProtoMember(3)]
        public string GroupName { get; private set; }

        [DataMember(Name = "constraints")]
        [ProtoMember(4)]
        public ReferenceConstraints Constraints { get; private set; }

        /// <summary>
        /// Together with the private setters, this lets serializers create an empty instance and
        /// fill in the members.
        /// </summary>
        private IntermediateReference()
        {
        }

        /// <summary>
        /// Constraints come from the table. Example: group "Class_Has_Operation" yields
        /// ExistentialExistence | SingleReference, while a group not in the table yields
        /// ReferenceConstraints.Default. A null groupName throws ArgumentNullException from the
        /// dictionary lookup.
        /// </summary>
        public IntermediateReference(Identifier source, Identifier target, string groupName)
        {
            this.Source = source;
            this.Target = target;
            this.GroupName = groupName;
            this.Constraints = DefaultReferenceConstraints.GetDefault(groupName);
        }

        /// <summary>
        /// Skips the table, so a reference can carry constraints different from the default for its
        /// group; equality and ordering are not affected.
        /// </summary>
        public IntermediateReference(Identifier source, Identifier target, string groupName, ReferenceConstraints constraints)
        {
            this.Source = source;
            this.Target = target;
            this.GroupName = groupName;
            this.Constraints = constraints;
        }


        #region Equality Operators

        /// <summary>
        /// Shared comparer instance for sorting references, including lists that contain null.
        /// </summary>
        [ProtoIgnore] public static IComparer<IntermediateReference> Comparer { get; } = new SimpleComparer();

        private class SimpleComparer : IComparer<IntermediateReference>
        {
            /// <summary>
            /// Null sorts before any reference and two nulls tie. Example: sorting [r, null] gives
            /// [null, r]. Non-null pairs go to CompareTo, which has no null guard of its own.
            /// </summary>
            public int Compare(IntermediateReference x, IntermediateReference y)
            {
                if ((x == null) || (y == null))
                {
                    if ((x == null) && (y == null))
                        return 0;
                    else if (x == null)
                        return -1;
                    else
                        return 1;
                }

                return x.CompareTo(y);
            }
        }

        public bool Equals(IntermediateReference other)
        {
            // The class defines no == operator, so this is a reference null test.
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Constraints are ignored: two references with the same source, target and group but
            // different constraints are equal, and a HashSet treats them as duplicates.
            return Source == other.Source && Target == other.Target && string.Equals(GroupName, other.GroupName);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Requires the exact same runtime type, so a derived instance is never equal to a base
            // instance through this overload, although Equals(IntermediateReference) has no such
            // check.
            if (obj.GetType() != this.GetType())
                return false;

            return Equals((IntermediateReference) obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply-and-add wrap on overflow instead of throwing in a
            // checked build. It hashes the same three fields as Equals, so equal references hash
            // equally.
            unchecked
            {
                return ((17 * 31 + (GroupName != null ? GroupName.GetHashCode() : 0)) * 31 + (Source != null ? Source.GetHashCode() : 0)) * 31 + (Target != null ? Target.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// Orders by Source, then Target, then group name compared ordinally. Example: two
        /// references with the same source and target and groups "A" and "B" give a negative
        /// result, so "A" sorts first. other must not be null.
        /// </summary>
        public int CompareTo(IntermediateReference other)
        {
            int result;

            result = Source.CompareTo(other.Source);
            if (result != 0)
                return result;

            result = Target.CompareTo(other.Target);
            if (result != 0)
                return result;

            result = string.CompareOrdinal(GroupName, other.GroupName);
            if (result != 0)
                return result;

            return 0;
        }

        public override string ToString()
        {
            return "[src=" + Source + "][tgt=" + Target + "][typ=" + GroupName;
        }

        #endregion


        /// <summary>
        /// Fixed table of default constraints keyed by group name; it is only read after the static
        /// constructor has filled it.
        /// </summary>
        public static class DefaultReferenceConstraints
        {
            /// <summary>
            /// Uses the default string comparer, which is ordinal and case-sensitive, so a key that
            /// differs only in case misses and gets ReferenceConstraints.Default.
            /// </summary>
            private static readonly Dictionary<string, ReferenceConstraints> _defaultConstraintMap;

            static DefaultReferenceConstraints()
            {
                // Dictionary.Add throws on a duplicate key, so each group name may appear only
                // once; a duplicate would make the static constructor fail, and every later use of
                // this class would throw TypeInitializationException.
                _defaultConstraintMap = new Dictionary<string, ReferenceConstraints>();

                // An element has one owner and cannot exist without it.
                _defaultConstraintMap.Add(ContainmentReference, ReferenceConstraints.SingleReference | ReferenceConstraints.ExistentialExistence);

                // The only entry in the table with the forward Impact flag.
                _defaultConstraintMap.Add("Package_Part_Of_Model", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.SingleReference | ReferenceConstraints.Impact);
                // Package_Contains_Class and Package_Contains_Diagram carry the same five flags.
                // Among the Package_Contains_ groups, only these two add
                // ReverseExistentialExistence.
                _defaultConstraintMap.Add("Package_Contains_Class", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.ReverseExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature);
                _defaultConstraintMap.Add("Package_Contains_Diagram", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.ReverseExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature);
                _defaultConstraintMap.Add("Package_Contains_Package", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature);
                // Only reverse flags and no SingleReference, unlike the Package_Contains_ groups.
                _defaultConstraintMap.Add("Model_Contains_Package", ReferenceConstraints.ReverseUpdate | ReferenceConstraints.ReverseIntegralFeature);
                _defaultConstraintMap.Add("Package_Contains_Enumeration", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature);
                _defaultConstraintMap.Add("Package_Contains_Primitive", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature);
                // These four _Has_ groups share exactly ExistentialExistence | SingleReference.
                _defaultConstraintMap.Add("Class_Has_Operation", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Generalizable_Has_Generalization", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Association_Has_Connection", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Dependency_Has_ClientReference", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.SingleReference);
                // Seven flags, the most of any entry, and one of only two entries with
                // RequiredForUpdate.
                _defaultConstraintMap.Add("Constraint_Is_Attached", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.ReverseUpdate | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature | ReferenceConstraints.ReverseIntegralFeature | ReferenceConstraints.ReverseImpact | ReferenceConstraints.RequiredForUpdate);
                // These three groups share ReverseUpdate | SingleReference.
                _defaultConstraintMap.Add("Package_Is_Unlocked", ReferenceConstraints.ReverseUpdate | ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Element_Is_Locked", ReferenceConstraints.ReverseUpdate | ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("State_Is_For_Package", ReferenceConstraints.ReverseUpdate | ReferenceConstraints.SingleReference);
                // Sets no SingleReference flag.
                _defaultConstraintMap.Add("Element_Contains_Child", ReferenceConstraints.ReverseExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.ReverseIntegralFeature);
                _defaultConstraintMap.Add("Class_Is_Target_Of_TargetTypeRef", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.ReverseUpdate | ReferenceConstraints.IntegralFeature);
                _defaultConstraintMap.Add("Attribute_Of_Type_Class", ReferenceConstraints.ReverseUpdate | ReferenceConstraints.ReverseIntegralFeature);
                // The only entry that sets both the forward and the reverse form of
                // ExistentialExistence, Update and IntegralFeature.
                _defaultConstraintMap.Add("Attribute_Contains_Multiplicity", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.ReverseExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.ReverseUpdate | ReferenceConstraints.IntegralFeature | ReferenceConstraints.ReverseIntegralFeature);
                // Most display groups below carry only SingleReference.
                _defaultConstraintMap.Add("Visualize_Diagram", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_Attribute", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_Class", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_Connector", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_Enumeration", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_EnumerationLiteral", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_Operation", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_Package", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_Primitive", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_Property", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_Relationship", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_StateMachine", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_StateVertex", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_Variable", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Connector_For_Association", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Connector_For_Dependency", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Connector_For_Generalization", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_ConnectionPoint", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_Region", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Diagram_Shows_State", ReferenceConstraints.SingleReference);
                // Transition and StateInvariant display groups are listed with Default, which
                // gives the same result as leaving them out of the table.
                _defaultConstraintMap.Add("Diagram_Shows_Transition", ReferenceConstraints.Default);
                _defaultConstraintMap.Add("Diagram_Shows_StateInvariant", ReferenceConstraints.Default);
                // Flags for state machine, region and state groups.
                _defaultConstraintMap.Add("StateMachine_Has_Region", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Region_Has_Subvertex", ReferenceConstraints.ReverseUpdate | ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("Region_Has_Transition", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("RedefinableElement_Has_RedefinitionContext", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("State_Is_Redefinition_Context_For_Operation", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("State_Is_Redefinition_Context_For_Property", ReferenceConstraints.SingleReference);
                // Explicit Default entries such as this one and
                // State_Is_Redefinition_Context_For_Transition behave the same as unlisted names.
                _defaultConstraintMap.Add("State_Has_Region", ReferenceConstraints.Default);
                _defaultConstraintMap.Add("State_Is_Entry_For_State", ReferenceConstraints.ReverseUpdate | ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("State_Is_Owner_Of", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("State_Is_Exit_For_State", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("State_Is_Redefinition_Context_For_State", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("State_Is_Redefinition_Context_For_Transition", ReferenceConstraints.Default);
                _defaultConstraintMap.Add("State_Shows_ConnectionPoint", ReferenceConstraints.ReverseUpdate);
                // The only entry whose sole flag is Update.
                _defaultConstraintMap.Add("StateMachine_Is_RedefinitionContext_For_StateMachine", ReferenceConstraints.Update);
                _defaultConstraintMap.Add("State_Is_RedefinitionContext_For_StateInvariant", ReferenceConstraints.ReverseUpdate | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature);
                _defaultConstraintMap.Add("State_Is_Redefinition_Context_For_StateMachine", ReferenceConstraints.ReverseUpdate | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature);
                // The transition source side gets ExistentialExistence, while the target side on
                // the next line gets the reverse form.
                _defaultConstraintMap.Add("TransitionSource_Has_Transition", ReferenceConstraints.ExistentialExistence);
                _defaultConstraintMap.Add("TransitionTarget_Is_Target_For_Transition", ReferenceConstraints.ReverseExistentialExistence);
                _defaultConstraintMap.Add("Transition_Has_Guard", ReferenceConstraints.ReverseUpdate);
                _defaultConstraintMap.Add("StateMachine_Is_Redefinition_Context_For_Constraint", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.ReverseUpdate | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature);
                // Same three flags as Element_Contains_Child.
                _defaultConstraintMap.Add("Transition_Has_Effect", ReferenceConstraints.ReverseExistentialExistence | ReferenceConstraints.Update | ReferenceConstraints.ReverseIntegralFeature);
                _defaultConstraintMap.Add("StateVertex_Is_Redefinition_Context_For_ConnectionPoint", ReferenceConstraints.ExistentialExistence | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature);
                _defaultConstraintMap.Add("ConnectionPoint_Has_TargeReference", ReferenceConstraints.ReverseUpdate);
                _defaultConstraintMap.Add("ConnectionPoint_Has_SourceReference", ReferenceConstraints.ReverseUpdate);
                _defaultConstraintMap.Add("UMLObject_Is_Concerned", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("UMLObject_Is_Redefinition_Context_For_ProfileApplication", ReferenceConstraints.SingleReference);
                _defaultConstraintMap.Add("UMLObject_Is_Redefinition_Context_For_StereotypeApplication", ReferenceConstraints.SingleReference);
                // The second entry with RequiredForUpdate, besides Constraint_Is_Attached.
                _defaultConstraintMap.Add("EnumerationLiteral_Is_For_EnumerationType", ReferenceConstraints.ReverseUpdate | ReferenceConstraints.SingleReference | ReferenceConstraints.IntegralFeature | ReferenceConstraints.RequiredForUpdate);
                _defaultConstraintMap.Add("Attribute_Is_Defined_By_EnumerationLiteral", ReferenceConstraints.IntegralFeature);
                // Together with Constraint_Is_Attached, the only entries with ReverseImpact.
                _defaultConstraintMap.Add("Association_Has_Target", ReferenceConstraints.ReverseUpdate | ReferenceConstraints.ReverseImpact);
            }

            /// <summary>
            /// Group names not in the table return ReferenceConstraints.Default instead of
            /// throwing; a null groupName throws ArgumentNullException from TryGetValue.
            /// </summary>
            public static ReferenceConstraints GetDefault(string groupName)
            {
                if (!_defaultConstraintMap.TryGetValue(groupName, out var constraints))
                {
                    constraints = ReferenceConstraints.Default;
                }

                return constraints;
            }
        }
    }
}
