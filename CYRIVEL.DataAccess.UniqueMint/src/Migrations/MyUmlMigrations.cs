/*
 * Applies versioned migration steps to one object of an intermediate model at a time. Each public
 * step receives a MigrationArguments holding the current object, its owner and a Modifications
 * counter. It checks meta-info tags, properties, tags or references, then writes its results
 * through View with AddObject, SetOwner and the reference methods, adding to args.Modifications
 * for each change. Calls such as AddOrUpdateTag, AddOrUpdateProperty, DeleteTag and RemoveProperty
 * return an object that is assigned back and only stored once passed to View.AddObject. The
 * private helpers are shared by several steps: ChangeIdentifier moves an object with its owner and
 * references to a new identifier, and the date helpers reformat tag values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelUpdaters;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Repositories;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Migrations
{
	/// <summary>
	/// Each public method carries a MigrationMethod attribute with a FromVersion and a description,
	/// and has the same shape: it takes one MigrationArguments, returns nothing and reports its
	/// effect only through View and args.Modifications.
	/// </summary>
	public class MyUmlMigrations : IMigration
    {
        /// <summary>
        /// The three tag names that DatesInTaggedValues rewrites, visited in this order. The array
        /// is static, so all instances share it.
        /// </summary>
        private static string[] _dateTags = new[]
        {
            TaggedValue.ModifiedDateTag,
            TaggedValue.CreatedDateTag,
            TaggedValue.MCTValueTag
        };

        public IIntermediateRepository Repository { get; set; }

        /// <summary>
        /// Every step reads from and writes to this view and none checks it for null, so it has to
        /// be set before any migration method runs.
        /// </summary>
        public IModelView View { get; set; }

        [MigrationMethod(FromVersion = "7.2",
            Description = "UMint-680: Fix typo in constraint tagged value of messages.",
            Commit = "ec847a6c858294c2eea398346cb178a7345c7646")]
        public void FixIncorrectCEATaggedValue(MigrationArguments args)
        {
            // GetTag yields IntermediateTag.Empty for an absent name, so only objects that carry
            // the old constraint tag go further.
            if (!args.Object.GetTag("UML Extensions::constraint").Equals(IntermediateTag.Empty))
            {
                IIntermediateTag tag = args.Object.GetTag("UML Extensions::constraint");
                // The new tag keeps the old value under the new name. Deleting by Id and then
                // adding moves the value to that name. Each result is assigned back to args.Object
                // so the next call and the write below see it.
                IntermediateTag tag2 = IntermediateTag.Create("SSA_v2.0::constraint", tag.Value);
                args.Object = args.Object.DeleteTag(tag.Id);
                args.Object = args.Object.AddTag(tag2);
                View.AddObject(args.Object);
                args.Modifications++;
            }
        }

        [MigrationMethod(FromVersion = "7.2",
            Description = "LEE-1457: Fix upper and lower bounds of multiplicity elements.",
            Commit = "df84f496dd0df5a4b302582bbe22001cdbdd6cf7")]
        public void UpdateUpperBoundLowerBound(MigrationArguments args)
        {
            // The local named lowerBound holds the UpperBound property and upperBound holds
            // LowerBound. The writes below follow that mapping, so keep it intact when editing.
            string lowerBound = args.Object.GetPropertyValue("UpperBound", SqlNames.Classifier);
            string upperBound = args.Object.GetPropertyValue("LowerBound", SqlNames.Classifier);
            if (!string.IsNullOrEmpty(lowerBound) || !string.IsNullOrEmpty(upperBound))
            {
                // Splits a range held in the UpperBound property when LowerBound equals
                // SqlNames.EmptyString. Example: UpperBound "0..1": splitPos is 1, the text before
                // ".." ("0") goes to LowerBound and the text after it ("1") goes to UpperBound.
                if (upperBound == SqlNames.EmptyString && lowerBound.Contains(".."))
                {
                    int splitPos = lowerBound.IndexOf("..");
                    upperBound = lowerBound.Substring(0, splitPos);
                    lowerBound = lowerBound.Substring(splitPos + 2);

                    args.Object = args.Object.AddOrUpdateProperty("LowerBound", SqlNames.Classifier, upperBound);
                    args.Object = args.Object.AddOrUpdateProperty("UpperBound", SqlNames.Classifier, lowerBound);
                }
                else if (string.IsNullOrEmpty(lowerBound))
                {
                    // With UpperBound empty or missing, it takes the LowerBound value, so a single
                    // bound fills both ends.
                    args.Object = args.Object.AddOrUpdateProperty("UpperBound", SqlNames.Classifier, upperBound);
                }
                else if (string.IsNullOrEmpty(upperBound))
                {
                    // With LowerBound empty or missing, it takes the UpperBound value.
                    args.Object = args.Object.AddOrUpdateProperty("LowerBound", SqlNames.Classifier, lowerBound);
                }
                // Runs for every object with at least one bound. The object is written and counted
                // even when both bounds were present without "..", so no branch changed it.
                View.AddObject(args.Object);
                args.Modifications++;
            }
        }

        [MigrationMethod(FromVersion = "7.2",
            Description = "LEE-1457: Fix min and max of multiplicity elements.",
            Commit = "df84f496dd0df5a4b302582bbe22001cdbdd6cf7")]
        public void UpdateMinMax(MigrationArguments args)
        {
            // Von is read as the minimum and Bis as the maximum, and both the writes and the
            // propagation below use these locals.
            string minimumCardinality = args.Object.GetPropertyValue("Cardinality/Haeufigkeit_Von", SqlNames.Classifier);
            string maximumCardinality = args.Object.GetPropertyValue("Cardinality/Haeufigkeit_Bis", SqlNames.Classifier);
            if (!string.IsNullOrEmpty(minimumCardinality) || !string.IsNullOrEmpty(maximumCardinality))
            {
                // Example: Bis equal to SqlNames.EmptyString and Von "0..*" give splitPos 1, so
                // Bis is written as "0" (the text before "..") and Von as "*" (the text after it).
                if (maximumCardinality == SqlNames.EmptyString && minimumCardinality.Contains(".."))
                {
                    int splitPos = minimumCardinality.IndexOf("..");
                    maximumCardinality = minimumCardinality.Substring(0, splitPos);
                    minimumCardinality = minimumCardinality.Substring(splitPos + 2);

                    args.Object = args.Object.AddOrUpdateProperty("Cardinality/Haeufigkeit_Bis", SqlNames.Classifier,
                        maximumCardinality);
                    args.Object = args.Object.AddOrUpdateProperty("Cardinality/Haeufigkeit_Von", SqlNames.Classifier,
                        minimumCardinality);
                }
                else if (string.IsNullOrEmpty(minimumCardinality))
                {
                    args.Object = args.Object.AddOrUpdateProperty("Cardinality/Haeufigkeit_Von", 
                        SqlNames.Classifier, maximumCardinality);
                    // Keeps the local equal to what was stored, so the propagation below uses the
                    // filled-in value.
                    minimumCardinality = maximumCardinality;
                }
                else if (string.IsNullOrEmpty(maximumCardinality))
                {
                    args.Object = args.Object.AddOrUpdateProperty("Cardinality/Haeufigkeit_Bis", 
                        SqlNames.Classifier, minimumCardinality);
                    maximumCardinality = minimumCardinality;
                }

                // Objects reached through the x_LowerBound reference group get their x_Max
                // property set to maximumCardinality. Identifiers that no longer resolve to an
                // object are skipped.
                IEnumerable<Identifier> treesWithConnectorBoundsAsSource =
                    View.GetOutReferences(args.Object.Identifier, "Element.BT->ConnectorBounds.Element.x_LowerBound")
                    .Select(r => r.Target);
                foreach (Identifier identifier in treesWithConnectorBoundsAsSource)
                {
                    IIntermediateObject treeFloater = View.GetObject(identifier);
                    if (treeFloater != null)
                    {
                        View.AddObject(treeFloater.AddOrUpdateProperty("ConnectorBounds.Element/x_Max",
                            SqlNames.Classifier, maximumCardinality));
                        // Each updated connector object counts as its own modification, on top of
                        // the one counted for args.Object below.
                        args.Modifications++;
                    }
                }
                // Objects reached through the x_UpperBound group also have x_Max written, but with
                // minimumCardinality.
                IEnumerable<Identifier> treesWithConnectorBoundsAsTarget =
                    View.GetOutReferences(args.Object.Identifier, "Element.BT->ConnectorBounds.Element.x_UpperBound")
                    .Select(r => r.Target);
                foreach (Identifier identifier in treesWithConnectorBoundsAsTarget)
                {
                    IIntermediateObject treeFloater = View.GetObject(identifier);
                    if (treeFloater != null)
                    {
                        View.AddObject(treeFloater.AddOrUpdateProperty("ConnectorBounds.Element/x_Max",
                            SqlNames.Classifier, minimumCardinality));
                        args.Modifications++;
                    }
                }

                // The multiplicity object is written last. The connector updates above work on
                // separate objects and do not depend on it.
                View.AddObject(args.Object);
                args.Modifications++;
            }
        }

        [MigrationMethod(FromVersion = "7.2",
            Description = "LEE-1471: Add missing bounds properties to parameters of interactions.",
            Commit = "99fbcbb0e20570784c8a718a84ba36eb8a4c01c8")]
        public void AddMissingBoundsProperties(MigrationArguments args)
        {
            // Only interaction parameters go on. The ?. chain on the owner below yields null when
            // there is no owner, so the comparison fails and nothing is written.
            if (args.Object.MetaInfo.GetInfoTag(TypeExt.MetaType) == MetaTypes.InteractionParameter)
            {
                if (args.Owner?.Value?.MetaInfo.GetInfoTag(TypeExt.MetaType) == MetaTypes.Activity)
                {
                    // This is the interaction usage case, bounds properties are unset
                    args.Object = args.Object.AddOrUpdateProperty("UpperBound", SqlNames.Classifier, SqlNames.EmptyString);
                    // Both bounds are set to SqlNames.EmptyString, replacing any value already
                    // there.
                    args.Object = args.Object.AddOrUpdateProperty("LowerBound", SqlNames.Classifier, SqlNames.EmptyString);

                    View.AddObject(args.Object);
                    args.Modifications++;
                }
            }
        }

        [MigrationMethod(FromVersion = "7.2",
            Description = "UMint-680: Fix reference names of call actions.",
            Commit = "ec847a6c858294c2eea398346cb178a7345c7646")]
        public void ActionReferenceRenamings(MigrationArguments args)
        {
            string metaType = args.Object.MetaInfo.GetInfoTag(TypeExt.MetaType);

            // Call actions and call operation actions are handled the same way except for the
            // group name chosen below.
            if (metaType == MetaTypes.CallAction || metaType == MetaTypes.CallOperationAction)
            {
                // Only the first reference in the ActionUses->MetaObject group is carried over.
                IntermediateReference outRef = View.GetOutReferences(args.Object.Identifier, "ActionUses->MetaObject")
                    .FirstOrDefault();
                if (outRef != null)
                {
                    // A call action's reference moves to the UML::connector group, and a call
                    // operation action's to UML::feature, with the same source and target.
                    View.AddReference(outRef.Source, metaType == MetaTypes.CallAction ? "UML::connector" : "UML::feature",
                        outRef.Target);
                    // The whole old group is deleted after the add, so any further references in
                    // it are dropped without being moved.
                    View.DeleteReferences(outRef.Source, "ActionUses->MetaObject");
                }

                // Counted for every call action, whether or not a reference was found.
                args.Modifications++;
            }
        }

        [MigrationMethod(FromVersion = "7.2",
            Description = "UMint-680: Remove semantic identifiers for event objects.",
            Commit = "ec847a6c858294c2eea398346cb178a7345c7646")]
        public void EventGuid_NoSemantics(MigrationArguments args)
        {
            // Ordinal comparison, so the "EVT_" prefix must match exactly, including case.
            if (args.Object.Identifier.Id.StartsWith("EVT_", StringComparison.Ordinal))
            {
                string method = SqlNames.EmptyString;
                string metaType = args.Object.MetaInfo.GetInfoTag(TypeExt.MetaType);
                // Meta types other than these three leave method at SqlNames.EmptyString, and that
                // value still goes into the identifier and the group name below.
                switch (metaType)
                {
                    case RunStateModel.Types.AnyTrigger:
                        method = TypeExt.UmlProfile + ".wildcard";
                        break;
                    case RunStateModel.Types.Changed:
                        method = TypeExt.UmlProfile + ".change";
                        break;
                    case RunStateModel.Types.ChangeExpression:
                    case RunStateModel.Types.TimeExpression:
                        method = TypeExt.UmlProfile + ".when";
                        break;
                }

                // The new identifier is built from "EVT", the chosen method and the owner's
                // identifier.
                string id = GuidGenerator.GetGuid("EVT", method, args.Owner.Value.Identifier.Id);
                // After this the object, its owner link and its references sit under id, so the
                // lookup below must use the new identifier.
                ChangeIdentifier(args.Object.Identifier, id);

                // Looks for the first outgoing reference in the ".Usage" group of the renamed
                // object.
                IntermediateReference outRef = View.GetOutReferences(id, ".Usage").FirstOrDefault();
                if (outRef != null)
                {
                    string groupName = method + ".Usage";
                    // The whole group of that reference is deleted, then one reference to the same
                    // target is added under method + ".Usage". For example, a wildcard trigger
                    // ends up in TypeExt.UmlProfile + ".wildcard.Usage".
                    View.DeleteReferences(id, outRef.GroupName);
                    View.AddReference(outRef.Source, groupName, outRef.Target);
                }

                args.Modifications++;
            }
        }

        [MigrationMethod(FromVersion = "7.2",
            Description = "LEE-1459: Fix message sort of timings.",
            Commit = "265cc6ee99db76fda033f7eb19a0bfacd93e8d3f")]
        public void SynchCallWhenTiming(MigrationArguments args)
        {
            // MetaCEA of the owner, or null when there is no owner, which never matches
            // TaggedValue.Timing.
            string ownerMetaType = args.Owner?.Value?.MetaInfo.GetInfoTag(TypeExt.MetaCEA);

            if (args.Object.MetaInfo.GetInfoTag(TypeExt.MetaType) == MetaTypes.Message && ownerMetaType == TaggedValue.Timing)
            {
                // Messages under a timing get TypeExt.SynchCall as their message sort, whatever
                // sort they had.
                args.Object = args.Object.AddOrUpdateProperty(TypeExt.MessageSort, SqlNames.Classifier, TypeExt.SynchCall);
                View.AddObject(args.Object);
                args.Modifications++;
            }
        }

        [MigrationMethod(FromVersion = "7.3.1",
            Description = "UMint-683: Associations are stored under the target of the non-navigable end.",
            Commit = "83c285bfaff962cc5105e0e637772427f48a23c8")]
        public void MoveAssociationsToNonNavigableEnd(MigrationArguments args)
        {
            // Only changes WHERE the association is owned, not its end.
            if (args.Object.MetaInfo.GetInfoTag(TypeExt.InfoCEA) == MetaTypes.Association &&
                args.Object.MetaInfo.GetInfoTag(TypeExt.MetaCEA) != SqlNames.DefElementGuid)
            {
                // Owned identifiers are resolved to objects so the two ends can be told apart by a
                // property.
                var assocEnds = View.GetOwned(args.Object.Identifier)
                    .Select(View.GetObject)
                    .ToList();

                // Both references must exist before the owner is changed. Only the Type->Type
                // target is used as the new owner.
                var classBoxRef = View.GetOutReferences(args.Object.Identifier, "AssociationEnds->ClassBox")
                    .Select(r => r.Target)
                    .FirstOrDefault();
                var typeRef = View.GetOutReferences(args.Object.Identifier, "Type->Type")
                    .Select(r => r.Target)
                    .FirstOrDefault();

                if (classBoxRef != null && typeRef != null)
                {
                    // The ends are told apart by Assoc_port: SqlNames.Invalid marks the first end
                    // and SqlNames.One the second.
                    IIntermediateObject ownedEnd0 = assocEnds.FirstOrDefault(r => r.GetPropertyValue("Assoc_port", SqlNames.Owner) == SqlNames.Invalid);
                    IIntermediateObject ownedEnd1 = assocEnds.FirstOrDefault(r => r.GetPropertyValue("Assoc_port", SqlNames.Owner) == SqlNames.One);
                    // A missing IsNavigable property reads as "1". The association is moved under
                    // its type only when the first end is navigable and the second is not.
                    if (ownedEnd0 != null &&
                        ownedEnd1 != null &&
                        ownedEnd0.GetPropertyValue(TypeExt.IsNavigable, SqlNames.UmlProfile, "1") == SqlNames.One &&
                        ownedEnd1.GetPropertyValue(TypeExt.IsNavigable, SqlNames.UmlProfile, "1") != SqlNames.One)
                    {
                        View.SetOwner(args.Object.Identifier, typeRef);
                        args.Modifications++;
                    }
                }

                // The Deletable handling below runs for internal stereotypes whether or not the
                // owner changed.
                string stereotype = args.Object.MetaInfo.GetInfoTag(TypeExt.MetaEA);
                if (stereotype == TaggedValue.Internal ||
                    stereotype == TaggedValue.Internal_Generated ||
                    stereotype == TaggedValue.Internal_Toolbox)
                {
                    // Both checks compare the value read once here. Each writes args.Object with
                    // the tag set to the other representation: SqlNames.True becomes
                    // TaggedValue.True and TaggedValue.True becomes SqlNames.True.
                    string isDeletable = args.Object.GetTagValue(TaggedValue.Deletable, SqlNames.EmptyString);
                    if (isDeletable == SqlNames.True)
                    {
                        View.AddObject(args.Object.AddOrUpdateTag(TaggedValue.Deletable, TaggedValue.True));
                        args.Modifications++;
                    }
                    if (isDeletable == TaggedValue.True)
                    {
                        View.AddObject(args.Object.AddOrUpdateTag(TaggedValue.Deletable, SqlNames.True));
                        args.Modifications++;
                    }
                }
            }
        }

        [MigrationMethod(FromVersion = "7.3.1",
            Description = "Additional stereotype drawing attributes.",
            Commit = "c263dd3a4e85d54c077d3a8428bc0f76e2031da9")]
        public void AddAdditionalStereotypeDrawingAttributes(MigrationArguments args)
        {
            // IsAbstract defaults to SqlNames.True when absent, so only definitions explicitly set
            // to TypeExt.False get the attributes.
            if (args.Object.MetaInfo.GetInfoTag(TypeExt.MetaType) == MetaTypes.StereotypeDefinition &&
                args.Object.GetPropertyValue(TypeExt.IsAbstract, SqlNames.UmlProfile, SqlNames.True) == TypeExt.False)
            {
                IIntermediateObject intermediateObject = args.Object;
                // The four shape tags are added, or overwritten, with SqlNames.NullGuid. Each call
                // is chained on the previous result so all six tags end up on one object.
                intermediateObject = intermediateObject.AddOrUpdateTag(TaggedValue.shapeCharacterColor, SqlNames.NullGuid);
                intermediateObject = intermediateObject.AddOrUpdateTag(TaggedValue.shapeLineColor, SqlNames.NullGuid);
                intermediateObject = intermediateObject.AddOrUpdateTag(TaggedValue.shapeBackgroundColor, SqlNames.NullGuid);
                intermediateObject = intermediateObject.AddOrUpdateTag(TaggedValue.shapeFont, SqlNames.NullGuid);

                intermediateObject = intermediateObject.AddOrUpdateTag(TaggedValue.ecore_Abstract, TaggedValue.False);
                intermediateObject =
                    intermediateObject.AddOrUpdateTag(TaggedValue.vsModelingPropertiesShapeFillColor,
                        SqlNames.EmptyString);

                // One write and one count for the whole set of tags.
                View.AddObject(intermediateObject);
                args.Modifications++;
            }
        }

        [MigrationMethod(
            FromVersion = "7.3.1",
            Description = "Remove a certain type of reference which is only used for internal calculations.")]
        public void RemoveDoppelgangerReferences(MigrationArguments args)
        {
            Identifier referenceSource = args.Object.Identifier;
            // The group name is a literal sentence. References in that group are collected in both
            // directions, with the object as source or as target.
            IEnumerable<IntermediateReference> concatAll =
                View.GetInReferences(referenceSource, "Owned element name should differ from owner name to support weak link in other DB")
                .Concat(View.GetOutReferences(referenceSource, "Owned element name should differ from owner name to support weak link in other DB"));
            foreach (IntermediateReference intermediateReference in concatAll)
            {
                // Each reference is deleted one by one and counts as one modification, so an
                // object with three such references adds three.
                View.DeleteReference(intermediateReference.Source, intermediateReference.GroupName, intermediateReference.Target);
                args.Modifications++;
            }
        }

        [MigrationMethod(
            FromVersion = "7.3.1",
            Description = "UMint-704: Modify t_tagedvalue.Notes values.")]
        public void ModifyTaggedValueNotes(MigrationArguments args)
        {
            // Objects owned by classes or state machines are left alone, as are those whose owner
            // has the profile MetaCEA below.
            string ownerMetaType = args.Owner.Value?.MetaInfo.GetInfoTag(TypeExt.MetaType);

            if (ownerMetaType == MetaTypes.Class || ownerMetaType == MetaTypes.StateMachine)
            {
                return;
            }

            if (args.Owner.Value?.MetaInfo.GetInfoTag(TypeExt.MetaCEA) == TaggedValue.Profile)
            {
                return;
            }

            IIntermediateObject elementChanged = args.Object;
            bool modified = false;
            // Only extended tags whose Notes start with "Group: Version Data" are rewritten. Tags
            // with null Notes are skipped before StartsWith is called.
            foreach (IntermediateTagExt taggedValueExt in 
                elementChanged.Tags.OfType<IntermediateTagExt>().Where(r => 
                r.Notes != null && r.Notes.StartsWith("Group: Version Data", StringComparison.Ordinal)))
            {
                // Notes become the text after the last colon, without leading whitespace. For
                // example, "...Tool Type: X" gives "X".
                int colonPos = taggedValueExt.Notes.LastIndexOf(":");
                string toolType = taggedValueExt.Notes.Substring(colonPos + 1).TrimStart();
                // The rebuilt tag copies every field except Notes, which gets the shortened text.
                IntermediateTagExt newTag = IntermediateTagExt.Create(taggedValueExt.Name, taggedValueExt.Value, taggedValueExt.Guid, taggedValueExt.BaseClass,
                    toolType, taggedValueExt.NoTruncate);
                // foreach evaluates elementChanged.Tags once, before the loop, so reassigning
                // elementChanged here does not change which tags are visited.
                elementChanged = elementChanged.DeleteTag(taggedValueExt.Id);
                elementChanged = elementChanged.AddTag(newTag);
                modified = true;
            }
            // The object is written and counted once, however many tags were rewritten.
            if (modified)
            {
                args.Modifications++;
                View.AddObject(elementChanged);
            }
        }

        [MigrationMethod(
            FromVersion = "7.3.1",
            Description = "MPMS-262: Change reference type for n-ary associations")]
        public void ChangeNAryAssociationReferenceType(MigrationArguments args)
        {
            // Process all object which have a type identifier of NAryAssociation.
            if (!args.Object.GetTag(TypeExt.NAryAssociation).Equals(IntermediateTag.Empty))
            {
                // SingleOrDefault throws InvalidOperationException when the object has more than
                // one reference in this group, and returns null when it has none.
                IntermediateReference reference = View.GetOutReferences(args.Object.Identifier,
                        "NAryAssociation->Type").SingleOrDefault();
                if (reference != null)
                {
                    // The reference is added under the new group before the old one is deleted,
                    // keeping the same source and target.
                    View.AddReference(reference.Source, "Classifier/NAryAssociation->Type", reference.Target);
                    View.DeleteReference(reference.Source, reference.GroupName, reference.Target);
                    args.Modifications++;
                }
            }
        }

        [MigrationMethod(
            FromVersion = "7.3.1.1",
            Description = "LEE-585: Transform Stereotype guid in 'UM::stereotype::[stereotypeName]::guid' tagged values and remove useless")]
        public void TransformAndReduceStereotypeGuidTaggedValue(MigrationArguments args)
        {
            IIntermediateObject intermediateObject = args.Object;
            // Tags is read from the object as it is here. The Where is lazy but runs over that
            // collection, so reassigning intermediateObject inside the loop does not change what
            // is visited.
            IEnumerable<IIntermediateTag> tagsToDelete = intermediateObject.Tags.Where(t => t.Name.StartsWith("UM::stereotype::", StringComparison.Ordinal) && t.Name.EndsWith("::guid", StringComparison.Ordinal));
            foreach (IIntermediateTag eaGuid in tagsToDelete)
            {
                bool deleted = false;
                // The sibling tag name comes from replacing every "::guid" in the name. For
                // example "UM::stereotype::Block::guid" looks up
                // "UM::stereotype::Block::stereotypeGuid". Without a non-empty sibling, the tag is
                // removed below.
                string name = intermediateObject.GetTagValue(eaGuid.Name.Replace("::guid", "::stereotypeGuid"), SqlNames.EmptyString);
                if (!string.IsNullOrEmpty(name))
                {
                    string umGuid = eaGuid.Value;
                    // The tag value is used as the identifier of the stereotype object it points
                    // to.
                    IIntermediateObject dependingStereotype = View.GetObject(umGuid);
                    // Missing objects and objects typed as a dependency fall through to removal.
                    if (dependingStereotype != null && dependingStereotype.MetaInfo.GetInfoTag(TypeExt.MetaType) != Types.Dependency)
                    {
                        string guidString = GetStereotypeGuidFromIntermediateObject(dependingStereotype);
                        // When no guid can be derived, the tag is kept with its old value, because
                        // the flag below is set anyway.
                        if (guidString != null)
                        {
                            intermediateObject = intermediateObject.AddOrUpdateTag(eaGuid.Name, guidString);
                            View.AddObject(intermediateObject);
                            args.Modifications++;
                        }

                        // Setting this flag keeps the tag out of the removal below.
                        deleted = true;
                    }
                }

                if (!deleted)
                {
                    // The tag is deleted by Id, and the object is written and counted once for
                    // each removed tag.
                    intermediateObject = intermediateObject.DeleteTag(eaGuid.Id);
                    View.AddObject(intermediateObject);
                    args.Modifications++;
                }
            }
        }

        /// <summary>
        /// Builds the derived stereotype identifier from the Name and appliestoobject properties.
        /// The alias is used in place of appliestoobject when it is present, and null is returned
        /// when the name or appliestoobject is empty. Example: Name "Block", appliestoobject
        /// "Class", no alias gives "um::stereotype::class::block::eaguid".
        /// </summary>
        private string GetStereotypeGuidFromIntermediateObject(IIntermediateObject intermediateObject)
        {
            string name = intermediateObject.GetPropertyValue("Name", "Name/Reverse", SqlNames.EmptyString);
            string appliesTo = intermediateObject.GetPropertyValue("appliestoobject", "appliestoobject/Reverse", SqlNames.EmptyString);
            string alias = intermediateObject.GetPropertyValue("AliasName", "Name/Reverse", SqlNames.EmptyString);

            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(appliesTo))
            {
                // The whole string is lower-cased, including the fixed "UM::stereotype::" and
                // "::eaGuid" parts.
                return ("UM::stereotype::" + (!string.IsNullOrEmpty(alias) ? alias : appliesTo) + "::" + name + "::eaGuid").ToLower();
            }

            return null;
        }

        [MigrationMethod(
            FromVersion = "7.3.1.2",
            Description = "LEE-585: Transform Stereotype guid (eaGuid->{name+appliesto})")]
        public void AddStereotypeObjectsByTransformedGuid(MigrationArguments args)
        {
            IIntermediateObject intermediateObject = args.Object;
            // Only stereotype definitions are re-keyed, and only those from which an identifier
            // can be derived.
            if (intermediateObject.MetaInfo.GetInfoTag(TypeExt.Meta) == TypeExt.Stereotype &&
                intermediateObject.MetaInfo.GetInfoTag(TypeExt.MetaType) == MetaTypes.StereotypeDefinition)
            {
                string guidString = GetStereotypeGuidFromIntermediateObject(intermediateObject);
                if (guidString != null)
                {
                    // The current identifier is kept in the UM::eaGuid tag before the object is
                    // re-keyed.
                    intermediateObject = intermediateObject.AddOrUpdateTag("UM::eaGuid", intermediateObject.Identifier.Id);
                    // AddObject runs before ChangeIdentifier because ChangeIdentifier reads the
                    // object back from View under the old identifier. The tag has to be stored
                    // there already to carry over to the new object.
                    View.AddObject(intermediateObject);

                    ChangeIdentifier(intermediateObject.Identifier, guidString);
                    args.Modifications++;
                }
            }
        }

        [MigrationMethod(
            FromVersion = "7.3.1.3",
            Description = "LEE-585: Add newly introduced StereotypeString")]
        public void AddStereotypeString(MigrationArguments args)
        {
            IIntermediateObject intermediateObject = args.Object;
            // Candidates are the targets of the object's outgoing references as returned without a
            // group name, followed by those in the "Stereotype" group. The first target that
            // exists and whose AliasName does not start with TaggedValue.OldMCTagName is used.
            IIntermediateObject appliesToObject = View.GetOutReferences(intermediateObject.Identifier)
                .Concat(View.GetOutReferences(intermediateObject.Identifier, "Stereotype"))
                .Select(r => r.Target)
                .Select(View.GetObject)
                .Where(r => r != null)
                .Where(r => !r.GetPropertyValue("AliasName", "Name/Reverse", SqlNames.EmptyString)
                    .StartsWith(TaggedValue.OldMCTagName, StringComparison.Ordinal))
                .FirstOrDefault();
            if (appliesToObject != null)
            {
                // The alias defaults to null. Concatenating null below leaves the suffix as just
                // SqlNames.NSP.
                string appliesToAlias = appliesToObject.GetPropertyValue(TypeExt.AliasName, "Name/Reverse", null);
                string stereotypeDefinitionName = intermediateObject.MetaInfo.GetInfoTag(TypeExt.Stereotype);
                // When the object's stereotype name ends with SqlNames.NSP followed by the alias,
                // the full stereotype name is stored instead of the bare alias. Example: alias
                // "Block" and a stereotype name of a profile prefix, then SqlNames.NSP, then
                // "Block", stores the full name.
                if (stereotypeDefinitionName != null && stereotypeDefinitionName.EndsWith(SqlNames.NSP + appliesToAlias, StringComparison.Ordinal))
                {
                    appliesToAlias = stereotypeDefinitionName;
                }

                intermediateObject = intermediateObject.AddOrUpdateTag("UM::guids::StereotypeString", appliesToAlias);
                View.AddObject(intermediateObject);
                args.Modifications++;
            }
        }

        [MigrationMethod(FromVersion = "7.3.1.4",
            Description = "LEE-585: Remove dummies which we do not generate anymore")]
        public void RemoveStereotypeDummies(MigrationArguments args)
        {
            IIntermediateObject intermediateObject = args.Object;
            // Stereotype objects whose identifier starts with the fixed prefix in this literal are
            // always kept.
            if (intermediateObject.MetaInfo.GetInfoTag(TypeExt.Meta) == TypeExt.Stereotype &&
                !intermediateObject.Identifier.Id.StartsWith("A78C67FA-B485-4a2f-8B40-E12F258F9D30", StringComparison.Ordinal))
            {
                string tool = intermediateObject.MetaInfo.GetInfoTag(TypeExt.MetaEA);
                string cea = intermediateObject.MetaInfo.GetInfoTag(TypeExt.InfoCEA);

                // A definition is a stereotype whose MetaEA and InfoCEA both equal
                // TypeExt.UmlProfile.
                bool isDefinition = tool == TypeExt.UmlProfile && cea == TypeExt.UmlProfile;
                // && binds tighter than ||, so this reads as isDefinition, or (MetaEA is
                // StereotypeDefinition and InfoCEA is Stereotype).
                if (isDefinition || tool == MetaTypes.StereotypeDefinition && cea == TypeExt.Stereotype)
                {
                    string alias = intermediateObject.GetPropertyValue("AliasName", "Name/Reverse", SqlNames.EmptyString);
                    string wantedIdentifier = "UM::stereotype::" + alias + "::eaGuid";
                    // The identifier is kept only when it exactly matches "UM::stereotype::" +
                    // alias + "::eaGuid". The comparison is ordinal and case-sensitive.
                    bool delete = intermediateObject.Identifier.Id != wantedIdentifier;
                    // Definitions without a name are deleted even when their identifier matches.
                    if (isDefinition && string.IsNullOrEmpty(intermediateObject.GetPropertyValue("Name", "Name/Reverse", SqlNames.EmptyString)))
                    {
                        delete = true;
                    }

                    if (delete)
                    {
                        // The object is deleted first, then every incoming and outgoing reference
                        // of it is removed. All of this counts as one modification.
                        View.DeleteObject(intermediateObject.Identifier);
                        IEnumerable<IntermediateReference> references = View.GetInReferences(intermediateObject.Identifier)
                            .Concat(View.GetOutReferences(intermediateObject.Identifier));
                        foreach (IntermediateReference reference in references)
                        {
                            View.DeleteReference(reference.Source, reference.GroupName, reference.Target);
                        }
                        args.Modifications++;
                    }
                }
            }
        }

        [MigrationMethod(
            FromVersion = "7.4.3",
            Description = "Remove StereotypeName reference, which was only used for internal calculations.")]
        public void RemoveStereotypeNameReferences(MigrationArguments args)
        {
            Identifier referenceSource = args.Object.Identifier;
            // ToList captures the references before any are deleted, so the loop works on the list
            // as it stood.
            List<IntermediateReference> referencesToDelete = View.GetOutReferences(referenceSource, "Element->Stereotype")
                .ToList();
            foreach (IntermediateReference intermediateReference in referencesToDelete)
            {
                View.DeleteReference(intermediateReference.Source, intermediateReference.GroupName, intermediateReference.Target);
                args.Modifications++;
            }
        }

        [MigrationMethod(
            FromVersion = "7.4.0",
            Description = "LEE-1185: Case-insensitive statustype key")]
        public void CaseInsensitiveStatustypeKey(MigrationArguments args)
        {
            // Only status types that carry a stereotype whose AliasName equals TypeExt.PenName are
            // re-keyed.
            if (args.Object.MetaInfo.GetInfoTag(TypeExt.MetaType) == TypeExt.StatusType
                && HasStereotype(args.Object.Identifier, TypeExt.PenName))
            {
                string label = args.Object.GetPropertyValue(TypeExt.Name, SqlNames.Classifier, SqlNames.EmptyString);
                // The new identifier comes from the status type's Name property and
                // TypeExt.StatusType. ChangeIdentifier then moves the owner and references with
                // it.
                string id = GuidGenerator.GetCaseInsensitiveGuid(label, TypeExt.StatusType);
                ChangeIdentifier(args.Object.Identifier, id);
                args.Modifications++;
            }
        }

        [MigrationMethod(FromVersion = "", Description = "Update model to use current tagged value map")]
        public void UpdateModelToUseCurrentTaggedValueMap(MigrationArguments args)
        {
            bool refresh = false;
            IIntermediateObject intermediateObject = args.Object;

            foreach (IntermediateTagExt taggedValue in args.Object.Tags.OfType<IntermediateTagExt>())
            {
                // The first 19 characters of the tag Id are the lookup key into TaggedValueMap.
                // Ids shorter than that are skipped, because Substring(0, 19) would throw
                // ArgumentOutOfRangeException. For example, a 36-character Id is looked up by
                // characters 0 to 18.
                string qualifiedName = taggedValue.Id.Length < 19 ? null : TaggedValueMap.QualifiedName(taggedValue.Id.Substring(0, 19));

                // Tags are only renamed when the map knows the key and the mapped name differs, so
                // running the step again changes nothing.
                if (qualifiedName != null && qualifiedName != taggedValue.Name)
                {
                    IntermediateTagExt newTag = IntermediateTagExt.Create(qualifiedName, taggedValue.Value, taggedValue.Guid, taggedValue.BaseClass,
                        taggedValue.Notes, taggedValue.NoTruncate);
                    // The replacement keeps value, guid, base class, notes and the NoTruncate
                    // flag. Only the name changes.
                    intermediateObject = intermediateObject.DeleteTag(taggedValue.Id).AddTag(newTag);
                    refresh = true;
                }
            }

            // The object is written and counted once for all renamed tags.
            if (refresh)
            {
                View.AddObject(intermediateObject);
                args.Modifications++;
            }
        }

        [MigrationMethod(
            FromVersion = "7.4.3",
            Description = "UMint-721: Convert ModifiedDate and CreatedDate on Diagrams.")]
        public void ConvertMCTaggedValueOnDiagram(MigrationArguments args)
        {
            // Only diagrams are converted.
            if (args.Object.MetaInfo.GetInfoTag(TypeExt.MetaType) == TypeExt.Diagram)
            {
                bool modified = UpdateMCTag(args, TaggedValue.CreatedDateTag);
                // The OR is written in this order so all tags are always converted. Writing
                // modified || Update... would skip the later calls once an earlier one succeeded.
                modified = UpdateMCTag(args, TaggedValue.ModifiedDateTag) || modified;
                modified = UpdateMCTag(args, TaggedValue.MCTValueTag) || modified;
                if (modified)
                {
                    View.AddObject(args.Object);
                    args.Modifications++;
                }
            }
        }

        /// <summary>
        /// Renames the tag TaggedValue.OldMCTagName + mctTag to TaggedValue.NewMCTagName + mctTag
        /// and reformats its value, returning true whenever a non-empty old tag was found. A value
        /// that does not parse with TaggedValue.MCTDateFormat becomes SqlNames.EmptyString, and the
        /// tag is still renamed.
        /// </summary>
        private static bool UpdateMCTag(MigrationArguments c, string mctTag)
        {
            IIntermediateTag createdTag = c.Object.GetTag(TaggedValue.OldMCTagName + mctTag);
            if (!string.IsNullOrEmpty(createdTag.Value))
            {
                // AssumeUniversal without AdjustToUniversal returns the parsed time converted to
                // local time, and ToUniversalTime below brings it back to UTC before it is
                // formatted.
                bool success = DateTime.TryParseExact(createdTag.Value, TaggedValue.MCTDateFormat, null,
                    DateTimeStyles.AssumeUniversal, out var createdDate);

                string value = !success ? SqlNames.EmptyString : createdDate.ToUniversalTime().ToString(TaggedValue.Iso8601DateFormat);
                IntermediateTag convertedTag = IntermediateTag.Create(TaggedValue.NewMCTagName + mctTag, value);
                // The result is assigned to c.Object, so the caller sees the converted object and
                // writes it once after all tags are done.
                c.Object = c.Object.DeleteTag(createdTag.Id);
                c.Object = c.Object.AddTag(convertedTag);
                return true;
            }

            return false;
        }

        [MigrationMethod(
            FromVersion = "8.0.0",
            Description = "Uml2Svg-210 Add classifier guid TV 'EA Specifics 1.0::Classifier'")]
        public void AddEventAndActionClassifier(MigrationArguments args)
        {

            IIntermediateObject intermediateObject = args.Object;
            // The EA meta type decides which kinds are skipped. The definition type decides
            // whether the object is an event or an action.
            string metaEa = intermediateObject.MetaInfo.GetInfoTag(MetaTypes.EaMetaInfoTag);
            string metaDefinitionType = intermediateObject.MetaInfo.GetInfoTag(MetaTypes.EaMetaDefinitionInfoTag);

            if (metaDefinitionType == MetaTypes.BaseEvent || metaDefinitionType == MetaTypes.Action)
            {
                // Call actions, call operation actions and time or change expressions keep their
                // classifier reference.
                if (metaEa != MetaTypes.CallAction &&
                    metaEa != MetaTypes.CallOperationAction &&
                    metaEa != MetaTypes.TimeExpression &&
                    metaEa != MetaTypes.ChangeExpression)
                {
                    // Only the first reference in the ClassifierGuid group is converted.
                    IntermediateReference reference = View.GetOutReferences(intermediateObject.Identifier, IntermediateReference.ReferenceNameFor("ClassifierGuid")).FirstOrDefault();
                    if (reference != null)
                    {
                        string identifier = reference.Target.Id;
                        if (!string.IsNullOrEmpty(identifier))
                        {
                            bool addClassifier = true;
                            // Time and change events are converted only when the classifier is
                            // missing or is not a TypeExt.UmlProfile + ".when" definition.
                            if (metaEa == MetaTypes.TimeEvent || metaEa == MetaTypes.ChangeEvent)
                            {
                                IIntermediateObject classifier = View.GetObject(identifier);
                                addClassifier = classifier == null ||
                                    classifier.MetaInfo.GetInfoTag(MetaTypes.EaMetaDefinitionInfoTag) != TypeExt.UmlProfile + ".when";
                            }

                            if (addClassifier)
                            {
                                // All ClassifierGuid references are deleted. The classifier
                                // identifier is then stored both as the "EA Specifics
                                // 1.0::Classifier" tag and as a reference under
                                // TaggedValueMap.IntermediateReferenceName.
                                View.DeleteReferences(reference.Source, IntermediateReference.ReferenceNameFor("ClassifierGuid"));
                                intermediateObject = intermediateObject.AddOrUpdateTag("EA Specifics 1.0::Classifier", identifier);
                                View.AddObject(intermediateObject);
                                View.AddReference(intermediateObject.Identifier, TaggedValueMap.IntermediateReferenceName, identifier);

                                args.Modifications++;
                            }
                        }
                    }
                }
            }
        }

        [MigrationMethod(
            FromVersion = "8.1.0",
            Description = "UMint-260 Remove semantic identifiers")]
        public void RemoveSemanticIdentifiers(MigrationArguments args)
        {
            IIntermediateObject element = args.Object;
            string identifier = element.Identifier.Id;
            // UML_Trigger
            if (identifier.StartsWith(UmlIdPrefixes.UmlTrigger, StringComparison.Ordinal) || 
                identifier.StartsWith(UmlIdPrefixes.WeakUmlTrigger, StringComparison.Ordinal))
            {
                // Within the trigger prefixes, only objects of meta type Any, with trigger
                // MetaCEA, or flagged as weak usage are re-keyed.
                if (element.MetaInfo.GetInfoTag(TypeExt.MetaType) == MetaTypes.Any ||
                    element.MetaInfo.GetInfoTag(TypeExt.MetaCEA) == TaggedValue.Trigger ||
                    element.MetaInfo.GetInfoTag(TypeExt.IsWeakUsage) == SqlNames.True)
                {
                    string ownerGuid = args.Owner.Value?.Identifier.Id;

                    // The UmlTrigger prefix selects TaggedValue.UmlModel, and the weak prefix
                    // selects TaggedValue.WeakUmlModel. The choice decides both the identifier and
                    // the new reference group.
                    string profile = identifier.StartsWith(UmlIdPrefixes.UmlTrigger, StringComparison.Ordinal) ? TaggedValue.UmlModel : TaggedValue.WeakUmlModel;

                    string groupName = profile + TaggedValue.Usage;

                    // The new identifier is built from the profile and the owner's identifier.
                    string guid = GuidGenerator.GetGuid(profile, ownerGuid);
                    ChangeIdentifier(element.Identifier, guid);

                    // ChangeIdentifier has already moved the references to guid, so the old
                    // trigger reference to the owner is removed under the new identifier. It is
                    // replaced by one in profile + TaggedValue.Usage.
                    View.DeleteReference(guid, TaggedValue.UmlTrigger, ownerGuid);
                    View.AddReference(guid, groupName, ownerGuid);
                    args.Modifications++;
                }
            }
            else if (identifier.StartsWith(UmlIdPrefixes.UmlExprIn, StringComparison.Ordinal) &&
                     element.MetaInfo.GetInfoTag(TypeExt.MetaType) == MetaTypes.Any)
            {
                // The first ChangeEventExpression target supplies part of the new identifier. It
                // is null when there is none.
                string guid = View.GetOutReferences(identifier, TypeExt.ChangeEventExpression)
                    .Select(r => r.Target.Id)
                    .FirstOrDefault();
                string metaEa = element.MetaInfo.GetInfoTag(TypeExt.MetaEA);
                // The plain identifier is built from TaggedValue.Trigger, the object's MetaEA and
                // that target.
                string plainId = GuidGenerator.GetGuid(TaggedValue.Trigger, metaEa, guid);
                ChangeIdentifier(identifier, plainId);
                args.Modifications++;
            }
        }

        [MigrationMethod(
            FromVersion = "8.1.0",
            Description = "Remove redundant properties from all objects")]
        public void RemoveRedundantStringProperties(MigrationArguments args)
        {
            // Each call moves one redundant property into a tag. In the localized name and title
            // pairs the reference group and the tag name differ, "localization" against
            // "lowercase" and "uppercase".
            IIntermediateObject intermediateObject = args.Object;
            intermediateObject = RefactorRedundantStringProperty(intermediateObject, "Name/Reverse", TaggedValue.EANameTag,
                TaggedValue.EANameTag);
            intermediateObject = RefactorRedundantStringProperty(intermediateObject, "DocumentationValue", "UML Standard Profile.documentation::documentation",
                "UML Standard Profile.documentation::documentation");
            intermediateObject = RefactorRedundantStringProperty(intermediateObject, "NameValue", "UML Standard Profile.localization::localizedString::name",
                "UML Standard Profile.lowercase::localizedString::name");
            intermediateObject = RefactorRedundantStringProperty(intermediateObject, "TitleValue", "UML Standard Profile.localization::localizedString::localizedText",
                "UML Standard Profile.uppercase::localizedString::localizedText");
            intermediateObject = RefactorRedundantStringProperty(intermediateObject, "appliestoobject/Reverse", TaggedValue.UmlPropType,
                TaggedValue.UmlPropType);
            intermediateObject = RefactorRedundantStringProperty(intermediateObject, "DefaultInputFormatValue", "UMLFile::InputOutputFileProperty::dataFormat",
                "UMLFile::InputOutputFileProperty::dataFormat");
            // The object is written and counted only when the chain returned a different instance
            // than args.Object.
            if (intermediateObject != args.Object)
            {
                View.AddObject(intermediateObject);
                args.Modifications++;
            }
        }

        /// <summary>
        /// Removes propertyName from the Classifier group. When it held a non-empty value, the
        /// value is first copied into tagName, unless the object has PEN set to SqlNames.True or
        /// already has an outgoing reference in referenceName.
        /// </summary>
        private IIntermediateObject RefactorRedundantStringProperty(IIntermediateObject intermediateObject, string propertyName, string referenceName, string tagName)
        {
            // Defaults to null, so a missing property and an empty one are both treated as having
            // nothing to copy.
            string value = intermediateObject.GetPropertyValue(propertyName, SqlNames.Classifier, null);
            if (!string.IsNullOrEmpty(value))
            {
                if (intermediateObject.MetaInfo.GetInfoTag("PEN") != SqlNames.True)
                {
                    // If the targeted reference is already present, the targeted
                    // value needs not to be set.
                    IntermediateReference intermediateReference = View.GetOutReferences(intermediateObject.Identifier, referenceName).FirstOrDefault();
                    if (intermediateReference == null)
                    {
                        intermediateObject = intermediateObject.AddOrUpdateTag(tagName, value);
                    }
                }
            }
            // The property is removed in every case, including when it was empty or the tag was
            // not written.
            return intermediateObject.RemoveProperty(propertyName, SqlNames.Classifier);
        }
		
        [MigrationMethod(FromVersion = "9.2",
            Description = "Update PData4 to CommentLink")]
        public void UpdatePData4CommentLinks(MigrationArguments args)
        {
            IIntermediateObject intermediateElement = args.Object;

            // Only status-type objects that have a non-empty PData4 tag and no non-empty
            // CommentLink tag are updated. The ?. lets a null GetTag result count as empty.
            if (intermediateElement.MetaInfo.GetInfoTag(TypeExt.MetaCEA) == TypeExt.StatusType)
            {
                if (!string.IsNullOrEmpty(intermediateElement.GetTag(TaggedValue.PData4)?.Value)
                    && string.IsNullOrEmpty(intermediateElement.GetTag(TaggedValue.CommentLink)?.Value))
                {
                    // Follows the incoming StatusType references to their sources, then each
                    // source's Type->Type references to their targets. Only the first target is
                    // tried: if it no longer exists, commentary is null and nothing changes.
                    IIntermediateObject commentary =
                        View.GetInReferences(intermediateElement.Identifier, TaggedValue.StatusType)
                            .SelectMany(GetSourceReferences)
                            .Select(GetReferencedObject)
                            .FirstOrDefault();

                    if (commentary != null)
                    {
                        // The link is stored as the target identifier's string form, and the
                        // object is written after the count.
                        intermediateElement = intermediateElement.AddOrUpdateTag(TaggedValue.CommentLink,
                            commentary.Identifier.ToString());
                        ++args.Modifications;

                        View.AddObject(intermediateElement);
                    }
                }
            }
        }

        [MigrationMethod(
            FromVersion = "9.0",
            Description = "UMint-731 correct owner of aggregations")]
        public void CorrectAggregationOwner(MigrationArguments args)
        {
            var element = args.Object;
            var metaCEA = element.MetaInfo.GetInfoTag(TypeExt.MetaCEA);
            // Handles the three aggregation MetaCEA values.
            if (metaCEA == TaggedValue.Aggregation || metaCEA == TaggedValue.Aggregation_Default || metaCEA == TaggedValue.Aggregation_Shared)
            {
                // The owner should be the Type->Type target. The current owner is read from the
                // ParentID reference, and SetOwner runs only when the two differ.
                var aggregationType = View.GetOutReferences(element.Identifier, "Type->Type").Select(r => r.Target).FirstOrDefault();
                var aggregationClassBox = View.GetOutReferences(element.Identifier, "AssociationEnds->ClassBox").Select(r => r.Target).FirstOrDefault();
                var actualOwner = View.GetOutReferences(element.Identifier, "Element.BT->ParentID->Element").Select(r => r.Target).FirstOrDefault();
                if (actualOwner != aggregationType)
                {
                    View.SetOwner(element.Identifier, aggregationType);
                    args.Modifications++;
                }
            }
        }

        [MigrationMethod(
            FromVersion = "8.1.0",
            Description = "Uml2Svg-214 Add classifier guid TV 'EA Specifics 1.0::Classifier'")]
        public void AddActivityClassifier(MigrationArguments args)
        {
            IIntermediateObject intermediateObject = args.Object;
            string metaEa = intermediateObject.MetaInfo.GetInfoTag(MetaTypes.EaMetaInfoTag);

            // Conditions get the same treatment as the events and actions in
            // AddEventAndActionClassifier, without the meta-type exclusions or the ".when" check.
            if (metaEa == MetaTypes.Condition)
            {
                    IntermediateReference reference =  View.GetOutReferences(intermediateObject.Identifier,  IntermediateReference.ReferenceNameFor("ClassifierGuid")).FirstOrDefault();

                    //if reference is not null
                    if (reference != null)
                    {
                        var classifierId = reference.Target.Id;
                        if (!string.IsNullOrEmpty(classifierId))
                        {
                            // All ClassifierGuid references are dropped before the tag and the
                            // replacement reference are added.
                            View.DeleteReferences(reference.Source, IntermediateReference.ReferenceNameFor("ClassifierGuid"));
                            intermediateObject = intermediateObject.AddOrUpdateTag("EA Specifics 1.0::Classifier", classifierId);
                            View.AddObject(intermediateObject);
                            View.AddReference(intermediateObject.Identifier, TaggedValueMap.IntermediateReferenceName, classifierId);

                            args.Modifications++;
                        }
                    }
                
            }
        }

        [MigrationMethod(FromVersion = "8.2",
                Description = "Remove empty event expressions")]
        public void RemoveEmptyEventExpressions(MigrationArguments args)
        {
            IIntermediateObject elementObject = args.Object;
            if (elementObject.MetaInfo.GetInfoTag(TypeExt.MetaType) == MetaTypes.ExpressionEvent)
            {
                // The default is null, so a missing tag also takes the deletion branch and is
                // counted.
                string curValueUML2 = elementObject.GetTagValue(TaggedValue.BodyUno2, null);
                if (string.IsNullOrEmpty(curValueUML2))
                {
                    elementObject = elementObject.DeleteTag(TaggedValue.BodyUno2);
                    View.AddObject(elementObject);
                    args.Modifications++;
                }
            }
        }

        [MigrationMethod(FromVersion = "9.0",
            Description = "Add empty guards")]
        public void AddEmptyGuards(MigrationArguments args)
        {
            IIntermediateObject intermediateObject = args.Object;
            string metaType = intermediateObject.MetaInfo.GetInfoTag(TypeExt.MetaType);

            // Covers constraints and the literal "ConstraintDefinition" meta type.
            if (metaType == TypeExt.Constraint || metaType == "ConstraintDefinition")
            {
                // Only a missing specification (null) is filled in. An existing empty value is
                // left alone.
                if (intermediateObject.GetPropertyValue(TaggedValue.ConstraintSpecification, SqlNames.ModelElement, null) == null)
                {
                    intermediateObject = intermediateObject.AddOrUpdateProperty(TaggedValue.ConstraintSpecification, SqlNames.ModelElement, SqlNames.EmptyString);
                    View.AddObject(intermediateObject);
                    args.Modifications++;
                }
            }
        }

        [MigrationMethod(
            FromVersion = "9.0.0",
            Description = "UMint-759 Remove semantic identifier for template signatures")]
        public void RemoveSemanticIdentifiersOfTemplateSignatures(MigrationArguments args)
        {
            IIntermediateObject element = args.Object;
            string identifier = element.Identifier.Id;
            // Template signatures with the Tts prefix are re-keyed to an identifier built from
            // TemplateSignature and the owner's identifier.
            if (identifier.StartsWith(UmlIdPrefixes.Tts, StringComparison.Ordinal) &&
                     element.MetaInfo.GetInfoTag(TypeExt.MetaType) == MetaTypes.TemplateSignature)
            {
                string ownerGuid = args.Owner.Value?.Identifier.Id;
                string guid = GuidGenerator.GetGuid(MetaTypes.TemplateSignature, ownerGuid);
                ChangeIdentifier(element.Identifier, guid);
                args.Modifications++;
            }
        }

        [MigrationMethod(
            FromVersion = "9.0.0",
            Description = "LEE-1548 Add dependencies between diagram objects")]
        public void AddDependenciesBetweenDiagramObjects(MigrationArguments args)
        {
            IIntermediateObject elementObject = args.Object;
            if (elementObject.MetaInfo.GetInfoTag(TypeExt.Meta) == MetaTypes.DiagramObject)
            {
                // The first model-element reference of a diagram object gives the element it
                // shows.
                IIntermediateObject diagramElementObject = View.GetOutReferences(elementObject.Identifier,
                        SqlNames.ModelElementRef).Select(GetTargetObject).FirstOrDefault();

                if (diagramElementObject != null)
                {
                    Identifier ownerElement;
                    // Only diagram objects that show these five meta types get a dependency. Any
                    // other type leaves the switch without a case.
                    switch (diagramElementObject.MetaInfo.GetInfoTag(TypeExt.MetaType))
                    {
                        case MetaTypes.Property:
                        case MetaTypes.Operation:
                        case MetaTypes.Activity:
                        case MetaTypes.Class:
                        case MetaTypes.UseCase:
                            // The owner of the shown element is matched against the elements shown
                            // by the sibling diagram objects below.
                            ownerElement = View.GetOwner(diagramElementObject.Identifier);
                            var diagramObjectOwner = View.GetOwner(elementObject.Identifier);
                            if (diagramObjectOwner != null)
                            {
                                // The siblings are the objects owned by the same owner as this
                                // diagram object.
                                var parentArtifacts = View.GetOwned(diagramObjectOwner);
                                // The first sibling whose model-element reference targets the
                                // shown element's owner is chosen. For a property on a class, this
                                // is the sibling diagram object that shows the class.
                                var parentArtifactLink = parentArtifacts.SelectMany(GetModelElementReferences)
                                        .Where(r => r.Target == ownerElement)
                                        .FirstOrDefault();
                                if (parentArtifactLink != null)
                                {
                                    // The link goes from this diagram object to that sibling's
                                    // identifier, in the TaggedValue.StatusType group.
                                    View.AddReference(elementObject.Identifier, TaggedValue.StatusType, parentArtifactLink.Source);
                                    args.Modifications++;
                                }
                            }

                            break;
                    }

                }
            }
        }

        [MigrationMethod(
            FromVersion = "9.0.0",
            Description = "UMint-752 Differences in table schemas yield differences in models")]
        public void RemoveSchemaDifferencesStereotypesDocuments(MigrationArguments args)
        {
            IIntermediateObject elementObject = args.Object;
            if (elementObject.MetaInfo.GetInfoTag(TypeExt.Meta) == TypeExt.Versionable)
            {
                // Versionable objects get IsVirtual set to SqlNames.True when the tag is missing
                // or empty.
                string stereotypeIsVirtual = elementObject.GetTagValue(TaggedValue.ub_UMProfile_IsVirtual, null);
                if (string.IsNullOrEmpty(stereotypeIsVirtual))
                {
                    elementObject = elementObject.AddOrUpdateTag(TaggedValue.ub_UMProfile_IsVirtual, SqlNames.True);
                }
            }
            else if (elementObject.MetaInfo.GetInfoTag(TypeExt.Meta) == TypeExt.Stereotype)
            {
                string stereotypeName = elementObject.GetTagValue(TaggedValue.ub_UML_SPECIFICS_EA_1_0_PROFILE_AliasTags_AliasName, null);
                // An alias tag equal to SqlNames.EmptyString, ignoring case, is set to
                // TaggedValue.NameTag. Any other value is replaced by SqlNames.True. Every
                // stereotype therefore goes through AddOrUpdateTag.
                if (string.Compare(stereotypeName, SqlNames.EmptyString, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    elementObject = elementObject.AddOrUpdateTag(TaggedValue.ub_UML_SPECIFICS_EA_1_0_PROFILE_AliasTags_AliasName, TaggedValue.NameTag);
                }
                else
                {
                    elementObject = elementObject.AddOrUpdateTag(TaggedValue.ub_UML_SPECIFICS_EA_1_0_PROFILE_AliasTags_AliasName, SqlNames.True);
                }
            }
            // The object is written and counted only when the update returned a different
            // instance.
            if (args.Object != elementObject)
            {
                args.Modifications++;
                View.AddObject(elementObject);
            }
        }

        [MigrationMethod(FromVersion = "9.1.1",
            Description = "UMint-776 Tagged value references are missing.")]
        public void AddTaggedValueReferences(MigrationArguments args)
        {
            IIntermediateObject diagramLink = args.Object;

            // Only diagram links that have an owner go on, because the owner's tags supply the
            // references added below.
            if (diagramLink.MetaInfo.GetInfoTag(TypeExt.InfoCEA) != MetaTypes.DiagramLink)
            {
                return;
            }

            if (args.Owner.Value == null)
            {
                return;
            }

            // Removes references in the two groups whose target object no longer exists, one per
            // pass. After each deletion the enumeration restarts from a fresh GetOutReferences
            // call instead of continuing over a sequence that was just changed. The loop ends
            // after a pass that deletes nothing.
            bool repeat;
            do
            {
                repeat = false;

                foreach (IntermediateReference reference in View.GetOutReferences(diagramLink.Identifier))
                {
                    if (reference.GroupName == TaggedValue.DiagramLink_EA || reference.GroupName == TaggedValue.Actor_Derived)
                    {
                        if (View.GetObject(reference.Target) == null)
                        {
                            repeat = true;
                            View.DeleteReference(reference.Source, reference.GroupName, reference.Target);
                            break;
                        }
                    }
                }
            } while (repeat);

            // Each source, target or owner tag of the owning object whose value names an existing
            // object adds a StatusType reference from the link, and each one counts.
            foreach (IIntermediateTag taggedValue in args.Owner.Value.Tags)
            {
                switch (taggedValue.Name)
                {
                    case TaggedValue.DiagramLinkSource:
                    case TaggedValue.DiagramLinkTarget:
                    case TaggedValue.DiagramCWOwner:
                        if (View.GetObject(taggedValue.Value) != null)
                        {
                            View.AddReference(diagramLink.Identifier, TaggedValue.StatusType, taggedValue.Value);
                            args.Modifications++;
                        }

                        break;
                }
            }
        }

        [MigrationMethod(FromVersion = "9.1.9",
            Description = "LEE-1856 Reverse Z-Order of diagram objects.")]
        public void ReverseZOrder(MigrationArguments args)
        {
            IIntermediateObject diagram = args.Object;

            if (diagram.MetaInfo.GetInfoTag(TypeExt.MetaType) != TypeExt.Diagram)
            {
                return;
            }

            if (args.Owner.Value == null)
            {
                return;
            }

            // One bitmap serves the whole diagram, so the z-order given to each object depends on
            // those placed before it. This makes the iteration order below significant.
            var zOrderBitmap = new OverlapBitmap();
            // Owned identifiers that resolve to diagram objects are kept. Missing objects are
            // filtered out before the meta type is read.
            var diagramObjects = View.GetOwned(diagram.Identifier).Select(View.GetObject).Where(r => r != null && r.MetaInfo.GetInfoTag(TypeExt.MetaType) == MetaTypes.DiagramObject);
            // A z-order that does not parse as an int counts as 1. Example: values "3", "1" and
            // "x" order as 3 first, then the two objects counted as 1.
            diagramObjects = diagramObjects.OrderByDescending(r =>
            {
                var s = r.GetPropertyValue(Properties.IntZOrder, SqlNames.UmlProfile, TaggedValue.NameTag);
                int result;
                if (!int.TryParse(s, out result))
                {
                    result = 1;
                }
                return result;
            }).ThenBy(r => r.Identifier.Id);
            foreach (var diagramObject in diagramObjects)
            {
                // Missing coordinates read as "0". TryParse also leaves 0 when a value does not
                // parse.
                const string undefined = "0";
                int.TryParse(diagramObject.GetPropertyValue(Properties.Left, SqlNames.UmlProfile, undefined), out int left);
                int.TryParse(diagramObject.GetPropertyValue(Properties.Top, SqlNames.UmlProfile, undefined), out int top);
                int.TryParse(diagramObject.GetPropertyValue(Properties.Bottom, SqlNames.UmlProfile, undefined), out int bottom);
                int.TryParse(diagramObject.GetPropertyValue(Properties.Right, SqlNames.UmlProfile, undefined), out int right);
                // Bottom and right are passed negated. The returned z-order replaces the stored
                // one.
                uint newZOrder = zOrderBitmap.AddRectangleWithShadow(left, top, -bottom, -right);

                // Written in invariant form. Each diagram object is also linked to its diagram in
                // the StatusType group, and each counts as one modification.
                View.AddObject(diagramObject.AddOrUpdateProperty(Properties.IntZOrder, SqlNames.UmlProfile, newZOrder.ToInvariantString()));
                View.AddReference(diagramObject.Identifier, TaggedValue.StatusType, diagram.Identifier);
                args.Modifications++;
            }
        }

        [MigrationMethod(FromVersion = "9.1.12",
            Description = "LEE-1915 IsConst and ReturnArray")]
        public void IsConstReturnArray(MigrationArguments args)
        {
            IIntermediateObject element = args.Object;
            string metaType = element.MetaInfo.GetInfoTag(TypeExt.MetaType);

            // For operations, the IsConst property moves into the isConst tag, which differs only
            // in case. Operations without the property are left untouched.
            if (metaType == MetaTypes.Operation)
            {
                string isConst = element.GetPropertyValue(TaggedValue.IsConst, SqlNames.UmlProfile, SqlNames.EmptyString);

                if (!string.IsNullOrEmpty(isConst))
                {
                    element = element.AddOrUpdateTag(TaggedValue.isConst, isConst);
                    element = element.RemoveProperty(TaggedValue.IsConst, SqlNames.UmlProfile);

                    View.AddObject(element);
                    args.Modifications++;
                    return;
                }
            }
            else if (metaType == MetaTypes.Parameter)
            {
                // Every parameter gets isReturnArray set to TypeExt.False, whatever it held, and
                // is written and counted each time.
                element = element.AddOrUpdateTag(TaggedValue.isReturnArray, TypeExt.False);
                View.AddObject(element);
                args.Modifications++;
            }
        }

        [MigrationMethod(FromVersion = "9.2.2",
            Description = "LEE-1950 Redundant direction of pins")]
        public void RedundantDirectionOfPins(MigrationArguments args)
        {
            IIntermediateObject element = args.Object;
            string metaType = element.MetaInfo.GetInfoTag(TypeExt.MetaType);

            // Only these five pin-like meta types have their Direction tag filtered.
            if (metaType == MetaTypes.AcceptEventTask ||
                    metaType == MetaTypes.ActionPin ||
                    metaType == MetaTypes.BuildMessageTask ||
                    metaType == MetaTypes.EntryNode ||
                    metaType == MetaTypes.ExitNode)
            {
                string tagValue = element.GetTagValue(TaggedValue.Direction, SqlNames.EmptyString);
                // Splits on both separators and drops empty pieces. Writing F for
                // FileValueSeparator and V for ValueSeparator, "FaVFbV" gives "a" and "b".
                string[] propertyValues = tagValue.Split(new string[] {TaggedValue.FileValueSeparator, TaggedValue.ValueSeparator}, StringSplitOptions.RemoveEmptyEntries);
                // && binds tighter than ||. An entry is kept when it lacks the in-out value, or
                // when it contains neither the in value nor the out value. It is dropped only when
                // it contains the in-out value together with the in or out value.
                IEnumerable<string> result = propertyValues.Where(x => !x.Contains(TaggedValue.DirectionInOutValue) ||
                                                               !x.Contains(TaggedValue.DirectionInValue) && !x.Contains(TaggedValue.DirectionOutValue))
                    .Select(x => TaggedValue.FileValueSeparator + x + TaggedValue.ValueSeparator );
                // Kept entries are rebuilt as F + entry + V and joined, so the result also differs
                // from the stored text when only the separators were arranged differently.
                string newTagValue = string.Join(SqlNames.EmptyString, result);
                if (newTagValue != tagValue)
                {
                    // A filtered result with entries left is stored. An empty one removes the
                    // Direction tag entirely.
                    if (!string.IsNullOrEmpty(newTagValue))
                    {
                        element = element.AddOrUpdateTag(TaggedValue.Direction, newTagValue);
                    }
                    else
                    {
                        element = element.DeleteTag(TaggedValue.Direction);
                    }
                    View.AddObject(element);         
                    args.Modifications++;
                }
            }
        }

        [MigrationMethod(FromVersion = "9.2.2",
            Description = "LEE-2093 Custom property default value handling")]
        public void CustomPropertyDefaultValueHandling(MigrationArguments args)
        {
            IIntermediateObject element = args.Object;
            // Unlike the pin step, this runs on every object that has a non-empty Direction tag.
            string tagValue = element.GetTagValue(TaggedValue.Direction, SqlNames.EmptyString);
            if (string.IsNullOrEmpty(tagValue))
            {
                return;
            }
            string[] propertyValues = tagValue.Split(new string[] { TaggedValue.FileValueSeparator, TaggedValue.ValueSeparator }, StringSplitOptions.RemoveEmptyEntries);
            // Entries containing TaggedValue.CdaUnknownValue are dropped, and the rest are rebuilt
            // in the same F + entry + V form as above.
            IEnumerable<string> result = propertyValues.Where(x => !x.Contains(TaggedValue.CdaUnknownValue))
                .Select(x => TaggedValue.FileValueSeparator + x + TaggedValue.ValueSeparator);
            string newTagValue = string.Join(SqlNames.EmptyString, result);
            if (newTagValue != tagValue)
            {
                if (!string.IsNullOrEmpty(newTagValue))
                {
                    element = element.AddOrUpdateTag(TaggedValue.Direction, newTagValue);
                }
                else
                {
                    element = element.DeleteTag(TaggedValue.Direction);
                }
                View.AddObject(element);
                args.Modifications++;
            }
        }

        [MigrationMethod(FromVersion = "9.2.3",
            Description = "CB-263 Status of requirements")]
        public void StatusOfRequirements(MigrationArguments args)
        {
            IIntermediateObject element = args.Object;
            string curValue = element.MetaInfo.GetInfoTag(TypeExt.Meta);
            // Only elements whose InfoCEA marks them as requirements go on.
            if (curValue != TypeExt.Element)
            {
                return;
            }
            string curValueCEA = element.MetaInfo.GetInfoTag(TypeExt.InfoCEA);
            if (curValueCEA != MetaTypes.Requirement)
            {
                return;
            }
            // The status tag is deleted and the object is written and counted, whether or not it
            // carried that tag.
            element = element.DeleteTag(TaggedValue.ub_UMProfile_PROP_STATUS);
            View.AddObject(element);
            args.Modifications++;
        }


        [MigrationMethod(FromVersion = "10.0",
            Description = "LEE-2184 OwningRegion of States is not written correctly")]
        public void OwningRegionTaggedValue(MigrationArguments args)
        {
            IIntermediateObject element = args.Object;
            // Same filtering as the custom-property step, applied to any object with a Direction
            // tag. Here the entries containing TaggedValue.FileValueComplete are dropped.
            string tagValue = element.GetTagValue(TaggedValue.Direction, SqlNames.EmptyString);
            if (string.IsNullOrEmpty(tagValue))
            {
                return;
            }
            string[] propertyValues = tagValue.Split(new string[] { TaggedValue.FileValueSeparator, TaggedValue.ValueSeparator }, StringSplitOptions.RemoveEmptyEntries);
            IEnumerable<string> result = propertyValues.Where(x => !x.Contains(TaggedValue.FileValueComplete))
                .Select(x => TaggedValue.FileValueSeparator + x + TaggedValue.ValueSeparator);
            string newTagValue = string.Join(SqlNames.EmptyString, result);
            if (newTagValue != tagValue)
            {
                if (!string.IsNullOrEmpty(newTagValue))
                {
                    element = element.AddOrUpdateTag(TaggedValue.Direction, newTagValue);
                }
                else
                {
                    element = element.DeleteTag(TaggedValue.Direction);
                }
                View.AddObject(element);
                args.Modifications++;
            }
        }

        [MigrationMethod(FromVersion = "10.0",
            Description = "LEE-2261 Association Classes not written correctly")]
        public void AssociationClassesAddStrongRef(MigrationArguments args)
        {
            IIntermediateObject element = args.Object;
            // if classifier has assocclassguid tagged values, create a strong reference, if it does not exist
            IEnumerable<IIntermediateTag> assocClasses = element.GetTags(TaggedValue.AssocClassGuid);
            foreach (var assocClassTag in assocClasses)
            {
                var assocClass = View.GetObject(assocClassTag.Value);
                if (assocClass != null)
                {
                    // All is true for an empty sequence, so an object without any AssocClassRef
                    // reference always gets one. A target that is already referenced is not added
                    // again.
                    if (View.GetOutReferences(element.Identifier, SqlNames.AssocClassRef).All(r => r.Target.Id != assocClassTag.Value))
                    {
                        View.AddReference(element.Identifier, SqlNames.AssocClassRef, assocClassTag.Value);
                        args.Modifications++;

                    }
                }
            }
        }

        [MigrationMethod(
            FromVersion = "10.0",
            Description = "Date format in tagged values.")]
        public void DatesInTaggedValues(MigrationArguments args)
        {
            IIntermediateObject elementObject = args.Object;
            // Each of the three date tags in _dateTags is reformatted when it is present and
            // non-empty.
            foreach (string dateTag in _dateTags)
            {
                string dateString = elementObject.GetTagValue(dateTag, SqlNames.EmptyString);
                if (!string.IsNullOrEmpty(dateString))
                {
                    // A value that cannot be parsed is replaced by SqlNames.EmptyString, the value
                    // TryConvertToDateTime returns on failure.
                    elementObject = elementObject.AddOrUpdateTag(dateTag, TryConvertToDateTime(dateString));
                }
            }

            // Written and counted once for all three tags, when the updates produced a different
            // instance.
            if (elementObject != args.Object)
            {
                View.AddObject(elementObject);
                args.Modifications++;
            }
        }

        [MigrationMethod(FromVersion = "10.0",
            Description = "LEE-2359 Tags for model documentation")]
        public void AddTagsForModelDocumentation(MigrationArguments args)
        {
            IIntermediateObject element = args.Object;
            // Add tagged values data of stereotype ModelDocument to ModelDocuments and tagged values data of stereotype Commentary to Commentary 
            if (element.MetaInfo.GetInfoTag(TypeExt.InfoCEA) == MetaTypes.Artifact &&
                element.MetaInfo.GetInfoTag(TypeExt.Meta) == TypeExt.Element)
            {
                // Only artifact elements with an empty English documentation tag are considered.
                string doc = element.GetTagValue(TaggedValue.DocumentationEn, SqlNames.EmptyString);
                if (string.IsNullOrEmpty(doc))
                {
                    // The first reference in the SqlNames.IntermediateReference group decides
                    // whether the artifact is a model document or a commentary.
                    IntermediateReference tagTypeInRef = View.GetOutReferences(element.Identifier, SqlNames.IntermediateReference).FirstOrDefault();
                    if (tagTypeInRef != null)
                    {
                        IIntermediateObject tagTypeInObj = View.GetObject(tagTypeInRef.Target);
                        if (tagTypeInObj != null &&
                            (tagTypeInObj.MetaInfo.GetInfoTag(TypeExt.InfoCEA) == TypeExt.ModelDocument ||
                             tagTypeInObj.MetaInfo.GetInfoTag(TypeExt.InfoCEA) == TypeExt.Commentary))
                        {
                            // Both the model-document case and the commentary case store
                            // TypeExt.ModelDocument.
                            element = element.AddOrUpdateTag(TaggedValue.DocumentationEn, TypeExt.ModelDocument);
                            View.AddObject(element);
                            args.Modifications++;
                        }
                    }
                }
            }
        }

        [MigrationMethod(FromVersion = "10.0",
            Description = "LEE-2454 Fix True visibility")]
        public void FixTrueVisibility(MigrationArguments args)
        {
            IIntermediateObject element = args.Object;
            if (element.MetaInfo.GetInfoTag(TypeExt.InfoCEA) == TypeExt.Element)
            {
                string targetVisibility = element.GetPropertyValue(TaggedValue.TargetVisibilityTag, SqlNames.UmlProfile, SqlNames.EmptyString);
                // Matches SqlNames.True ignoring case and replaces it with SqlNames.TrueValue.
                if (String.Compare(targetVisibility, SqlNames.True, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    element = element.AddOrUpdateProperty(TaggedValue.TargetVisibilityTag, SqlNames.UmlProfile,
                        SqlNames.TrueValue);
                    View.AddObject(element);
                    args.Modifications++;
                }
            }
        }

        /// <summary>
        /// Tries the exact MCT format first, then a general invariant-culture parse adjusted to
        /// UTC. Either success is returned as a UTC ISO 8601 string, and failure returns
        /// SqlNames.EmptyString.
        /// </summary>
        private static string TryConvertToDateTime(string input)
        {
            // With ||, the general parse runs only when the exact one fails. Both write into
            // createdDate, so the value used is from whichever parse succeeded.
            if (DateTime.TryParseExact(input, TaggedValue.MCTDateFormat, null, DateTimeStyles.AssumeUniversal, out var createdDate) ||
                DateTime.TryParse(input, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out createdDate))
            {
                return createdDate.ToUniversalTime().ToString(TaggedValue.Iso8601DateFormat);
            }

            return SqlNames.EmptyString;
        }

        [MigrationMethod(FromVersion = "10.0", Description = "LEE-2577 Add integral links for diagram features")]
        public void AddIntegralLinksForDiagramFeatures(MigrationArguments args)
        {
            IIntermediateObject element = args.Object;

            // Here the diagram check uses the Meta tag, while other steps use MetaType.
            if (element.MetaInfo.GetInfoTag(TypeExt.Meta) == MetaTypes.Diagram)
            {
                // The owned identifiers are captured before references are added.
                List<Identifier> owningElements = View.GetOwned(element.Identifier).ToList();
                foreach (Identifier owningElementId in owningElements)
                {
                    IIntermediateObject owningObject = View.GetObject(owningElementId);
                    string metaType = owningObject.MetaInfo.GetInfoTag(TypeExt.MetaType);
                    // Only frames and headers get an integral link, from the feature to its
                    // diagram. Each link counts as one modification.
                    if (metaType == MetaTypes.DiagramFrame || metaType == MetaTypes.DiagramHeader)
                    {
                        View.AddReference(owningElementId.Id, SqlNames.IntegralLinkRef, element.Identifier);
                        args.Modifications++;
                    }
                }
            }
        }

        [MigrationMethod(FromVersion = "10.0",
                         Description = "LEE-2591 Stereotypes as integral features")]
        public void ChangeStereotypesToIntegralFeatures(MigrationArguments args)
        {
            IIntermediateObject element = args.Object;
            string metaType = element.MetaInfo.GetInfoTag(TypeExt.MetaType);

            if (metaType == MetaTypes.StereotypeDefinition)
            {
                // ToList captures the incoming references first, because the loop deletes and
                // re-adds members of the same group.
                List<IntermediateReference> allInReferences =
                    View.GetInReferences(element.Identifier, MetaTypes.StereotypeDefinition).ToList();

                foreach (IntermediateReference inReference in allInReferences)
                {
                    // Each reference is removed and added again with the same source, group and
                    // target, so it is recreated through AddReference. Every reference counts as
                    // one modification.
                    View.DeleteReference(inReference.Source, inReference.GroupName, inReference.Target);
                    View.AddReference(inReference.Source, inReference.GroupName, inReference.Target);
                    args.Modifications++;
                }
            }
        }

        [MigrationMethod(FromVersion = "10.0",
                         Description = "LEE-2571 DateTime conversion and formatting")]
        public void FixUTCDateTime(MigrationArguments args)
        {
            // |= evaluates every call, unlike ||, so all six tags are converted even after an
            // earlier one reported a change.
            bool changed = ConvertUTCDateTime(args, TaggedValue.CreatedDateTag);
            changed |= ConvertUTCDateTime(args, TaggedValue.ModifiedDateTag);
            changed |= ConvertUTCDateTime(args, TaggedValue.MCTValueTag);
            changed |= ConvertUTCDateTime(args, TaggedValue.RepositoryDateTag);
            changed |= ConvertUTCDateTime(args, TaggedValue.LastModifiedDateTag);
            changed |= ConvertUTCDateTime(args, TaggedValue.CreationDateTag);

            if (changed)
            {
                View.AddObject(args.Object);
                args.Modifications++;
            }
        }

        /// <summary>
        /// Shifts a date tag by the machine's local UTC offset. It returns true only when ToDate
        /// gives a UTC DateTime, and the shifted value replaces the tag.
        /// </summary>
        private static bool ConvertUTCDateTime(MigrationArguments c, string dateTimeTag)
        {
            IIntermediateTag dateTag = c.Object.GetTag(dateTimeTag);
            if (!string.IsNullOrEmpty(dateTag.Value))
            {
                DateTime convertedDate = dateTag.Value.ToDate();

                if (convertedDate.Kind == DateTimeKind.Utc)
                {
                    // The offset comes from the current time zone at that instant, so the result
                    // depends on the machine running the migration.
                    double hoursDifference = TimeZone.CurrentTimeZone.GetUtcOffset(convertedDate.ToLocalTime())
                        .TotalHours;

                    // The offset is subtracted. Example: with a +2 hour offset, a stored 10:00
                    // becomes 08:00, and with a -5 hour offset it becomes 15:00.
                    DateTime newDateTime = convertedDate.AddHours(hoursDifference * -1);
                    string value = newDateTime.ToString(TaggedValue.Iso8601DateFormat);
                    IntermediateTag convertedTag = IntermediateTag.Create(dateTimeTag, value);
                    // The tag is replaced under the same name. The new object goes to c.Object so
                    // the caller writes it once.
                    c.Object = c.Object.DeleteTag(dateTag.Id);
                    c.Object = c.Object.AddTag(convertedTag);
                    return true;
                }
            }

            return false;
        }

        [MigrationMethod(
            FromVersion = "10.0",
            Description = "LEE-2662: Guid Tagged Value Reference is not shown as dependency.")]
        public void AddTaggedValueReference(MigrationArguments args)
        {
            // Every tag with a non-null value is checked, and the value is used as an identifier.
            foreach (IIntermediateTag taggedValue in args.Object.Tags.Where(x => x.Value != null))
            {
                IIntermediateObject referencedObject = View.GetObject(taggedValue.Value);

                if (referencedObject != null)
                {
                    // A RefGuid reference is added for each tag that points to an existing object.
                    // This step does not add to the modification count.
                    View.AddReference(args.Object.Identifier, SqlNames.RefGuid, taggedValue.Value);
                }
            }
        }

        [MigrationMethod(FromVersion = "10.3.3",
            Description = "UMint-965 ConstraintStatus and ConstraintWeight propertiy values are stored under MyUml instead of MyUmlExt namespace")]
        public void FixConstraintStatusAndConstraintWeightNamespace(MigrationArguments args)
        {
            IIntermediateObject io = args.Object;

            string umlProfileElementType = io.MetaInfo.GetInfoTag(TypeExt.InfoCEA);
            // Constraints, artifacts and action pins are the only element types checked.
            if (umlProfileElementType == MetaTypes.Constraint || umlProfileElementType == MetaTypes.Artifact || umlProfileElementType == MetaTypes.ActionPin)
            {
                // Fix ConstraintStatus and Weight
                UpdateValueCore(TaggedValue.ts_ConstraintStatus, ref io);
                UpdateValueCore(TaggedValue.ts_ConstraintWeight, ref io);

                // Written and counted only when at least one of the two properties was moved.
                if (io != args.Object)
                {
                    View.AddObject(io);
                    args.Modifications++;
                }
            }
        }

        /// <summary>
        /// Re-keys an object by adding a copy under newIdentifier, copying its owner, moving its
        /// references and then deleting the old object. Callers must have stored any pending change
        /// with View.AddObject first, because the object is read back from View.
        /// </summary>
        private void ChangeIdentifier(Identifier oldIdentifier, Identifier newIdentifier)
        {
            IIntermediateObject oldObject = View.GetObject(oldIdentifier);
            IIntermediateObject newObject = oldObject.WithIdentifier(newIdentifier);
            View.AddObject(newObject);
            View.SetOwner(newIdentifier, View.GetOwner(oldIdentifier));
            // Both lists are captured before any reference is added or deleted, so the loops work
            // on the references as they stood.
            List<IntermediateReference> outReferences = View.GetOutReferences(oldIdentifier).ToList();
            List<IntermediateReference> inReferences = View.GetInReferences(oldIdentifier).ToList();
            foreach (IntermediateReference reference in inReferences)
            {
                // Incoming references are re-added with the new target. A reference from the
                // object to itself is handled by the comparison.
                View.AddReference(reference.Source, reference.GroupName, reference.Target == oldIdentifier ? newIdentifier : reference.Target);
                // References with the Integral constraint are not deleted, so for those the
                // reference to the old identifier stays next to the new one.
                if ((reference.Constraints & ReferenceConstraints.Integral) == 0)
                {
                    View.DeleteReference(reference.Source, reference.GroupName, reference.Target);
                }
            }
            foreach (IntermediateReference reference in outReferences)
            {
                // Outgoing references are re-added from the new identifier before the old ones are
                // deleted. A self-reference also points at the new identifier.
                View.AddReference(newIdentifier, reference.GroupName, reference.Target == oldIdentifier ? newIdentifier : reference.Target);
                View.DeleteReference(reference.Source, reference.GroupName, reference.Target);
            }
            // The old object is deleted last, after everything that reads it under the old
            // identifier has run.
            View.DeleteObject(oldIdentifier);
        }

        /// <summary>
        /// Returns true as soon as a StereotypeDefinition reference leads to an existing object
        /// whose AliasName equals alias. The comparison is exact and case-sensitive.
        /// </summary>
        private bool HasStereotype(Identifier identifier, string alias)
        {
            IEnumerable<IntermediateReference> references = View.GetOutReferences(identifier, MetaTypes.StereotypeDefinition);
            foreach (IntermediateReference reference in references)
            {
                IIntermediateObject stereotype = View.GetObject(reference.Target);
                if (stereotype != null && stereotype.GetPropertyValue("AliasName", "Name/Reverse", SqlNames.EmptyString) == alias)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Method-group adapter used in UpdatePData4CommentLinks: from a StatusType reference to
        /// the Type-&gt;Type references of its source.
        /// </summary>
        private IEnumerable<IntermediateReference> GetSourceReferences(IntermediateReference reference)
        {
            return View.GetOutReferences(reference.Source, "Type->Type");
        }

        /// <summary>
        /// Resolves a reference's target, or returns null when the object is missing.
        /// </summary>
        private IIntermediateObject GetReferencedObject(IntermediateReference reference)
        {
            return View.GetObject(reference.Target);
        }

        /// <summary>
        /// Same lookup as GetReferencedObject, used by AddDependenciesBetweenDiagramObjects.
        /// </summary>
        private IIntermediateObject GetTargetObject(IntermediateReference reference)
        {
            return View.GetObject(reference.Target);
        }

        /// <summary>
        /// Model-element references of an identifier, used to find sibling diagram objects.
        /// </summary>
        private IEnumerable<IntermediateReference> GetModelElementReferences(Identifier identifier)
        {
            return View.GetOutReferences(identifier, SqlNames.ModelElementRef);
        }

        /// <summary>
        /// Moves propertyName from the TypeExt.UmlProfile group to the TypeExt.Meta group, keeping
        /// its value. A missing (null) value leaves io untouched, and ref hands the new object back
        /// to the caller.
        /// </summary>
        private static void UpdateValueCore(string propertyName, ref IIntermediateObject io)
        {
            string value = io.GetPropertyValue(propertyName, TypeExt.UmlProfile, null);
            if (value != null)
            {
                io = io.AddOrUpdateProperty(propertyName, TypeExt.Meta, value);
                io = io.RemoveProperty(propertyName, TypeExt.UmlProfile);
            }
        }
    }
}
