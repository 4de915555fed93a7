using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CYRIVEL.DataAccess.UniqueMint.Migrations
{
    /// <summary>
    /// Runs attribute-tagged migration methods of an IMigration object against every cached element
    /// of the view, one migration method at a time.
    /// </summary>
    public class MigrationApplicator
    {
        private IModelView _view;
        private IIntermediateRepository _repository;
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public MigrationApplicator(IIntermediateRepository repository, IModelView view)
        {
            _repository = repository;
            _view = view;
        }

        /// <summary>
        /// Check wether the given migration version <paramref name="migrationVersion"/> is greater than or equal the model version <paramref name="modelVersion"/> regarding the minimum required digits. 
        /// </summary>
        /// <param name="migrationVersion">The migration version to check.</param>
        /// <param name="modelVersion">The model version to check against.</param>
        /// <returns>True if all required minimum digits of the given version<paramref name="migrationVersion"/> are greater than or equal to the digits of the given version <paramref name="modelVersion"/>, else false.</returns>
        private static bool IsRequiredVersionLighter(RawVersion migrationVersion, RawVersion modelVersion)
        {
            // If the required first version number equal null (=> not set, there must be at least version '1' recquired)
            if (migrationVersion.Major == null)
            {
                // The required version applies
                return true;
            }
            // If the model version (major) is over the required version (major)
            else if (modelVersion.Major > migrationVersion.Major)
            {
                // The required version does not apply
                return false;
            }
            // If the model version (major) is under the required version (major)
            else if (modelVersion.Major < migrationVersion.Major)
            {
                // The required version applies
                return true;
            }

            // ... else (if they are equal)
            // They are equal as for major version number here

            // So, if the required second version number equals null
            if (migrationVersion.Minor == null)
            {
                // The required version applies
                return true;
            }
            // If the model version (minor) is over the required version (minor)
            else if (modelVersion.Minor > migrationVersion.Minor)
            {
                // The required version does not apply
                return false;
            }
            // If the model version (minor) is under the required version (minor)
            else if (modelVersion.Minor < migrationVersion.Minor)
            {
                // The required version applies
                return true;
            }

            // ... else (if they are equal)
            // They are equal as for minor version number here

            // So, if the required third version number equals null
            if (migrationVersion.Patch == null)
            {
                // The required version applies
                return true;
            }
            // If the model version (patch) is over the required version (patch)
            else if (modelVersion.Patch > migrationVersion.Patch)
            {
                // The required version does not apply
                return false;
            }

            // Otherwise the required patch is greater than or equal to the model patch
            return true;
        }

        /// <summary>
        /// Apply migrations to the given metamodel. 
        /// Migrations are described in a migration object ('migration') of the classes. <see cref="IMigration"/>
        /// </summary>
        /// <param name="migrations">The migration object containing the described migrations.</param>
        /// <param name="modelVersion">The version of the model to which the migrations will be aplied.</param>
        /// <returns>The current revision of the view containing the migrated model.</returns>
        public ObjectId ApplyMigrations(IMigration migrations, RawVersion modelVersion)
        {
            // The migration object is handed the repository and view before any method runs, so
            // its methods can read and change the model through them.
            migrations.Repository = _repository;
            migrations.View = _view;

            // Each entry keeps the method, its parsed starting version used for ordering, and the
            // attribute used for logging.
            var migrationMethods =
                new List<Tuple<MethodInfo, RawVersion, MigrationMethodAttribute>>();

            // Iterate all methods of the migration file/object
            foreach (var method in migrations.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                // For each item, get the migration version attribute (e.g. '[MigrationMethod(FromVersion = "1.0.0", Description = "Initial migration", Commit = "an-optional-commit")]')
                var attrStep = method.GetCustomAttributes<MigrationMethodAttribute>().FirstOrDefault();
                // If an attribute exist and the version fits
                if (attrStep != null && IsRequiredVersionLighter(attrStep.FromVersionTyped, modelVersion))
                {
                    // Add it to the migrations methods
                    migrationMethods.Add(Tuple.Create(method, attrStep.FromVersionTyped, attrStep));
                }
            }

            // Order the migration methods by version
            foreach (var migration in migrationMethods.OrderBy(m => m.Item2))
            {
                // Declared outside the try so the finally block can log how many modifications
                // were counted before a failure.
                var count = 0;
                try
                {
                    // For all elements of type M1 object
                    foreach (var element in _view.CachedElementsPostorder().OfType<IIntermediateObject>())
                    {
                        // Create a lazy object containing the owner of the current element
                        var owner = new Lazy<IIntermediateObject>(() =>
                        {
                            // The owner is looked up only if the migration method reads
                            // Owner.Value, so elements whose owner is never needed cost no lookup.
                            var id = _view.GetOwner(element.Identifier);
                            // An element without an owner yields a null Value rather than an
                            // exception.
                            if (id == null)
                                return null;
                            else
                                return _view.GetObject(id);
                        });
                        var arguments = new MigrationArguments(element, owner);
                        object[] parameters = { arguments };
                        // Migrate the current element with the migration method provided by the user
                        migration.Item1.Invoke(migrations, parameters);
                        // Only modifications the migration method reports through the arguments
                        // are counted; changes it makes without incrementing Modifications are not
                        // logged.
                        count += arguments.Modifications;
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged with the migration's description and, if set, its
                    // commit, then rethrown, so later migrations do not run and the caller sees
                    // the original exception.
                    _logger.Info(ex, "Encountered exception applying migration for migration description=\"{0}\"{1}",
                        migration.Item3.Description,
                        !string.IsNullOrEmpty(migration.Item3.Commit) ? $" commit={migration.Item3.Commit}" : "");
                    throw;
                }
                finally
                {
                    // Runs on success and on failure; a migration that touched no element, or
                    // failed before reporting any modification, logs nothing.
                    if (count > 0)
                        _logger.Info("Applied migration for description=\"{0}\"{1} migrating {2} element(s)",
                            migration.Item3.Description,
                            !string.IsNullOrEmpty(migration.Item3.Commit) ? $" commit={migration.Item3.Commit}" : "",
                            count);
                }
            }

            // The revision is read after all migrations have run, so it reflects their changes.
            return _view.CurrentRevision;
        }
    }
}
