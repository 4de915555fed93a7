/*
 * Holds a name, its fully qualified form and a guid string; the setters are private and only the
 * constructor assigns them.
 */
using System;
using CYRIVEL.DataModels.EaDb;

namespace App.DataUtilities
{
	internal class QualifiedNameInfo
	{
		public string Name { get; private set; }
		public string FullQulifiedName { get; private set; }
		public string Guid { get; private set; }

		/// <summary>
		/// The arguments map in order to Name, FullQulifiedName and Guid, and none of them is
		/// checked for null.
		/// </summary>
		public QualifiedNameInfo(string leosElementName, string leosElementNameFullQualified, string leosElementNameGuid)
		{
			FullQulifiedName = leosElementNameFullQualified;
			Guid = leosElementNameGuid;
			Name = leosElementName;
		}
	}
}
