/*
 * Groups customer-entity string constants in nested structs, read as
 * BackOfficeConst.Entities.Customers.Name and similar, with no instance needed.
 */
namespace BackOffice.Processes
{
	public struct BackOfficeConst
	{
		public struct Entities
		{
			public struct Customers
			{
				public const string Name = "Customers";
				public const string IdentityName = "CustomerID";
				public const string QueryName = "CustomerQueries";
				public const string ReportletName = "CustomerReportlets";
        public const string Journal = "CustomerJournals";
      }
		}
	}
}
