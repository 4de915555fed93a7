namespace CYRIVEL.DataModels.EaDb.Exceptions
{
	using System;

	/// <summary>
	/// Exception raised by a type provider.
	/// </summary>
	public class TypeProviderException : Exception
	{
		/// <summary>
		/// Creates a new instance of the type provider exception.
		/// </summary>
		/// <param name="message">The exception message.</param>
		public TypeProviderException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Creates a new instance of the type provider exception.
		/// </summary>
		/// <param name="message">The exception message.</param>
		/// <param name="innerException">The inner exception.</param>
		public TypeProviderException(
			string message,
			Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
