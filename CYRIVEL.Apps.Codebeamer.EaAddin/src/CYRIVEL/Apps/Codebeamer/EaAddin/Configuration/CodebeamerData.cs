using System;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Configuration
{
    /// <summary>
    /// Codebeamer data
    /// </summary>
    public class CodebeamerData
    {
        /// <summary>
        /// Starting value ID of custom fields in codebeamer
        /// </summary>
        public const int CUSTOM_FIELD_START_ID = 1000;

        // There are 2 logically ordered lists named "Category" on CB side: "Category" and "Project".
        // but from addin point of view, only "Category" matters and "Project" is out of mapping scope:
        // the ids look like the same, but eg on drop down reference fields are two different lsits.
        public const int CATEGORY_FIELD_ID = 13;

        /// <summary>
        /// Projects are keyed and sorted by name. Duplicate project names throw in ToDictionary.
        /// </summary>
        public SortedList<string, ProjectInfo> Projects { get; }

        public CodebeamerConnection Connection { get; }

        /// <summary>
        /// The outer keys are integer ids. The meaning of each id depends on the code that fills
        /// these maps.
        /// </summary>
        public Dictionary<int, Dictionary<string, string>> TraceTypes { get; }

        public Dictionary<int, IEnumerable<string>> Types { get; }

        public Dictionary<int, Dictionary<int, string>> Attributes { get; }

        /// <summary>
        /// Unsupported tracker fields
        /// </summary>
        public Type[] UnsupportedFieldTypes { get; } = new Type[]
        {
            typeof(global::Components.CodeBeamer.OpenApi.Model.DecimalField),       // CB: 'OWNER' field is part of the file attachment dependency
            typeof(global::Components.CodeBeamer.OpenApi.Model.DurationField),
            typeof(global::Components.CodeBeamer.OpenApi.Model.LanguageField),
            typeof(global::Components.CodeBeamer.OpenApi.Model.MemberField),
            typeof(global::Components.CodeBeamer.OpenApi.Model.ProjectChoiceField),
            typeof(global::Components.CodeBeamer.OpenApi.Model.RepositoryChoiceField),
            typeof(global::Components.CodeBeamer.OpenApi.Model.ReviewMemberReferenceField),
            typeof(global::Components.CodeBeamer.OpenApi.Model.TableField),
            typeof(global::Components.CodeBeamer.OpenApi.Model.TrackerChoiceField),
            typeof(global::Components.CodeBeamer.OpenApi.Model.TrackerItemChoiceField),
            typeof(global::Components.CodeBeamer.OpenApi.Model.UpdateTrackerItemField)
        };

        /// <summary>
        /// Built-in field ids that may be mapped, next to ids from 1000 up.
        /// </summary>
        public int[] SupportedFieldIds { get; } = new int[]
        {
            0,                      // Authors: ID
            2,                      // Created at: ID
            3,                      // Modified by: ID
            4,                      // Modified at: ID
            5,                      // Description: ID
            6,                      // Status: ID
            7,                      // Assigned to: ID
            CATEGORY_FIELD_ID,      // "Category": ID
            14,                     // Name: ID. This field is applicable on CB side.
            15,                     // Priority: ID
            17,                     // Target version: ID
            19,                     // Subject: ID
            74,                     // Baselines: ID
            80,                     // Test type: ID
        };

        public CodebeamerData(CodebeamerConnection connection, List<ProjectInfo> projects)
        {
            Projects = new SortedList<string, ProjectInfo>(projects.ToDictionary(k => k.Name, v => v));
            Connection = connection;
            TraceTypes = new Dictionary<int, Dictionary<string, string>>();
            Types = new Dictionary<int, IEnumerable<string>>();
            Attributes = new Dictionary<int, Dictionary<int, string>>();
        }
    }
}
