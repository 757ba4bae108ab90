/*
 * Declares the enums and base types shared by the CDR business classes. CDRComponent gives each
 * subclass a database accessor and row readers. It builds failure results either from a
 * FeeResultCode offset or with code -1. Contact, FeeGroup and the applicant types read single rows
 * by key. CDRConfig reads on/off settings, each true only when its stored value is 1.
 */
namespace Welririx.CDR
{
	using System;
	using System.Data;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.Core.Exceptions;

	public enum CDRProductFamily { Licenses = 1, Cashiering = 2 }

	[Flags]
	public enum APFeeBalanceFlags { None = 0, BalanceDue = 1, MoneyAvailable = 2 }

	public enum ApplicationPaymentMethod { Cash, Check, Credit, Debit, Misc }

	public enum FeeStatus { Invoiced, Waived }

	public enum FeeResultCode { InvalidFeeType = 1, InvalidFeeGroup, InvalidFeeGroupTypeCombination, InvalidFeeTypeKeyCombination }

	public enum CommonApplicationType { None, BusinessLicense }

	/// <summary>Base of the CDR business components: keys of 1 or less mean "none".</summary>
	public abstract class CDRComponent : IComponent
	{
		protected static DataProvider Db { get { return DataProvider.Current; } }

		public abstract Result LoadByKey();

		/// <summary>
		/// The fee code is added to ErrorCode.EnglishTraceKey, so InvalidFeeGroup yields that key
		/// plus 2.
		/// </summary>
		protected static Result Fail(FeeResultCode code, string message)
		{
			return Result.Failure(ErrorCode.EnglishTraceKey + (int)code, message);
		}

		protected static Result Fail(string message) { return Result.Failure(-1, message); }

		protected static string Text(DataRow row, string column) { return DataProvider.GetString(row[column]); }
		protected static decimal Money(DataRow row, string column) { return DataProvider.GetDecimal(row[column]); }
		protected static int Int(DataRow row, string column) { return Db.GetInt(row[column]); }
		/// <summary>
		/// Only a stored 1 counts as true; 0, 2 or any other value reads as false.
		/// </summary>
		protected static bool Flag(DataRow row, string column) { return Db.GetInt(row[column]) == 1; }
	}

	public class PersonIdentity
	{
		public string FirstName { get; set; } = "";
		public string MiddleName { get; set; } = "";
		public string LastName { get; set; } = "";
	}

	public class Contact : CDRComponent
	{
		public Contact() { Identity = new PersonIdentity(); }

		/// <summary>
		/// Starts at 1, the value the summary above treats as no contact; set the key before
		/// calling LoadByKey.
		/// </summary>
		public int ContactKey { get; set; } = 1;
		public PersonIdentity Identity { get; private set; }
		public string AddressLine1 { get; set; } = "";
		public string AddressLine2 { get; set; } = "";
		public string City { get; set; } = "";
		public string State { get; set; } = "";
		public string PostalCode { get; set; } = "";

		public override Result LoadByKey()
		{
			DataRow row = Db.Row("SELECT * FROM Contact WHERE ContactKey = @p0", ContactKey);
			// On a missing row every field keeps its previous value.
			if (row == null) return Result.NoDataFound;
			Identity.FirstName = Text(row, "FirstName");
			Identity.MiddleName = Text(row, "MiddleName");
			Identity.LastName = Text(row, "LastName");
			AddressLine1 = Text(row, "AddressLine1");
			AddressLine2 = Text(row, "AddressLine2");
			City = Text(row, "City");
			State = Text(row, "State");
			PostalCode = Text(row, "PostalCode");
			return Result.Success;
		}

		public override string ToString()
		{
			// Trim removes only the outer spaces, so a contact with just the first name Ann prints
			// "Ann , ,".
			return (Identity.FirstName + " " + Identity.LastName + ", " + AddressLine1 + ", " + City + " " + State + " " + PostalCode).Trim();
		}
	}

	public interface ICommonApplicant
	{
		bool IsPrimary { get; }
		object PrimaryKey { get; }
	}

	/// <summary>A contact on an application: the licensee (primary) or an additional contact.</summary>
	public class Applicant : ICommonApplicant
	{
		/// <summary>
		/// Reads ApplicantKey as an int, so PrimaryKey holds a boxed int; IsPrimary is true only
		/// for a stored 1.
		/// </summary>
		public Applicant(DataRow row) { PrimaryKey = Db.GetInt(row["ApplicantKey"]); IsPrimary = Db.GetInt(row["IsPrimary"]) == 1; }

		static DataProvider Db { get { return DataProvider.Current; } }
		public bool IsPrimary { get; private set; }
		public object PrimaryKey { get; private set; }
	}

	public interface ICommonApplication
	{
		CommonApplicationType CommonApplicationType { get; }
		Result GetRespAccountHolder(ref ICommonApplicant applicant);
		Result GetPrimaryApplicant(ref ICommonApplicant applicant);
		Result GetApplicants(out DataSet ds);
	}

	public class FeeGroup : CDRComponent
	{
		public string Code { get; set; } = "";
		public string Description { get; set; } = "";

		public override Result LoadByKey()
		{
			// Looks the group up by its code rather than a numeric key; Description stays
			// unchanged when no row matches.
			DataRow row = Db.Row("SELECT * FROM FeeGroup WHERE Code = @p0", Code);
			if (row == null) return Result.NoDataFound;
			Description = Text(row, "Description");
			return Result.Success;
		}
	}
}

namespace Welririx.Core.ConfigurationNew.Derived.CDR
{
	using Welririx.Core.Data;

	/// <summary>The CDR settings, read from the CDRSetting table.</summary>
	public class CDRConfig
	{
		static bool Setting(string name)
		{
			// Each call runs its own query, so a changed setting row takes effect on the next
			// call.
			return DataProvider.Current.GetInt(DataProvider.Current.Scalar("SELECT Value FROM CDRSetting WHERE Name = @p0", name)) == 1;
		}

		public bool RefundFeeRequiresApproval(Welririx.CDR.CDRProductFamily family) { return Setting("RefundFeeRequiresApproval"); }

		public bool RefundOverpaymentsRequiresApproval(Welririx.CDR.CDRProductFamily family) { return Setting("RefundOverpaymentsRequiresApproval"); }
	}
}
