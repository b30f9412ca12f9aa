/*
 * Holds string constants for accounts and their associations in nested structs, reached as
 * FrontOfficeConst.Entities.Accounts.Name and similar.
 */
namespace BackOffice.Processes
{

	public struct FrontOfficeConst
	{
		public struct Entities
		{
			public struct Accounts
			{
				public const string Name = "Accounts";
				public const string IdentityName = "AccountID";
				/// <summary>
				/// Kept only as text ending in .xsd; nothing here loads it.
				/// </summary>
				public const string DocumentSchemaPath = "FrontOffice.Adapter.Entities.Account.AccountDocument.xsd";
				public const string QueryName = "AccountQueries";
				public const string ReportletName = "AccountReportlets";
				public const string ServiceName = "AccountServices";
				public const string Journal = "AccountJournals";

				/// <summary>
				/// Nesting lets these members reuse names like Name and QueryName without clashing.
				/// </summary>
				public struct AccountAssociations
				{
					public const string Name = "AccountAssociations";
					public const string ServiceName = "AccountAssociationServices";
					public const string QueryName = "AccountAssociationQueries";
					public const string IdentityName = "AccountReferenceID";
				}
			}
		}
	}
}
