/*
 * Collects errors for identifiers in a thread-safe dictionary whose keys are ErrorInstance
 * objects. It can filter them by a minimum category and group them by exact error, type, category
 * or identifier. Add is the only way in, and CombineWith copies both sets into a new collection.
 * The grouping methods build on GroupedByExactError, and enumeration goes through GetAllErrors.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling
{
    public class ModelErrors : IEnumerable<ErrorInstance>
    {
        /// <summary>
        /// Keys hold the errors and values are always 0; since keys compare by reference, every Add
        /// makes a new entry.
        /// </summary>
        private ConcurrentDictionary<ErrorInstance, int> _errorList;

        public IEnumerable<IErrorInfo> this[Identifier identifier] 
            => _errorList.Keys.Where(b => b.Identifier == identifier).Select(c => c.Error);

        public int Count => _errorList.Count;

        public ModelErrors()
        {
            _errorList = new ConcurrentDictionary<ErrorInstance, int>();
        }

        /// <summary>
        /// Builds a new collection from both sets, so neither this collection nor the argument is
        /// changed.
        /// </summary>
        public ModelErrors CombineWith(ModelErrors modelErrors)
        {
            var combined = new ModelErrors();

            foreach (var pair in _errorList.Keys)
            {
                combined.Add(pair.Identifier, pair.Error);
            }

            foreach (var pair in modelErrors._errorList.Keys)
            {
                combined.Add(pair.Identifier, pair.Error);
            }

            return combined;
        }


        public void Add(Identifier identifier, IErrorInfo errorInfo)
        {
            if (identifier == null)
            {
                // Null identifiers are stored as Identifier.Empty, so every stored entry has an
                // identifier for the lookups and groupings below.
                identifier = Identifier.Empty;
            }

            _errorList.TryAdd(new ErrorInstance(identifier, errorInfo), 0);
        }

        public IEnumerable<ErrorInstance> GetAllErrors(Category minimumCategory = Category.Info)
        {
            // The comparison follows the enum's numeric order, so the default of Info keeps Info
            // and every category ranked above it.
            return _errorList.Keys.Where(b => b.Error.Category >= minimumCategory);
        }

        public IEnumerable<IGrouping<ModelErrorGroupDescription, IGrouping<IErrorInfo, Identifier>>> GroupedByTypeAndExactError(
            Category minimumCategory = Category.Info)
        {
            return GroupedByExactError(minimumCategory)
                .GroupBy(b => new ModelErrorGroupDescription(b.Key));
        }

        public IEnumerable<IGrouping<IErrorInfo, Identifier>> GroupedByExactError(
            Category minimumCategory = Category.Info)
        {
            // Groups by the error object under its own equality, and each group lists the
            // identifiers that reported that error.
            return _errorList.Keys.Where(b => b.Error.Category >= minimumCategory)
                                  .GroupBy(b => b.Error, b => b.Identifier);
        }

        public IEnumerable<IGrouping<Category, IGrouping<IErrorInfo, Identifier>>> GroupedByCategory(
            Category minimumCategory = Category.Info)
        {
            return GroupedByExactError(minimumCategory).GroupBy(b => b.Key.Category);
        }

        public IEnumerable<IGrouping<Identifier, IErrorInfo>> GroupedByIdentifier(
            Category minimumCategory = Category.Info)
        {
            return _errorList.Keys.Where(b => b.Error.Category >= minimumCategory)
                                  .GroupBy(b => b.Identifier, b => b.Error);
        }

        public string GetReadableString()
        {
            var sb = new StringBuilder();

            foreach (var item in _errorList.Keys)
            {
                // Unlike the other query methods, this applies no category filter; line order
                // follows the dictionary's enumeration, which need not match insertion order.
                sb.AppendLine($"{item.Identifier} ({item.Error.Category}) {item.Error.ErrorMessage} ({item.Error.ErrorCode})");
            }

            return sb.ToString();
        }

        public IEnumerator<ErrorInstance> GetEnumerator()
        {
            // Enumeration uses GetAllErrors with its default Info minimum.
            return GetAllErrors().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
