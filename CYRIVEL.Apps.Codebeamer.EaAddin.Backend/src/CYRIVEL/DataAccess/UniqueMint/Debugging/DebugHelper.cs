/*
 * Writes readable diagnostic dumps of intermediate models to the console, a file or the NLog debug
 * logger, with the target fixed when the object is built. PrintDifferences compares two model
 * readers for a set of identifiers, listing property and tag changes apart from outgoing-reference
 * changes, and returns the identifiers for which a difference line was written. PrintHierarchy and
 * PrintElementsWithoutOwner render elements as XML-like start tags, and the hierarchy walk
 * recurses through owned children. All output passes through Print. File output is flushed at the
 * end of each public print method, and the writer is released by Dispose.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using NLog;

#endregion

namespace CYRIVEL.DataAccess.UniqueMint.Debugging
{
	public class DebugHelper : IDisposable
	{
		#region Fields and Properties

		private const string XmlIntermediateObjectTag = "io";
		private const string NonexistingXmlTagText = "[Element does not exists]";
		private const string MetaInfoNs = "MetaInfo";

		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
		private readonly StreamWriter _outputFile;
		/// <summary>
		/// Not a constant: the constructor may switch it back to Console when debug logging is off.
		/// </summary>
		private readonly OutputTo _redirectOutputTo;

		#endregion

		#region Constructors

		/// <summary>
		/// With File, the target file is created or truncated on each construction, and other
		/// processes may read it while it is open. With LoggerDebug and the debug level disabled,
		/// output falls back to Console so Print still writes somewhere.
		/// </summary>
		public DebugHelper(OutputTo redirectOutputTo = OutputTo.Console)
		{
			_redirectOutputTo = redirectOutputTo;
			switch (_redirectOutputTo) {
				case OutputTo.File: {
						var outputPath = Path.Combine(@"C:\temp\viewDifferences.txt");
						_outputFile = new StreamWriter(File.Open(outputPath, FileMode.Create, FileAccess.Write, FileShare.Read));
						Console.WriteLine("Output redirected to " + outputPath);
						break;
					}
				case OutputTo.LoggerDebug: {
						if (Logger.IsDebugEnabled) {
							Console.WriteLine("Output redirected to Debug of " + Logger.Name);
						} else {
							Console.WriteLine("Unable to redirected to Debug of " + Logger.Name);
							_redirectOutputTo = OutputTo.Console;
						}
						break;
					}
			}
		}

		#endregion

		#region Public Methods and Operators

		public void Dispose()
		{
			_outputFile?.Dispose();
		}

		/// <summary>
		/// Takes the identifiers to compare from the repository's diff of the two views, then reads
		/// both views as model readers.
		/// </summary>
		public IEnumerable<Identifier> PrintDifferences(
			IIntermediateRepository repository,
			IModelView v1, 
			IModelView v2, 
			Func<IntermediateProperty, bool> propertyFilter,
			Func<IIntermediateTag, bool> tagFilter,
			Func<IntermediateReference, bool> referenceFilter)
		{
			var diff = repository.Diff(v1, v2);
			return PrintDifferences(diff, (IModelReader)v1, (IModelReader)v2, propertyFilter, tagFilter, referenceFilter);
		}

		/// <summary>
		/// Object differences collect in diff1 and reference differences in diff2. Both are printed
		/// only after every identifier is processed.
		/// </summary>
		public IEnumerable<Identifier> PrintDifferences(
		HashSet<Identifier> idsToProcess, 
		IModelReader v1, 
		IModelReader v2, 
		Func<IntermediateProperty, bool> propertyFilter,
		Func<IIntermediateTag, bool> tagFilter,
		Func<IntermediateReference, bool> referenceFilter)
		{
			List<Identifier> uncomparableIdentifiers = new List<Identifier>();
			StringBuilder diff1 = new StringBuilder();
			StringBuilder diff2 = new StringBuilder();

			foreach (Identifier id in idsToProcess) {
				var el1 = v1.GetObject(id);
				var el2 = v2.GetObject(id);

				var refs1 = v1.GetOutReferences(id).ToList();
				var refs2 = v2.GetOutReferences(id).ToList();

				// References are compared only when the two objects are equal, so an object that
				// itself differs never shows reference changes.
				if (!Equals(el1, el2)) {
					if (el2 == null) {
						// A missing object prints as, for example, "X (Class) > [null]", with the
						// absent side written as [null].
						diff1.Append(el1.Identifier).Append(" (").Append(el1.GetUmlType()).Append(")").Append(" > [null]").AppendLine();
					} else if (el1 == null) {
						diff1.Append("[null]").Append(" (").Append(el2.GetUmlType()).Append(")").Append(" > ").Append(el2.Identifier).AppendLine();
					} else {
						// Tags are matched by name and value, ignoring case, so "Status"="Done"
						// against "status"="done" counts as unchanged. Only differences that pass
						// the tag filter are kept.
						var removedTags = el1.Tags.Except(el2.Tags, new IntermediateTagNameValueComparer())
								.Where(tagFilter).ToList();
						var addedTags = el2.Tags.Except(el1.Tags, new IntermediateTagNameValueComparer())
								.Where(tagFilter).ToList();
						bool hasTagDiffs = removedTags.Count > 0 || addedTags.Count > 0;

						// Properties use their default equality and are then narrowed by the
						// property filter.
						var removedProps = el1.PropertyBag.Except(el2.PropertyBag).Where(propertyFilter).ToList();
						var addedProps = el2.PropertyBag.Except(el1.PropertyBag).Where(propertyFilter).ToList();
						bool hasPropDiffs = removedProps.Count > 0 || addedProps.Count > 0;

						if (hasTagDiffs || hasPropDiffs) {
							diff1.Append(el1.Identifier).Append(" (").Append(el1.GetUmlType()).Append(")").Append(": ");

							if (removedProps.Count > 0) {
								diff1.Append(string.Join(", ", removedProps));
							}
							if (removedTags.Count > 0) {
								diff1.Append(" T-").Append(string.Join(", T-", removedTags));
							}

							diff1.Append(" > ");

							if (addedProps.Count > 0) {
								diff1.Append(string.Join(", ", addedProps));
							}
							if (addedTags.Count > 0) {
								diff1.Append(" T-").Append(string.Join(", T-", addedTags));
							}
							diff1.AppendLine();
						} else {
							// The objects differ, but nothing passes the filters, so this
							// identifier is left out of the returned set.
							uncomparableIdentifiers.Add(id);
						}
					}
				} else {
					// The filter is applied to both sides before comparing. SequenceEqual depends
					// on order, so the same references in a different order count as a difference.
					if (!refs1.Where(referenceFilter).SequenceEqual(refs2.Where(referenceFilter))) {
						var removedRefs = refs1.Except(refs2).ToList();
						var addedRefs = refs2.Except(refs1).ToList();
						// Both objects are equal here, possibly both null, so either identifier
						// serves.
						diff2.Append(el1?.Identifier ?? el2?.Identifier).Append(": ")
							.Append(string.Join("; ", removedRefs))
							.Append(" > ")
							.Append(string.Join("; ", addedRefs))
							.AppendLine();
					} else {
						uncomparableIdentifiers.Add(id);
					}
				}
			}
			Print("\n======================= Object differences ========================");
			Print(diff1.ToString());
			Print("====================== Reference differences ======================");
			Print(diff2.ToString());
			Print("======================= End of differences ========================");

			_outputFile?.Flush();
			// Except is deferred and yields distinct values. It runs when the caller enumerates,
			// after the list above is complete.
			return idsToProcess.Except(uncomparableIdentifiers);
		}

		public void PrintIntegrityViolations(IModelReader model)
		{
		}

		public void PrintHierarchy(
		IModelReader model,
		string caption = null,
		Func<IntermediateReference, bool> referenceFilter = null)
		{
			// With no filter, every cached reference is printed.
			referenceFilter = referenceFilter ?? (r => true);

			// GetRootIdentifiers returns also unresolved guids from foreign references
			var rootIdentifiers = model.GetRootIdentifiers().Where(r => r != ReferenceData.Instance.Root
					&& r != LostAndFound.Instance.Root
					&& r != "{D9700015-6EFB-475E-AFB6-1FD740E9B6ED}"  // Has "_target" reference to some ID that does not exists
					&& r != "{b5aa7d8b-b75e-7c95-ecc2-94018034cd3b}") // Probably unregistered class
					.ToList();

			// The caption banner appears only when a non-empty caption is given.
			if (!string.IsNullOrEmpty(caption)) {
				Print("\n===================================================================\n");
				Print(caption);
			}
			Print("\n============================ Hierarchy ============================");

			foreach (var id in rootIdentifiers) {
				PrintHierarchyXml(model, id);
			}

			Print("======================== References =========================");
			// Distinct drops repeated reference objects from the cache before the filter is
			// applied.
			Print(string.Join("\n", model.CachedElements().OfType<IntermediateReference>().Distinct().Where(referenceFilter)));
			Print("======================== End of Hierarchy =========================");

			_outputFile?.Flush();
		}

		public void PrintElementsWithoutOwner(IModelReader model)
		{
			// Unlike PrintHierarchy, every root identifier is kept, and only start tags are
			// printed, without children or closing tags.
			var rootIdentifiers = model.GetRootIdentifiers().ToList();

			Print("\n==================== Elements Without Owner =======================");
			foreach (var id in rootIdentifiers) {
				Print(ElementToXmlTagStart(model, id));
			}
			Print("================ End of Elements Without Owner ====================");

			_outputFile?.Flush();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Builds one line such as "&lt;io guid=X MetaInfo:k='v' ns:name='val' T-My_Tag='t'&gt;".
		/// Spaces in tag names become underscores, and values are inserted without escaping. An
		/// identifier the model cannot resolve yields the error marker instead.
		/// </summary>
		private string ElementToXmlTagStart(IModelReader model, Identifier id, string indentStr = null)
		{
			var io = model.GetObject(id);

			if (io == null) {
				return $"{indentStr}<{XmlIntermediateObjectTag} guid={id} Error={NonexistingXmlTagText}>";
			}

			var metaStuff = string.Join(" ", io.MetaInfo.Keys.Select(key => 
				MetaInfoNs + ":" + key + "='" + io.MetaInfo.GetInfoTag(key) + "'")
			);
			var elementStuff = string.Join(" ", io.PropertyBag.Select(p => 
				p.Namespace + ":" + p.Name + "='" + p.Value + "'")
			);
			var tagsStuff = string.Join(" ", io.Tags.Select(t => "T-" + t.Name.Replace(' ', '_') + "='" + t.Value + "'"));
			var representation = $"{indentStr}<{XmlIntermediateObjectTag} guid={id} {metaStuff} {elementStuff} {tagsStuff}>";

			return representation;
		}

		/// <summary>
		/// Each recursion level adds one tab, and every element is closed after all its owned
		/// children are printed.
		/// </summary>
		private void PrintHierarchyXml(IModelReader model, Identifier id, int indent = 0)
		{
			var startTag = new string('\t', indent);
			Print(ElementToXmlTagStart(model, id, startTag));

			foreach (var nestedId in model.GetOwned(id)) {
				PrintHierarchyXml(model, nestedId, indent + 1);
			}

			Print($"{startTag}</{XmlIntermediateObjectTag}>");
		}

		private void Print(string msg)
		{
			// Any other value writes nothing.
			switch (_redirectOutputTo) {
				case OutputTo.Console:
					Console.WriteLine(msg);
					break;
				case OutputTo.File:
					_outputFile.WriteLine(msg);
					break;
				case OutputTo.LoggerDebug:
					Logger.Debug(msg);
					break;
				default:
					break;
			}

		}

		#endregion

		#region Types

		/// <summary>
		/// Tag equality ignores case in both name and value.
		/// </summary>
		private class IntermediateTagNameValueComparer : IEqualityComparer<IIntermediateTag>
		{
			#region Public Methods and Operators

			public bool Equals(IIntermediateTag x, IIntermediateTag y)
			{
				if (ReferenceEquals(x, y)) return true;
				if (ReferenceEquals(x, null) || ReferenceEquals(y, null)) return false;
				return string.Equals(x.Name, y.Name, StringComparison.OrdinalIgnoreCase)
					&& string.Equals(x.Value, y.Value, StringComparison.OrdinalIgnoreCase);
			}

			/// <summary>
			/// Lowercases before hashing to stay consistent with the case-insensitive Equals. A
			/// null Value is skipped, but Name must not be null.
			/// </summary>
			public int GetHashCode(IIntermediateTag tag)
			{
				unchecked {
					int hash = 17;
					hash = (hash * 31) + tag.Name.ToLowerInvariant().GetHashCode();

					if (tag.Value != null) {
						hash = (hash * 31) + tag.Value.ToLowerInvariant().GetHashCode();
					}

					return hash;
				}
			}

			#endregion
		}

		public enum OutputTo
		{
			Console,
			File,
			LoggerDebug
		}

		#endregion
	}

}
