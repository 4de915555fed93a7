/*
 * Gives a migration settable access to an intermediate repository and a model view.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Migrations
{
    public interface IMigration
    {
        IIntermediateRepository Repository { get; set; }

        IModelView View { get; set; }
    }
}
