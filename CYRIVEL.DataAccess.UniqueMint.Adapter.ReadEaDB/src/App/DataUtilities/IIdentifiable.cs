/*
 * Lets a type expose a settable Identifier from Contracts.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace App.DataUtilities {

    internal interface IIdentifiable {
        //  Property Declaration:
        Identifier Identifier { get; set; }
    }
}
