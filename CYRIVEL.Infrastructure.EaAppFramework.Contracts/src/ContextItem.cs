/*
 * A mutable holder that pairs a GUID string with an EA object type. The GUID starts as an empty
 * string, not null.
 */
using System;
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
	public class ContextItem
	{
		// Private data
		private String guid = String.Empty;
		private ObjectType objType;

		public ContextItem() {
		}

		public string Guid { 
			get { 
				return guid;
			} 
			set {
				guid = value;
			}
		}

		public ObjectType ObjType { 
			get { 
				return objType;
			} 
			set {
				objType = value;
			}
		}
	}
	
}
