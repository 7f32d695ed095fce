/*
 * Defines a database error type based on DbException, whose constructors pass an optional message
 * and inner exception to the base.
 */
using System;
using System.Data.Common;


namespace EvvaRo.USDA
{
	/// <summary>
	/// Summary description for DatabaseException.
	/// </summary>
	public class DatabaseException : DbException
	{
		public DatabaseException()
		{
		}

		public DatabaseException(string msg)
			: base(msg)
		{
		}

		public DatabaseException(string msg, Exception innerException)
			: base(msg , innerException)
		{
		}
	}
}
