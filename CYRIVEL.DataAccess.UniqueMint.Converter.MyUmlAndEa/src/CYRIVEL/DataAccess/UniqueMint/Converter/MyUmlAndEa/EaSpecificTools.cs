/*
 * Picks the stereotype that fits a model element by comparing a stereotype's applies-to text with
 * the element's EA table, EA type and AllUmlTypes value. The static constructor builds, once, the
 * list of enum values whose model interfaces implement one particular interface, and
 * MatchesAppliesTo consults that list in one of its cases. IsStereotypeApplicable tests one
 * applies-to value through a chain of fallbacks, while GetStereotypeApplicable ranks a whole set
 * of stereotypes. GetInformationFlowTarget resolves a flow target through a model reader.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa {

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using App.Resources;
    using CYRIVEL.DataAccess.UniqueMint.Contracts;
    using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
    using CYRIVEL.DataModels.MyUml;
    using CYRIVEL.DataModels.MyUml.Uml2;

    public static class EaSpecificTools {
        /// <summary>
        /// Built once by the static constructor and only read afterwards.
        /// </summary>
        private static readonly IReadOnlyList<AllUmlTypes> ClassifierMyUmlTypes;

        /// <summary>
        /// An exception here, such as First finding no matching assembly, surfaces as a
        /// TypeInitializationException on first use and leaves the class unusable for the rest of
        /// the AppDomain.
        /// </summary>
        static EaSpecificTools() {
            ClassifierMyUmlTypes = InitializeClassifierMyUmlTypes();
        }

        private static List<AllUmlTypes> InitializeClassifierMyUmlTypes() {
            var allClassifiers = new List<AllUmlTypes>();

            var umlTypes = Enum.GetValues(typeof(AllUmlTypes));
            // Only assemblies already loaded are searched, so the one whose full name starts with
            // the EK() string must be loaded before this class is first used.
            var definitionsAssembly = AppDomain.CurrentDomain.GetAssemblies().First(assembly => assembly.FullName.StartsWith(StringDecoder.EK(), StringComparison.Ordinal));
            var umlTypeEnumerations = definitionsAssembly.GetTypes()
                .Where(t => t.IsInterface)
                .OrderBy(t => t.Name)
                .ToList();
            foreach (AllUmlTypes umlType in umlTypes) {
                if (umlType == AllUmlTypes.None) {
                    continue;
                }
                var typeName = MyUmlDefinition.GetImplementingTypeName(umlType);
                if (typeName == null) {
                    continue;
                }
                // Looks up the interface whose simple name is the Ej() string followed by the type
                // name; GetInterface then checks by name whether it implements the interface named
                // by the Text42() string, inherited interfaces included.
                var modelElementType = umlTypeEnumerations.FirstOrDefault(t => t.Name == StringDecoder.Ej() + typeName);
                if (modelElementType != null && modelElementType.GetInterface(StringDecoder.Text42()) != null) {
                    // This is a classifier.
                    allClassifiers.Add(umlType);
                }
            }

            return allClassifiers;
        }

        /// <summary>
        /// The first case whose fixed string equals the lowercased typ decides, by testing
        /// ambStype, classStype or umlType. Any other text matches only the lowercased enum name,
        /// unless a fixed string equals it: umlType Actor with typ "Actor" gives "actor" ==
        /// "actor". Callers pass the EA table as ambStype and the EA type as classStype. A null typ
        /// throws.
        /// </summary>
        internal static bool MatchesAppliesTo(string typ, string ambStype, string classStype, AllUmlTypes umlType) {
            var appliedTypeName = typ.ToLowerInvariant();
            switch (appliedTypeName) {
                case var s when s == StringDecoder.Text43(): return ambStype == StringDecoder.Text55();
                case var s when s == StringDecoder.Text44(): return ambStype == StringDecoder.Text56();
                case var s when s == StringDecoder.Text45(): return ambStype == StringDecoder.Text57();
                case var s when s == StringDecoder.Text46(): return classStype == StringDecoder.Text58();
                case var s when s == StringDecoder.Text47(): return classStype == StringDecoder.Text59() || classStype == StringDecoder.Text60();
                case var s when s == StringDecoder.Text48(): return umlType == AllUmlTypes.Dependency;
                case var s when s == StringDecoder.Text49(): return umlType == AllUmlTypes.Actor || umlType == AllUmlTypes.UseCase;
                case var s when s == StringDecoder.Text50(): return classStype == StringDecoder.Text61();
                case var s when s == StringDecoder.Text51(): return ClassifierMyUmlTypes.Contains(umlType);
                case var s when s == StringDecoder.Text52(): return umlType == AllUmlTypes.Component || umlType == AllUmlTypes.DeploymentNode || umlType == AllUmlTypes.Device;
                case var s when s == StringDecoder.Text53(): return umlType == AllUmlTypes.InformationFlow || umlType == AllUmlTypes.RealizedBy;
                case var s when s == StringDecoder.Text54(): return umlType == AllUmlTypes.Artifact || umlType == AllUmlTypes.ArtifactInstance;
                default: return appliedTypeName == umlType.ToString().ToLowerInvariant();
            }
        }

        /// <summary>
        /// Returns true at the first passing test, in this order: no appliesTo, or one equal to
        /// eaType ignoring case; a MatchesAppliesTo hit; eaType inside appliesTo when eaType holds
        /// the Text62() string; eaType or the lowercased enum name as a substring or
        /// space-separated word; and lastly an empty appliesTo.
        /// </summary>
        public static bool IsStereotypeApplicable(string appliesTo, string eaTable, string eaType, AllUmlTypes umlType) {
            if (appliesTo == null || string.Equals(appliesTo, eaType, StringComparison.InvariantCultureIgnoreCase)) {
                return true;
            }
            if (MatchesAppliesTo(appliesTo, eaTable, eaType, umlType)) {
                return true;
            }
            if (!String.IsNullOrEmpty(eaType) && eaType.Contains(StringDecoder.Text62()) && appliesTo.Contains(eaType)) {
                return true;
            }
            if (appliesTo.Contains(StringDecoder.Text62())) {
               var appliesToList = appliesTo.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
               if (appliesToList.Any(s => s.Equals(eaType, StringComparison.InvariantCultureIgnoreCase))) {
                  return true;
               }
            }
            // This substring test is case-sensitive; the word-by-word check below ignores case but
            // runs only when appliesTo holds the Text62() string.
            if (appliesTo.Contains(umlType.ToString().ToLowerInvariant())) {
                return true;
            }
            if (appliesTo.Contains(StringDecoder.Text62())) {
                var appliesToList = appliesTo.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (appliesToList.Any(s => s.Equals(umlType.ToString().ToLowerInvariant(), StringComparison.InvariantCultureIgnoreCase))) {
                    return true;
                }
            }

            // Reached only for a non-null appliesTo, so this is true just for an empty string.
            return string.IsNullOrEmpty(appliesTo);
        }

        /// <summary>
        /// Keeps the first stereotype whose appliesTo equals eaType ignoring case, and stops there.
        /// It also keeps the first whose non-null appliesTo passes MatchesAppliesTo and the first
        /// with a null or empty appliesTo, and returns them in that priority. Example: given A
        /// (empty), B (matched) and C (exact), C wins; without C, B wins; with only A, A wins; with
        /// none, default(T). A null appliesTo counts as exact when eaType is null too.
        /// </summary>
        public static T GetStereotypeApplicable<T>(IEnumerable<T> stereotypes, Func<T, string> getAppliesTo, string eaTable, string eaType, AllUmlTypes umlType) {
            var exactStereotype = default(T);
            var abstractStereotype = default(T);
            var restStereotype = default(T);

            var foundExactStereotype = false;
            var foundRegEx = false;
            var foundRestStereotype = false;

            foreach (var stereotype in stereotypes) {
                var appliesTo = getAppliesTo(stereotype);
                if (!foundExactStereotype && string.Equals(appliesTo, eaType, StringComparison.InvariantCultureIgnoreCase)) {
                    exactStereotype = stereotype;
                    foundExactStereotype = true;
                    break;
                }
                if (!foundRegEx && appliesTo != null &&
                     MatchesAppliesTo(appliesTo, eaTable, eaType, umlType)) {
                    abstractStereotype = stereotype;
                    foundRegEx = true;
                }

                if (!foundRestStereotype && string.IsNullOrEmpty(appliesTo)) {
                    restStereotype = stereotype;
                    foundRestStereotype = true;
                }
            }

            // Force a heierachy of exact element, abstract element and then the rest
            if (foundExactStereotype) {
                return exactStereotype;
            }
            if (foundRegEx) {
                return abstractStereotype;
            }
            return restStereotype;
        }

        /// <summary>
        /// The element an information flow points to: the one the flow's value names when the model holds it,
        /// otherwise that value as an EA identifier. An empty value gives Identifier.Empty.
        /// </summary>
        public static Identifier GetInformationFlowTarget(string flowTarget, IModelReader modelReader) {
            if (string.IsNullOrEmpty(flowTarget)) {
                return Identifier.Empty;
            }
            var target = (Identifier)flowTarget;
            // AsEaIdentifier is used only when GetObject finds nothing under the raw value.
            return modelReader.GetObject(target) != null ? target : flowTarget.AsEaIdentifier();
        }
    }
}
