namespace GalreNix
{
	/// <summary>
	/// For SQLite3 parameterized queries, Value Types
	/// </summary>
	public class SQLite3ValueTypes
	{
		/// <summary>
		/// constructor
		/// </summary>
		public SQLite3ValueTypes()
		{
			// Every value starts non-null and zeroed, so a caller can set only the one typed field
			// it needs and read the rest without null checks.
			Field = "";
			StringType = "";
			IntegerType = 0;
			LongType = 0;
			DoubleType = 0.0;
			BoolType = false;
		}

		/// <summary>
		/// field name
		/// </summary>
		public string Field { get; set; }
		/// <summary>
		/// string value
		/// </summary>
		public string StringType { get; set; }
		/// <summary>
		/// int value
		/// </summary>
		public int IntegerType { get; set; }
		/// <summary>
		/// long value
		/// </summary>
		public long LongType { get; set; }
		/// <summary>
		/// /double value
		/// </summary>
		public double DoubleType { get; set; }
		/// <summary>
		/// /bool value
		/// </summary>
		public bool BoolType { get; set; }
	};
	
}
