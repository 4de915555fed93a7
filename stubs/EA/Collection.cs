// Stand-in for Enterprise Architect's Collection (the host program, not available here): an in-memory list
// whose AddNew creates and adds an item of the collection's kind.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace EA
{
    public class Collection : IEnumerable
    {
        private readonly List<object> _items = new List<object>();
        private readonly Func<string, string, object> _create;
        private readonly Func<object, string> _nameOf;

        public Collection(Func<string, string, object> create, Func<object, string> nameOf)
        {
            _create = create;
            _nameOf = nameOf;
        }

        public object AddNew(string name, string type)
        {
            var item = _create(name, type);
            _items.Add(item);
            return item;
        }

        // Null when no item has that name.
        public object GetByName(string name) => _items.FirstOrDefault(item => _nameOf(item) == name);

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }
}
