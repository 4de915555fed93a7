/*
 * Column value kinds; Undefined comes first, so it is the default (0) value.
 */
using System;

using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory {
    public enum EaDbDataType {
        Undefined,
        Integer,
        Guid,
        String,
        Binary,
        PropertyString,
        XmlString,
        DateTime,
        Double
    }
}
