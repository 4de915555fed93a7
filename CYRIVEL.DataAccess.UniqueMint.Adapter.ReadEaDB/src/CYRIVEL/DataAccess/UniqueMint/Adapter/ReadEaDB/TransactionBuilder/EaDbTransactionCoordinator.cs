namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TransactionBuilder
{
    #region Using Directives

    using DataAccess.UniqueMint.Adapters;
    using DataAccess.UniqueMint.Contracts;
    using DataAccess.UniqueMint.Contracts.Adapters;
    using DataAccess.UniqueMint.Contracts.Extensions;
    using DataAccess.UniqueMint.Contracts.ModelReaders;

    using CYRIVEL.DataModels.EaDb;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    #endregion

    /// <summary>
    /// The EaDbTransactionCoordinator builds a dependency graph / build order out of unlinked data
    /// and pauses the execution of the write tasks within each dependency. The dependency is given by the Type.
    /// </summary>
    public class EaDbTransactionCoordinator : TransactionCoordinatorBase
    {
        private readonly EaDbWriter _writer;

        public EaDbTransactionCoordinator(IModelReader fromModel, IModelReader toModel, EaDbWriter writer) :
            base(fromModel, toModel)
        {
            _writer = writer;
        }

        public override ISet<Identifier> Write(IEnumerable<Identifier> identifiers, SaveOptions options)
        {
            ISet<Identifier> orphanIdentifiers;
            // Identifiers that start with the error prefix are dropped before preparation, so they
            // produce no write tasks and are not reported as orphans by this step.
            var tasks = Prepare(identifiers.Where(i => !i.Id.StartsWith(IdentifierConverter.ErrorPrefix, StringComparison.Ordinal)).ToList(), out orphanIdentifiers);

            // Write
            var coordinatedTransaction = new TaskTransaction(tasks);
            // The writer is called only when at least one write task exists. An empty or all-error
            // input writes nothing but still returns the orphans.
            if (coordinatedTransaction.WriteTasks.Any())
            {
                _writer.ExecuteTask(coordinatedTransaction, options);
            }

            return orphanIdentifiers;
        }

        /// <summary>
        /// In some cases a implementation needs additional configurations.
        /// </summary>
        /// <param name="currentModel"></param>
        /// <param name="convertedElements"></param>
        /// <returns></returns>
        protected override IEnumerable<IIntermediateElement> PostConversionCorrection(bool currentModel, IEnumerable<IIntermediateElement> convertedElements)
        {
            foreach (var element in convertedElements)
            {
                // Elements of the current model pass through unchanged. Only old-model t_object
                // elements have their system identifier property set to the root tag value.
                if (currentModel)
                {
                    yield return element;
                }
                else
                {
                    var elementChild = element as IIntermediateObject;
                    if (elementChild is not null && elementChild.MetaInfo.GetInfoTag(MdaFeatures.TagAdapterConvertElementToType) == EaTable.t_object.ToInvariantString())
                    {
                        yield return elementChild.AddOrUpdateProperty(MdmProperties.identifier, Namespaces.System, EaTagValue.Root);
                    }
                    else
                    {
                        yield return element;
                    }
                }
            }
        }

        /// <summary>
        /// In some cases a adapter has to remove or to set flags to avoid destroying the file system structure.
        /// Additional each adapter is able to create individual write procedures and can be handled within 
        /// a TaskTransaction to save more performance.
        /// </summary>
        /// <param name="updatedObject">The actual updated element. Best practise is to use this element for your updated task.</param>
        /// <param name="modifiedProperties">The modified properties. Those who only having changed.</param>
        /// <param name="references">References the updated element is containing.</param>
        /// <param name="ownerOfUpdatedObject">The parent / owner of the actual updated element.</param>
        /// <param name="currentReferences">The references of the current model. Ignore them most of the time.</param>
        /// <param name="oldObject">The old version of the element.</param>
        /// <param name="oldReferences">The references of the old element.</param>
        /// <param name="ownerOfOldObject">The parent / owner of the old version of the element.</param>
        /// <returns></returns>
        protected override IEnumerable<IWriteTask> GetUpdateTasks(IIntermediateObject updatedObject, IEnumerable<IntermediateProperty> modifiedProperties, List<IntermediateReference> references, Identifier ownerOfUpdatedObject, HashSet<IntermediateReference> currentReferences, IIntermediateObject oldObject, HashSet<IntermediateReference> oldReferences, Identifier ownerOfOldObject)
        {
            #region Optimize performance

            // We have no changes and there is no reference change and the owner has not changes and the element does not want to be always written
            // No work to be done so we return an empty result set
            if (!modifiedProperties.Any() && !references.Any() && ownerOfOldObject == ownerOfUpdatedObject && !IsAlwaysWritten(updatedObject))
            {
                return Enumerable.Empty<IWriteTask>();
            }

            #endregion

            #region General rule: Replace the extension references

            switch (updatedObject.MetaInfo.GetInfoTag(MdaFeatures.TagAdapterConvertElementToType))
            {
                // For objects and connectors, extension references are replaced in two steps. An
                // Update task on the old object carries the old extension references, then an Add
                // task on the new object carries all current references.
                case var type when type == EaTable.t_object.ToInvariantString() || type == EaTable.t_connector.ToInvariantString():
                    var removedReferences = oldReferences.Where(r => r.GroupName == MdmProperties.extensions);

                    // If either side has no extension references, there is nothing to replace, so
                    // the normal update path is used.
                    if (!references.Any(r => r.GroupName == MdmProperties.extensions) || !removedReferences.Any())
                    {
                        return base.GetUpdateTasks(updatedObject, modifiedProperties, references, ownerOfUpdatedObject, currentReferences, oldObject, oldReferences, ownerOfOldObject);
                    }

                    var removeTask = new ElementWriteTask(TaskType.Update, oldObject.Identifier, oldObject.MetaInfo, oldObject, removedReferences, ownerOfOldObject);
                    var updateTask = new ElementWriteTask(TaskType.Add, updatedObject.Identifier, updatedObject.MetaInfo, updatedObject, currentReferences, ownerOfUpdatedObject);

                    return [removeTask, updateTask];
            }

            #endregion

            #region Special rule: Post actions if a reference to a relevant property is present to overwrite the actual value of the property

            // Post actions if a reference to a relevant property is present to overwrite the actual value of the property
            var typesAndValues = new [] {
                Tuple.Create(EaTable.t_attribute, MdmProperties.alias, MdmProperties.element__alias), // phase 2: must be the first element to be applied
                Tuple.Create(EaTable.t_object, MdmProperties.stereotype, MdmProperties.element__stereotype), // phase 2: must be the second element to be applied
            };

            var noDependency = new[] {
                EaTable.t_package.ToInvariantString(),
                EaTable.t_package.ToInvariantString(),
                EaTable.t_diagram.ToInvariantString(),
                EaTable.t_diagramobjects.ToInvariantString(),
                EaTable.t_diagramlinks.ToInvariantString(),
                EaTable.t_objectproperties.ToInvariantString(),
                EaTable.t_connectortag.ToInvariantString(),
                EaTable.t_attributetag.ToInvariantString(),
                EaTable.t_xref.ToInvariantString() };

            // If the element is not in the list move on
            if (!noDependency.Contains(updatedObject.MetaInfo.GetInfoTag(MdaFeatures.TagAdapterConvertElementToType)))
            {
                // For the two listed types, when a reference in the group named by Item2 exists
                // but the matching system property is not among the modified properties, the
                // property is copied from the old element. The comments on each entry require
                // alias to be applied first and stereotype second.
                foreach (var dependentProperty in typesAndValues)
                {
                    // The type tag is compared here with ToString(), while everywhere else
                    // ToInvariantString() is used.
                    if (updatedObject.MetaInfo.GetInfoTag(MdaFeatures.TagAdapterConvertElementToType) == dependentProperty.Item1.ToString() &&  // is type in list
                        !modifiedProperties.Any(p => p.Name == dependentProperty.Item3 && p.Namespace == Namespaces.System) &&            // property not embedded at the moment
                        references.Any(r => r.GroupName == dependentProperty.Item2))                                                      // we have a reference at all
                    {
                        modifiedProperties = modifiedProperties.Concat([oldObject.GetProperty(dependentProperty.Item3, Namespaces.System)]); // we take our values from the old element
                    }
                }
                // Write
                return base.GetUpdateTasks(updatedObject, modifiedProperties, references, ownerOfUpdatedObject, currentReferences, oldObject, oldReferences, ownerOfOldObject);
            }

            // Rewrite the element without its references

            var removeTaskNew = new ElementWriteTask(TaskType.Update, oldObject.Identifier, oldObject.MetaInfo, oldObject, [], ownerOfOldObject);
            var updateTaskNew = new ElementWriteTask(TaskType.Add, updatedObject.Identifier, updatedObject.MetaInfo, updatedObject, [], ownerOfUpdatedObject);

            return [removeTaskNew, updateTaskNew];

            #endregion
        }

        /// <summary>
        /// Returns if element should always be written
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public override bool IsAlwaysWritten(IIntermediateObject element)
        {
            // https://sparxsystems.com/enterprise_architect_user_guide/16.1/modeling_frameworks/code_engineering_datatypes.html
            return element is not null &&
                element.MetaInfo.GetInfoTag(MdaFeatures.TagAdapterConvertElementToType) == EaTable.t_attribute.ToInvariantString() &&
                     (element.GetPropertyValue(MdmProperties.element__type, Namespaces.System, string.Empty) == EaAttributeTagValueType.EAJava ||
                      element.GetPropertyValue(MdmProperties.element__type, Namespaces.System, string.Empty) == EaAttributeTagValueType.EACSharp) &&
                      element.GetPropertyValue(MdmProperties.element__style, Namespaces.System, string.Empty) == EaAttributeTagValueTag.EACodeGen_Datatypes &&
                      (element.GetPropertyValue(MdmProperties.element__styleEx, Namespaces.System, string.Empty).Contains(EaAttributeTagValueTag.IsCollection) ||
                       (element.GetPropertyValue(MdmProperties.element__styleEx, Namespaces.System, string.Empty).Contains(EaAttributeTagValueTag.IsOrdered)));
        }

        /// <summary>
        /// Is able to reduce the amount of elements by detecting simular behaviour. That is a task which is not deterministic 
        /// anymore because of the missing id's. Based on this the upper layers always bring its parents with for comparison.
        /// </summary>
        /// <param name="newElementsCandidates"></param>
        /// <param name="deletedElementsCandidates"></param>
        /// <returns></returns>
        protected override IEnumerable<IIntermediateObject> DetectIdenticalElements(List<KeyValuePair<string, IIntermediateElement>> newElementsCandidates, List<KeyValuePair<string, IIntermediateElement>> deletedElementsCandidates)
        {
            var newElementsX = PrepareXrefDiff(newElementsCandidates.Select(el => el.Value).OfType<IIntermediateObject>());
            var deletedElementsX = PrepareXrefDiff(deletedElementsCandidates.Select(el => el.Value).OfType<IIntermediateObject>());

            // Run differences
            var xrefDiffCreated = newElementsX.Where(x => deletedElementsX.ContainsKey(x.Key)).SelectMany(x => deletedElementsX[x.Key].Where(created => newElementsX[x.Key].Any(del => IsIdenticalElement(del, created))));
            var xrefDiffDeleted = deletedElementsX.Where(x => newElementsX.ContainsKey(x.Key)).SelectMany(x => newElementsX[x.Key].Where(created => deletedElementsX[x.Key].Any(del => IsIdenticalElement(del, created))));

            return xrefDiffDeleted.Concat(xrefDiffCreated);
        }

        /// <summary>
        /// Create a xref signature to an element 
        /// </summary>
        /// <param name="elements"></param>
        /// <returns></returns>
        private Dictionary<string, List<IIntermediateObject>> PrepareXrefDiff(IEnumerable<IIntermediateObject> elements)
        {
            var xrefDiff = new Dictionary<string, List<IIntermediateObject>>();

            foreach (var element in elements)
            {
                var key = BuildSignature(element);

                if (key != null)
                {
                    if (!xrefDiff.ContainsKey(key))
                    {
                        // The bucket is created the first time a signature appears, so elements
                        // with the same signature collect in one list.
                        xrefDiff[key] = [];
                    }
                    xrefDiff[key].Add(element);
                }
            }

            return xrefDiff;
        }

        /// <summary>
        /// Preprops a new dictionary and thest the uniqueness of the properties
        /// </summary>
        /// <param name="properties"></param>
        private Dictionary<string, IntermediateProperty> PrepareXrefDiff(IEnumerable<IntermediateProperty> properties)
        {
            var xrefDiff = new Dictionary<string, IntermediateProperty>();

            foreach (var property in properties)
            {
                var key = $"{property.Namespace}.{property.Name}";
                // The full key is compared with Namespaces.id. Only a property whose
                // "Namespace.Name" string equals it is skipped, and that skip lets elements that
                // differ only in their id compare as identical.
                if (key != Namespaces.id) // ignore the property
                {
                    // Add throws when two properties share a namespace and name, so a property bag
                    // must hold each pair at most once.
                    xrefDiff.Add($"{property.Namespace}.{property.Name}", property);
                }
            }
            return xrefDiff;
        }

        /// <summary>
        /// High effort! Check if they very similar in some aspects or 
        /// we calculate at least a unique id. They are not deterministic!
        /// Look more close.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private string? BuildSignature(IIntermediateObject? obj)
        {
            if (obj is not null)
            {
                // Excluding our change obj
                if (obj.MetaInfo.GetInfoTag(MdaFeatures.TagAdapterConvertElementToType) != EaTable.t_attribute.ToString())
                {
                    return null;
                }

                // Additionally we must check if the elements have a same minimal set of properties so announce them in a maximum qualfied way
                if (!obj.PropertyBag.Any(p => p.Name == MdmProperties.listOrder && p.Namespace == Namespaces.System))
                {
                    return null;
                }

                if (!obj.PropertyBag.Any(p => p.Name == MdmProperties.element__type && p.Namespace == Namespaces.System))
                {
                    return null;
                }

                if (!obj.PropertyBag.Any(p => p.Name == MdmProperties.element__style && p.Namespace == Namespaces.System))
                {
                    return null;
                }

                var listOrder = obj.GetPropertyValue(MdmProperties.listOrder, Namespaces.System);
                var type = obj.GetPropertyValue(MdmProperties.element__type, Namespaces.System);
                var style = obj.GetPropertyValue(MdmProperties.element__style, Namespaces.System);

                // Each part is prefixed with its length so the joined parts cannot run together
                // ambiguously, e.g. listOrder "1", type "2" and style "34" give "11" + "12" +
                // "234" = "1112234", while listOrder "12", type "3" and style "4" give "212" +
                // "13" + "14" = "2121314".
                return $"{listOrder.Length}{listOrder}{type.Length}{type}{style.Length}{style}";
            }
            return null;
        }

        /// <summary>
        /// Does some checking to avoid expensive write on the database.
        /// </summary>
        /// <param name="newElement"></param>
        /// <param name="oldElement"></param>
        /// <returns></returns>
        private bool IsIdenticalElement(IIntermediateObject newElement, IIntermediateObject oldElement)
        {
            var newItems = PrepareXrefDiff(newElement.PropertyBag);
            var oldItems = PrepareXrefDiff(oldElement.PropertyBag);

            // Same number of facets, same key contents in both maps, and same content for those keys => equal maps
            if (newItems.Count != oldItems.Count)
            {
                return false;
            }

            foreach (var newItem in newItems)
            {
                if (oldItems.ContainsKey(newItem.Key))
                {
                    // != on IntermediateProperty is used here, so this is reference comparison
                    // unless the type overloads the operator.
                    if (newItem.Value != oldItems[newItem.Key])
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
    }
}
