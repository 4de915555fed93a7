/*
 * Extension methods that read and write a UML type tag and a created-by-conversion flag in object
 * meta info, turn intermediate object builders into instances of a UML type, apply stereotypes,
 * and walk ownership links through an IModelReader. Stereotype application produces a lazy stream
 * of elements: an optional generated stereotype object with its Owner reference, plus references
 * from the target object to the stereotype identifier. The UmlType tag written by the setters is
 * the same one GetUmlType parses and the ancestor searches compare. Ownership is modelled as
 * references in the Owner group, followed upward by owner lookups and downward by incoming
 * references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Converters;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Extensions
{
    public static class IntermediateObject_UmlAndModelReaderOrientedExtensions
    {
        /// <summary>
        /// Both tag keys are the text of their own constant names, so the meta info key and the
        /// identifier read the same.
        /// </summary>
        private const string UmlType = nameof(UmlType);
        private const string CreatedByConversion = nameof(CreatedByConversion);

        /// <summary>
        /// The invariant text of a fixed enum value, written as the UmlType tag of every stereotype
        /// object that ToUml2UmlIntermediateObject builds.
        /// </summary>
        private static readonly string UmlTypeStereotype = ((AllUmlTypes)171).ToInvariantString();
        private static readonly string PublicVisibilityKind = ((VisibilityKinds)1).ToInvariantString();

        /// <summary>
        /// Matches the profile separator only at the end of a string, so
        /// ToUml2UmlIntermediateObject strips a trailing separator and leaves inner ones alone.
        /// </summary>
        private static readonly Regex ProfileNameWithSeparatorRegex = new Regex($"{Constants.ProfileSeparator}$", RegexOptions.Compiled);

        private static readonly Func<string, AllUmlTypes> UmlTypesParser = EnumMethodBuider.GetFastEnumParser<AllUmlTypes>(0);
        private static readonly Func<string, bool> IsValidUmlType = EnumMethodBuider.GetFastEnumCheck<AllUmlTypes>();
        private static readonly Func<AllUmlTypes, string> UmlTypesToString = EnumMethodBuider.GetFastToString<AllUmlTypes>();

        public static string ToStringFast(this AllUmlTypes umlType)
        {
            return UmlTypesToString(umlType);
        }

        public static AllUmlTypes ToUmlType(this string umlType)
        {
            return UmlTypesParser(umlType);
        }

        public static AllUmlTypes GetUmlType(this IReadOnlyIntermediateObject intermediateObject)
        {
            return intermediateObject.MetaInfo.GetUmlType();
        }

        public static AllUmlTypes GetUmlType(this IReadOnlyMetaInfo metaInfo)
        {
            // The stored tag text goes straight to the cached parser, so the result for a missing
            // or unknown tag depends on that parser.
            return UmlTypesParser(metaInfo.GetInfoTag(UmlType));
        }

        public static void SetUmlType(this MetaInfoBuilder metaInfoBuilder, AllUmlTypes umlType)
        {
            metaInfoBuilder.AddOrUpdateInfoTag(UmlType, umlType.ToStringFast());
        }

        public static void SetUmlType(this MetaInfoBuilder metaInfoBuilder, string umlType)
        {
            metaInfoBuilder.AddOrUpdateInfoTag(UmlType, umlType);
        }

        public static bool IsCreatedByConversion(this IReadOnlyMetaInfo metaInfo)
        {
            // Only the invariant text of true counts as set; a missing tag or any other text gives
            // false, because string equality with null is false rather than an exception.
            return true.ToInvariantString() == metaInfo.GetInfoTag(CreatedByConversion);
        }

        public static void SetCreatedByConversion(this MetaInfoBuilder metaInfoBuilder)
        {
            metaInfoBuilder.AddOrUpdateInfoTag(CreatedByConversion, true.ToInvariantString());
        }

        /// <summary>
        /// An unknown type name returns false before the builder is touched, so on failure neither
        /// the tag nor any property is written.
        /// </summary>
        public static bool ConvertToMyUmlInstanceOf(this IntermediateObjectBuilder io, string umlTypeString)
        {
            if (!IsValidUmlType(umlTypeString))
            {
                return false;
            }

            io.MetaInfo.AddOrUpdateInfoTag(UmlType, umlTypeString);
            
            // Each property defined for the type is written with its default value under its bag
            // name and namespace, after the type tag has been set.
            var umlTypeProperties = MyUmlDefinition.GetMyUmlProperties(umlTypeString);
            foreach (var propDef in umlTypeProperties)
            {
                io.AddOrUpdateProperty(propDef.BagName, propDef.Namespace, propDef.Default);
            }

            return true;
        }

        public static void ConvertToMyUmlInstanceOf(this IntermediateObjectBuilder io, AllUmlTypes umlType)
        {
            // The enum is turned into its name and passed to the string overload; that overload's
            // success result is discarded here.
            io.ConvertToMyUmlInstanceOf(UmlTypesToString(umlType));
        }

        public static bool HasStereotype(this IReadOnlyIntermediateObject intermediateObject, IModelReader sourceRepository, string name)
        {
            // Follows the object's StereotypeApplication references, drops targets the reader
            // cannot resolve, and matches on the stereotype's name property, with MissingValue
            // used when the property is absent.
            return sourceRepository.GetOutReferences(intermediateObject, StereotypeNames.StereotypeApplication)
                .Select(sourceRepository.GetObject)
                .Where(obj => obj is not null)
                .Any(obj => obj.GetPropertyValue(StereotypeNames.NameProperty, StereotypeNames.Namespace, StereotypeNames.MissingValue).Equals(name));
        }

        public static bool HasStereotypeByFqn(this IReadOnlyIntermediateObject intermediateObject, IModelReader sourceRepository, string fqName)
        {
            // Same walk as HasStereotype, but compares the fully qualified name property in the
            // UML namespace.
            return sourceRepository.GetOutReferences(intermediateObject, StereotypeNames.StereotypeApplication)
                .Select(sourceRepository.GetObject)
                .Where(obj => obj is not null)
                .Any(obj => obj.GetPropertyValue(StereotypeNames.FullQualifiedNameProperty, StereotypeNames.UmlNamespace, StereotypeNames.MissingValue).Equals(fqName));
        }

        public static IEnumerable<IIntermediateElement> ApplyStereotypes(this IntermediateObjectBuilder objectToApplyTo, ConverterBase converter, IEnumerable<string> stereotypes)
        {
            // Only the first stereotype not under ProfilesRoot becomes primary; for
            // ["ProfilesRoot…A", "B", "C"], A is not primary and does not use up the slot, B is
            // primary, and C is not.
            var notApplyingAProfile = true;
            foreach (var stereotype in stereotypes)
            {
                var isPrimary = notApplyingAProfile && !stereotype.StartsWith(StereotypeNames.ProfilesRoot, StringComparison.Ordinal);
                // Evaluation is lazy, so nothing is applied and no tag is set until the caller
                // enumerates the result.
                foreach (var element in objectToApplyTo.ApplyStereotype(converter, stereotype, isPrimary))
                {
                    yield return element;
                }

                // The flag is cleared only after the primary stereotype's elements have all been
                // yielded, so every later stereotype is applied as non-primary.
                if (isPrimary)
                {
                    notApplyingAProfile = false;
                }
            }
        }

        public static IEnumerable<IIntermediateElement> ApplyStereotype(this IntermediateObjectBuilder io, ConverterBase converter, string stereotypeName, bool isPrimary)
        {
            var stereotypeIdentifier = Identifier.Create(StereotypeNames.StereotypeIdStart + stereotypeName + StereotypeNames.StereotypeIdEnd);
            // A stereotype object is generated only for names containing the profile separator
            // that no loaded profile already defines; with no profiles loaded, All returns true
            // and one is always generated.
            if (stereotypeName.Contains(StereotypeNames.ProfileSeparator) && converter.Profiles.All(profile => profile.GetObject(stereotypeIdentifier) == null))
            {
                yield return stereotypeName.ToUml2UmlIntermediateObject(stereotypeIdentifier).ToIntermediateObject();
                // Makes the generated stereotype owned by the shared root so it has a place in the
                // ownership tree.
                yield return new IntermediateReference(stereotypeIdentifier, ReferenceData.Instance.Root, StereotypeNames.Owner);
            }

            if (isPrimary)
            {
                // This tag is written only when the enumeration reaches this point, so a caller
                // that stops early leaves the builder without the stereotype tag.
                io.AddOrUpdateTag(StereotypeNames.Stereotype, stereotypeName);
                yield return new IntermediateReference(io.Identifier, stereotypeIdentifier, StereotypeNames.PrimaryStereotype);
            }

            // Every applied stereotype, primary or not, gets an application reference, which is
            // the link that HasStereotype and HasStereotypeByFqn follow.
            yield return new IntermediateReference(io.Identifier, stereotypeIdentifier, StereotypeNames.StereotypeApplication);
        }

        private static IntermediateObjectBuilder ToUml2UmlIntermediateObject(this string stereotypeName, Identifier stereotypeIdentifier)
        {
            var mib = new MetaInfoBuilder();
            var io = new IntermediateObjectBuilder(mib, stereotypeIdentifier);
            // For a name ending in the separator, that trailing separator is removed to form the
            // short name; any other name is kept as it is.
            var profileName = ProfileNameWithSeparatorRegex.Replace(stereotypeName, string.Empty);

            // The short name and the full stereotype name are stored, and the remaining
            // descriptive properties are filled with empty text, the public visibility kind and
            // the text of Guid.Empty.
            io.AddOrUpdateProperty(StereotypeNames.NameProperty, StereotypeNames.Namespace, profileName);
            io.AddOrUpdateProperty(StereotypeNames.FullQualifiedNameProperty, StereotypeNames.UmlNamespace, stereotypeName);
            io.AddOrUpdateProperty(StereotypeNames.QualifiedNameProperty, StereotypeNames.Namespace, string.Empty);
            io.AddOrUpdateProperty(StereotypeNames.StereotypeNameProperty, StereotypeNames.UmlNamespace, string.Empty);
            io.AddOrUpdateProperty(StereotypeNames.NamespaceStringProperty, StereotypeNames.UmlNamespace, string.Empty);
            io.AddOrUpdateProperty(StereotypeNames.VisibilityProperty, StereotypeNames.Namespace, PublicVisibilityKind);
            io.AddOrUpdateProperty(StereotypeNames.GuidProperty, StereotypeNames.UmlNamespace, Guid.Empty.ToString());
            io.AddOrUpdateProperty(StereotypeNames.DocumentationProperty, StereotypeNames.Namespace, string.Empty);
            io.AddOrUpdateProperty(StereotypeNames.AliasProperty, StereotypeNames.Namespace, string.Empty);

            // The meta info builder was given to the object builder above, so these tags mark the
            // returned object as a stereotype that IsCreatedByConversion reports as true.
            mib.AddOrUpdateInfoTag(UmlType, UmlTypeStereotype);
            mib.SetCreatedByConversion();

            return io;
        }

        public static IReadOnlyIntermediateObject GetFirstAscendentOfType(this IReadOnlyIntermediateObject io, IModelReader repository, AllUmlTypes umlType)
        {
            // Walks owners lazily and stops at the first match, excluding the object itself; it
            // returns null when no ancestor has that type.
            return io.GetAscendents(repository)
                     .FirstOrDefault(o => o.GetUmlType() == umlType);
        }
        
        public static IReadOnlyIntermediateObject GetFirstAscendentOfType(this IReadOnlyIntermediateObject io, IModelReader repository, string umlType)
        {
            // The string is parsed with the same cached parser used for the stored tags, so both
            // sides of the comparison come from one conversion.
            return io.GetFirstAscendentOfType(repository, umlType.ToUmlType());
        }

        public static IEnumerable<IReadOnlyIntermediateObject> GetAscendentsAndSelf(this IReadOnlyIntermediateObject leaf, IModelReader repository)
        {
            var current = leaf;
            // The walk ends only when the owner lookup returns null; a null leaf yields nothing.
            while(current != null)
            {
                yield return current;
                current = repository.GetOwnerObject(current.Identifier);
            }
        }

        public static IEnumerable<IReadOnlyIntermediateObject> GetAscendents(this IReadOnlyIntermediateObject leaf, IModelReader repository)
        {
            // Skipping the first element drops the leaf itself, so an object with no owner yields
            // an empty sequence.
            return leaf.GetAscendentsAndSelf(repository).Skip(1);
        }

        public static IEnumerable<Identifier> GetAscendentsAndSelf(this Identifier leaf, IModelReader repository)
        {
            var current = leaf;
            // The identifier walk matches the object walk but asks only for owner identifiers, so
            // no objects are loaded from the reader.
            while (current != null)
            {
                yield return current;
                current = repository.GetOwner(current);
            }
        }

        public static IEnumerable<Identifier> GetAscendents(this Identifier leaf, IModelReader repository)
        {
            return leaf.GetAscendentsAndSelf(repository).Skip(1);
        }
                
        public static IEnumerable<IReadOnlyIntermediateObject> GetDescendantsAndSelf(this IReadOnlyIntermediateObject root, IModelReader repository)
        {
            // Children are the sources of incoming Owner references; unlike GetDescendants, a
            // source that GetObject cannot resolve is added to the list as null.
            return root.Traverse(parent =>
            {
                var children = new List<IReadOnlyIntermediateObject>();
                foreach (var r in repository.GetInReferences(parent.Identifier).Where(r => r.GroupName == StereotypeNames.Owner))
                {
                    children.Add(repository.GetObject(r.Source));
                }

                return children;
            });
        }

        /// <summary>
        /// Yields in depth-first pre-order without the root: each child comes before its own
        /// subtree, and an unresolved child is skipped together with everything it would own.
        /// </summary>
        public static IEnumerable<IReadOnlyIntermediateObject> GetDescendants(this IReadOnlyIntermediateObject root, IModelReader repository)
        {
            var current = root;
            foreach (var r in repository.GetInReferences(current.Identifier).Where(r => r.GroupName == StereotypeNames.Owner))
            {
                var descendant = repository.GetObject(r.Source);
                if (descendant is null) continue;

                yield return descendant;

                // Each level of depth adds a nested iterator, so a deep ownership chain costs one
                // enumerator per level.
                foreach (var result in descendant.GetDescendants(repository))
                {
                    yield return result;
                }
            }
        }
    }
}
