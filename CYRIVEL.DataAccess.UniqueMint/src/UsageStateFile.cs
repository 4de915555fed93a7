/*
 * Records, per UML type name, which property names and out-reference groups the intermediate
 * objects of a model view carry, and stores that record in a plain-text usage file. A constructor
 * loads the file at once if it exists. UpdateFromView or AddInfo then add entries to Contents, and
 * Write saves the whole dictionary back in sorted order. Differences takes two loaded records and
 * places each type in one of three groups: only in the first, only in the second, or in both with
 * differing entries. An optional filter decides which entries take part in the comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Threading;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Extensions;

namespace CYRIVEL.DataAccess.UniqueMint
{
    public class UsageStateFile
    {
        public string Title { get; }
        public string FullFile { get; }
        /// <summary>
        /// Maps a UML type name to the entries seen for it. Each entry is either "Namespace.Name"
        /// of a property or "GetOutReferences." plus a reference group name.
        /// </summary>
        public Dictionary<string, HashSet<string>> Contents { get; } = new Dictionary<string, HashSet<string>>();

        /// <summary>
        /// AddInfo ignores objects whose UML type is in this set, so those types never appear in
        /// the record.
        /// </summary>
        private HashSet<string> _abstractClasses = new HashSet<string>
        {
            "AcceptEvent",
            "Action",
            "Activity",
            "ActivityPartition",
            "AddStructuralFeatureValueAction",
            "AddVariableValueAction",
            "AssociationClass",
            "Behavior",
            "CallBehaviorAction",
            "CallEventActioncom",
            "CallOperationAction",
            "ClearAssociationAction",
            "ClearStructuralFeatureAction",
            "ClearVariableAction",
            "ConditionalNode",
            "Constraint",
            "ControlNode",
            "CreateObjectAction",
            "DestroyLinkAction",
            "DestroyObjectAction",
            "EnumerationLiteral",
            "Event",
            "ExpansionNode",
            "ExpansionRegion",
            "ExtensionPoint",
            "InvocationAction",
            "LinkEndCreationData",
            "LinkEndData",
            "LoopNode",
            "Manifestation",
            "Permission",
            "ReadExtentAction",
            "ReadIsClassifiedObjectAction",
            "ReadLinkAction",
            "ReadSelfAction",
            "ReadStructuralFeatureAction",
            "ReadVariableAction",
            "ReclassifyObjectAction",
            "Relationship",
            "SequenceNode",
            "StartClassifierBehaviorAction",
            "StartObjectBehaviorAction",
            "StructuredActivityNode",
            "TemplateSignature",
            "TemplateBinding",
            "ValueSpecificationAction",
            "Variable"
        };

        /// <summary>
        /// Read runs before Title is set and fills Contents from the file. When no title is given,
        /// the file name without extension is used, e.g. "MxToModel".
        /// </summary>
        public UsageStateFile(string filePathName, string title = null)
        {
            FullFile = filePathName;
            Read();
            Title = title ?? Path.GetFileNameWithoutExtension(FullFile);
        }

        public UsageStateFile(Type converterType, string title = null) : this(FileName(converterType), title)
        { }

        /// <summary>
        /// Builds the usage file path from the folder the converter assembly was loaded from. It
        /// joins the part of that folder up to and including "AspectCode\", the assembly name
        /// without "UniqueMint.", and bin\Release. For a folder X\AspectCode\Y\bin and assembly
        /// UniqueMint.Foo this gives X\AspectCode\Foo\bin\Release\MxToModel.usage. Assemblies whose
        /// name contains EDMXtoXMI use XmiToPhysEntities.usage instead.
        /// </summary>
        public static string FileName(Type converterType)
        {
            string codeBasePath = Path.GetDirectoryName(converterType.Assembly.Location);
            var index = codeBasePath.IndexOf(@"AspectCode\") + @"AspectCode\".Length;
            string converterName = converterType.Assembly.GetName().Name;
            return Path.Combine(
                codeBasePath.Substring(0, index),
                converterName.Replace(@"UniqueMint.", ""),
                @"bin\Release",
                converterName.Contains("EDMXtoXMI") ? "XmiToPhysEntities.usage" : "MxToModel.usage"
            );
        }

        /// <summary>
        /// Parses the layout that Write produces: each block starts at '#', the first line of a
        /// block is the type name, and every further line is an entry with its leading '-' removed.
        /// A missing file leaves Contents empty, and a type name that occurs twice makes
        /// Contents.Add throw.
        /// </summary>
        private void Read()
        {
            if (File.Exists(FullFile))
            {
                string contents = File.ReadAllText(FullFile);
                var dicts = contents.Split(new [] {'#'}, StringSplitOptions.RemoveEmptyEntries);
                foreach (var dict in dicts)
                {
                    var words = dict.Split(new string[] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
                    // Blank lines are already dropped by the split. Trim runs before TrimStart so
                    // that an entry with surrounding whitespace still loses its '-' marker.
                    Contents.Add(words.First(), new HashSet<string>(words.Skip(1).Select(w => w.Trim().TrimStart('-'))));
                }
            }
        }

        /// <summary>
        /// Overwrites the file with every type in key order. Each type is written as a '#Type' line
        /// followed by one '-entry' line per entry in sorted order, which is the layout Read
        /// expects. The sorting gives two saves of the same content the same file.
        /// </summary>
        public void Write()
        {
            StreamWriter writer = null;
            // Retries every 100 ms while another process holds the file; a missing folder throws.
            while (writer == null)
            {
                try
                {
                    writer = File.CreateText(FullFile);
                }
                catch (IOException e) when (!(e is DirectoryNotFoundException))
                {
                    Thread.Sleep(100);
                }
            }

            // The writer is disposed even if writing fails, which releases the file for the next
            // attempt.
            using (writer)
            {
                foreach (var dict in Contents.OrderBy(kvp => kvp.Key))
                {
                    writer.Write(@"#");
                    writer.WriteLine(dict.Key);
                    foreach (var word in dict.Value.OrderBy(s => s))
                    {
                        writer.Write(@"-");
                        writer.WriteLine(word);
                    }
                }
            }
        }

        /// <summary>
        /// Only cached elements that are intermediate objects are recorded; all other cached
        /// elements are skipped.
        /// </summary>
        public void UpdateFromView(IModelView view)
        {
            foreach (var io in view.CachedElements().OfType<IIntermediateObject>())
            {
                AddInfo(io, view);
            }
        }

        /// <summary>
        /// Adds one entry per property and one per outgoing reference group of the object, filed
        /// under its UML type name. The sets drop duplicates, so recording the same object twice
        /// changes nothing.
        /// </summary>
        public void AddInfo(IIntermediateObject io, IModelView view)
        {
            string umlType = io.GetUmlType().ToStringFast();
            if (_abstractClasses.Contains(umlType))
            {
                return;
            }

            foreach (IntermediateProperty prop in io.PropertyBag)
            {
                // A property with namespace N and name P is stored as "N.P".
                Add(umlType, prop.Namespace + "." + prop.Name);
            }

            foreach (IntermediateReference reference in view.GetOutReferences(io.Identifier))
            {
                Add(umlType, "GetOutReferences." + reference.GroupName);
            }
        }

        /// <summary>
        /// Creates the entry set for a type on first use, so callers never meet a missing key.
        /// </summary>
        private void Add(string umlType, string propertyName)
        {
            HashSet<string> words;
            if (!Contents.TryGetValue(umlType, out words))
            {
                words = new HashSet<string>();
                Contents.Add(umlType, words);
            }

            words.Add(propertyName);
        }

        /// <summary>
        /// One row of a comparison: the type name, how it compares and, for Different only, the
        /// entries found in one record but not the other. Exceeding and Missing stay null for the
        /// other states.
        /// </summary>
        public class DiffRec
        {
            public enum DiffState {Equal, Different, Missing, Exceeding}

            public DiffRec(string umlType, DiffState state)
            {
                UmlType = umlType;
                State = state;
            }

            public string UmlType { get; set; }
            public DiffState State { get; set; }

            public HashSet<string> Exceeding { get; set; }
            public HashSet<string> Missing { get; set; }

            /// <summary>
            /// Only Different lists its entries. The other states print a single phrase such as
            /// "Class is Missing".
            /// </summary>
            public override string ToString()
            {
                switch (State)
                {
                    case DiffState.Equal:
                    case DiffState.Missing:
                    case DiffState.Exceeding:
                        return $"{UmlType} is {State}";
                    case DiffState.Different:
                        return $"{UmlType} is {State}: Exceeding: {string.Join(", ", Exceeding)}  Missing: {string.Join(", ", Missing)}";
                }

                return "Should not occur";
            }
        }

        /// <summary>
        /// Compares two usage records by type name. Only types that differ get a row, so types
        /// equal in both never appear and Getdict never produces DiffState.Equal.
        /// </summary>
        public class Differences
        {
            private string Title1;
            private string Title2;

            public Dictionary<string, DiffRec> Contents { get; } = new Dictionary<string, DiffRec>();

            /// <summary>
            /// When excludeNonUmlReferences is true, the reference groups listed in
            /// _nonUmlReferences are ignored when comparing entries; otherwise every entry counts.
            /// </summary>
            public Differences(UsageStateFile first, UsageStateFile second, bool excludeNonUmlReferences)
            {
                Title1 = first.Title;
                Title2 = second.Title;
                Contents = Getdict(first, second, excludeNonUmlReferences);
            }

            /// <summary>
            /// The condition decides, entry by entry, whether that entry is compared, so entries it
            /// rejects can never make a type Different. It does not affect which types count as
            /// Missing or Exceeding.
            /// </summary>
            public Differences(UsageStateFile first, UsageStateFile second, Func<string, bool> conditionToIncludeUsedConstant)
            {
                Title1 = first.Title;
                Title2 = second.Title;
                Contents = Getdict(first, second, conditionToIncludeUsedConstant);
            }

            private Dictionary<string, DiffRec> Getdict(UsageStateFile first, UsageStateFile second, bool excludeNonUmlReferences)
            {
                return excludeNonUmlReferences
                    ? Getdict(first, second, c => !_nonUmlReferences.Contains(c))
                    : Getdict(first, second, c => true);
            }

            /// <summary>
            /// Missing means the type is only in the second record and Exceeding means it is only
            /// in the first. For a type in both, Missing holds the entries only the second has and
            /// Exceeding those only the first has. For example, first {a,b} and second {b,c} give
            /// Missing {c} and Exceeding {a}, so the type is Different.
            /// </summary>
            private Dictionary<string, DiffRec> Getdict(UsageStateFile first, UsageStateFile second, Func<string, bool> conditionToIncludeUsedConstant)
            {
                Dictionary<string, DiffRec> result = new Dictionary<string, DiffRec>();
                var missingKeys = second.Contents.Keys.Except(first.Contents.Keys);
                foreach (string key in missingKeys)
                {
                    result.Add(key, new DiffRec(key, DiffRec.DiffState.Missing));
                }

                var exceedingKeys = first.Contents.Keys.Except(second.Contents.Keys);
                foreach (string key in exceedingKeys)
                {
                    result.Add(key, new DiffRec(key, DiffRec.DiffState.Exceeding));
                }

                // The keys left after removing the exceeding ones are exactly those in both
                // records, so the lookup in second cannot fail.
                foreach (string key in first.Contents.Keys.Except(exceedingKeys))
                {
                    var hs1 = first.Contents[key];
                    var hs2 = second.Contents[key];
                    var missing = new HashSet<string>(hs2.Except(hs1).Where(c => conditionToIncludeUsedConstant(c)));
                    var exceeding = new HashSet<string>(hs1.Except(hs2).Where(c => conditionToIncludeUsedConstant(c)));
                    if (missing.Count > 0 || exceeding.Count > 0)
                    {
                        result.Add(key, new DiffRec(key, DiffRec.DiffState.Different) { Missing = missing, Exceeding = exceeding });
                    }
                }

                return result;
            }

            /// <summary>
            /// Lists the types missing from the first record, then those missing from the second,
            /// then the per-type differences, each under its own heading. A group with no rows
            /// still prints its heading.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine();
                sb.AppendLine("Types not in " + Title1 + ":");
                foreach (DiffRec rec in Contents.Values.Where(r => r.State == DiffRec.DiffState.Missing))
                {
                    sb.AppendLine(rec.ToString());
                }

                sb.AppendLine();
                sb.AppendLine("Types not in " + Title2 + ":");
                foreach (DiffRec rec in Contents.Values.Where(r => r.State == DiffRec.DiffState.Exceeding))
                {
                    sb.AppendLine(rec.ToString());
                }

                sb.AppendLine();
                sb.AppendLine("Differences between " + Title1 + " and " + Title2 + ":");
                foreach (DiffRec rec in Contents.Values.Where(r => r.State == DiffRec.DiffState.Different))
                {
                    sb.AppendLine(rec.ToString());
                }

                return sb.ToString();
            }

            /// <summary>
            /// Out-reference entries that the bool constructor skips when excludeNonUmlReferences
            /// is true. The strings match the "GetOutReferences." entries that AddInfo writes.
            /// </summary>
            private static HashSet<string> _nonUmlReferences = new HashSet<string>
            {
                "GetOutReferences.ConnectorWithSourceAndTargetIntermediatePropertyMapping",
                "GetOutReferences.HasIntermediatePackageableElementDependency",
                "GetOutReferences.IntermediateActivityWithClosingActivityIntermediate",
                "GetOutReferences.IntermediateActivityWithConnector",
                "GetOutReferences.IntermediateActivityWithExceptionHandler",
                "GetOutReferences.IntermediateActivityWithNodes",
                "GetOutReferences.IntermediateActivityWithOpeningActivityIntermediate",
                "GetOutReferences.IntermediateActivityWithParameters",
                "GetOutReferences.IntermediateActivityWithPartition",
                "GetOutReferences.IntermediateActivityWithPreCondition",
                "GetOutReferences.IntermediateActivityWithStructuredNode",
                "GetOutReferences.IntermediateActivityWithTree",
                "GetOutReferences.IntermediateActorWithMethodCall",
                "GetOutReferences.IntermediateAssociation",
                "GetOutReferences.IntermediateAssociationCommentRelation",
                "GetOutReferences.IntermediateAssociationDocumentationRelation",
                "GetOutReferences.IntermediateAssociationEducationalRelation",
                "GetOutReferences.IntermediateAttribute",
                "GetOutReferences.IntermediateChoice",
                "GetOutReferences.IntermediateComment",
                "GetOutReferences.IntermediateConnector",
                "GetOutReferences.IntermediateControlFlow",
                "GetOutReferences.IntermediateDocumentation",
                "GetOutReferences.IntermediateElementValue",
                "GetOutReferences.IntermediateEnumerationLiteral",
                "GetOutReferences.IntermediateExceptionHandler",
                "GetOutReferences.IntermediateExpression",
                "GetOutReferences.IntermediateInput",
                "GetOutReferences.IntermediateInteractionConstraint",
                "GetOutReferences.IntermediateInteractionOperand",
                "GetOutReferences.IntermediateInterface",
                "GetOutReferences.IntermediateMessage",
                "GetOutReferences.IntermediateMethod",
                "GetOutReferences.IntermediateMethodCall",
                "GetOutReferences.IntermediateModelElement",
                "GetOutReferences.IntermediateOperation",
                "GetOutReferences.IntermediateOperationWithPostCondition",
                "GetOutReferences.IntermediateOperationWithPreCondition",
                "GetOutReferences.IntermediateOutput",
                "GetOutReferences.IntermediatePackage",
                "GetOutReferences.IntermediatePackageableElementWithImports",
                "GetOutReferences.IntermediatePackageableElementWithOwnedComment",
                "GetOutReferences.IntermediateParameter",
                "GetOutReferences.IntermediateParameterWithDefaultValue",
                "GetOutReferences.IntermediateProperty",
                "GetOutReferences.IntermediatePropertyAssociation",
                "GetOutReferences.IntermediatePropertyAssociationWithAggregationKind",
                "GetOutReferences.IntermediateSeriesElement",
                "GetOutReferences.IntermediateSignal",
                "GetOutReferences.IntermediateStateMachine",
                "GetOutReferences.IntermediateStateVertex",
                "GetOutReferences.IntermediateSwitch",
                "GetOutReferences.IntermediateTaggedValue",
                "GetOutReferences.IntermediateTransition",
                "GetOutReferences.IntermediateType",
                "GetOutReferences.IntermediateTypedElement",
                "GetOutReferences.IntermediateTyping"
            };
        }
    }
}
