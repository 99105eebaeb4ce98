// Stand-in for SimpleSQL's SQLiteException (the SimpleSQL asset): what a failed statement throws.
using System;

namespace SimpleSQL
{
	public class SQLiteException : Exception
	{
		public SQLiteException(string message) : base(message) { }
	}
}
