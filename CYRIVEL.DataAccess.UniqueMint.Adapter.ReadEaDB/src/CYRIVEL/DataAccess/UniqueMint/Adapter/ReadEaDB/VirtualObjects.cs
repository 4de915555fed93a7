/*
 * Holds a fixed table of five identifiers mapped to names, filled once by the static constructor
 * before the class is first used.
 */
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB
{
    public static class VirtualObjects
    {
        private static readonly Dictionary<Identifier, string> _virtualObjects;

        /// <summary>
        /// Returns the same dictionary instance, not a copy, so changes made by one caller are seen
        /// by all others.
        /// </summary>
        public static Dictionary<Identifier, string> Objects => _virtualObjects;

        static VirtualObjects()
        {
            // Add throws on a duplicate key, so if two decoded keys give equal identifiers the
            // type fails to initialize.
            _virtualObjects = new Dictionary<Identifier, string>();
            _virtualObjects.Add((Identifier)StringDecoder.GetString269(), StringDecoder.GetString270());
            _virtualObjects.Add((Identifier)StringDecoder.GetString271(), StringDecoder.GetString272());
            _virtualObjects.Add((Identifier)StringDecoder.GetString273(), StringDecoder.GetString274());
            _virtualObjects.Add((Identifier)StringDecoder.GetString275(), StringDecoder.GetString276());
            _virtualObjects.Add((Identifier)StringDecoder.GetString277(), StringDecoder.GetString278());
        }
    }
}
