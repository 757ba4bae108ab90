/*
 * Implements the licence side of the fee workflow on top of the shared CDR types.
 * LicenseApplication must first be loaded by key or by number, which sets its Application key and
 * licensee. Most of its fee, payment and overpayment operations check that the fee, payment or
 * payee belongs to that application key. Validation runs before writing, except for the
 * endorsement check in AddFee, and each money movement is written as a FeeTransaction row through
 * Record. FeeType lists fee types for the fee popup, while Supervisor, SupervisorApproval and
 * LicenseContact load the approver and payee these operations read.
 */
namespace Welririx.CDR.BusinessLicense
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Linq;
	using Welririx.CDR;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.Core.Data.Paging;
	using Welririx.Core.ConfigurationNew.Derived.CDR;

	public class LicenseTypeInfo
	{
		public string LicenseType { get; set; } = "";
		public int LicenseTypeKey { get; set; } = 1;
	}

	public class LicenseStatus
	{
		public string Code { get; set; } = "";
	}

	public interface ILicenseApplication : IComponent
	{
		int LicenseKey { set; }
		string LicenseNumber { get; }
		LicenseTypeInfo LicenseType { get; }
		LicenseStatus BusinessLicenseStatus { get; }
		CDRApplication Application { get; }
		Result LoadByID();
		Result AddFee(IFee fee, string feeCode);
		Result GetFeeTypeInfo(ref IFee fee);
		Result RefundFee(IFee fee, IFeeTransaction tran, ISupervisorApproval approval);
		Result ConfirmPayment(IFeePayment payment);
		Result VoidPayment(IFeePayment payment);
		Result ReversePayment(IFeePayment payment, IFeeTransaction tran);
		Result ReversePaymentBilling(Welririx.Billing.IPayment payment);
		Result WaiveFees(ArrayList applicationFeeKeys, string comment, bool hideInApplication);
		Result RecalculateFees(ArrayList applicationFeeKeys);
		Result TransferOverPayments(ILicenseApplication target, IFeeTransaction tran);
		Result RefundOverpayments(ref IRefundTransaction refundTran, ILicenseContact applicant, IFeeTransaction tran, ISupervisorApproval approval);
	}

	/// <summary>A business licence with its application, type, status and licensee, and the fee operations on it.</summary>
	public class LicenseApplication : CDRComponent, ILicenseApplication, ICommonApplication
	{
		/// <summary>
		/// Callers append the WHERE condition; the join to LicenseType supplies the type's name.
		/// </summary>
		const string LicenseQuery = "SELECT l.*, t.LicenseType FROM License l JOIN LicenseType t ON t.LicenseTypeKey = l.LicenseTypeKey WHERE ";

		public int LicenseKey { get; set; } = 1;
		public string LicenseNumber { get; set; } = "";
		public LicenseTypeInfo LicenseType { get; private set; } = new LicenseTypeInfo();
		public LicenseStatus BusinessLicenseStatus { get; private set; } = new LicenseStatus();
		public CDRApplication Application { get; private set; } = new CDRApplication();
		public Contact Licensee { get; private set; } = new Contact();
		public CommonApplicationType CommonApplicationType { get { return CommonApplicationType.BusinessLicense; } }

		/// <summary>
		/// The second argument only names the lookup in the failure message, for example "There is
		/// no licence with key 7".
		/// </summary>
		public override Result LoadByKey() { return Load(Db.Row(LicenseQuery + "l.LicenseKey = @p0", LicenseKey), "key " + LicenseKey); }

		/// <summary>Loads the licence by its number.</summary>
		public Result LoadByID() { return Load(Db.Row(LicenseQuery + "l.LicenseNumber = @p0", LicenseNumber), "number " + LicenseNumber); }

		Result Load(DataRow row, string what)
		{
			// Uses Fail(string), so the failure carries code -1.
			if (row == null) return Fail("There is no licence with " + what);
			LicenseKey = Int(row, "LicenseKey");
			LicenseNumber = Text(row, "LicenseNumber");
			LicenseType = new LicenseTypeInfo { LicenseTypeKey = Int(row, "LicenseTypeKey"), LicenseType = Text(row, "LicenseType") };
			BusinessLicenseStatus = new LicenseStatus { Code = Text(row, "StatusCode") };
			Application = new CDRApplication { ApplicationKey = Int(row, "ApplicationKey") };
			Licensee = new Contact { ContactKey = Int(row, "LicenseeContactKey") };
			// The licence fields are set before the licensee loads, so a missing contact returns
			// NoDataFound with the licence itself already filled in.
			return Licensee.LoadByKey();
		}

		/// <summary>All licences, for the licences popup.</summary>
		public Result GetLicenses(out DataSet ds)
		{
			ds = new DataSet();
			// Takes no filter and ignores this instance's keys; rows are sorted by licence number.
			ds.Tables.Add(Db.Query("SELECT l.LicenseKey, l.LicenseNumber, t.LicenseType, l.StatusCode FROM License l"
				+ " JOIN LicenseType t ON t.LicenseTypeKey = l.LicenseTypeKey ORDER BY l.LicenseNumber"));
			return Result.Success;
		}

		// ---- fees ----

		/// <summary>Fills the fee in place from its fee type: amounts, limits, waivable, refundable.</summary>
		public Result GetFeeTypeInfo(ref IFee fee)
		{
			// Casts to Fee, so any other IFee throws InvalidCastException; FeeType must already
			// hold the fee type key.
			var f = (Fee)fee;
			DataRow t = Db.Row("SELECT * FROM FeeType WHERE FeeTypeKey = @p0", f.FeeType);
			if (t == null) return Fail(FeeResultCode.InvalidFeeType, "Invalid fee type");
			f.FeeDescription = Text(t, "FeeDescription");
			f.FeeCode = Text(t, "FeeCode");
			f.FeeGroup = Text(t, "FeeGroup");
			f.Value = Money(t, "Value");
			f.Quantity = (double)Money(t, "Quantity");
			f.IsWaivable = Flag(t, "IsWaivable");
			f.IsRefundable = Flag(t, "IsRefundable");
			f.FeeTypeVersion = Version(t);
			// Example: Value 2.50, Quantity 3 and a maximum of 5 in use give TotalAmount 5.00.
			f.TotalAmount = f.FeeTypeVersion.Total(f.Value, f.Quantity);
			return Result.Success;
		}

		/// <summary>
		/// Reads the limit columns by names that both FeeType rows and OwnFee rows carry, so it
		/// serves GetFeeTypeInfo and RecalculateFees alike.
		/// </summary>
		static FeeTypeVersion Version(DataRow t)
		{
			return new FeeTypeVersion
			{
				UseMinimumFeeAmount = Flag(t, "UseMinimum"), MinimumFeeAmount = Money(t, "MinimumAmount"),
				UseMaximumFeeAmount = Flag(t, "UseMaximum"), MaximumFeeAmount = Money(t, "MaximumAmount")
			};
		}

		/// <summary>Adds the fee to the licence. An endorsement fee of a type not meant for endorsements
		/// is saved and answered with InvalidFeeTypeKeyCombination.</summary>
		public Result AddFee(IFee fee, string feeCode)
		{
			var f = (Fee)fee;
			// A non-empty feeCode argument overrides the fee's own code, which is used only in the
			// lookup by description.
			string code = string.IsNullOrEmpty(feeCode) ? f.FeeCode : feeCode;
			// A key above 1 finds the type directly; otherwise description, code and this
			// licence's type key must all match one row.
			DataRow t = f.FeeType > 1 ? Db.Row("SELECT * FROM FeeType WHERE FeeTypeKey = @p0", f.FeeType)
				: Db.Row("SELECT * FROM FeeType WHERE FeeDescription = @p0 AND FeeCode = @p1 AND LicenseTypeKey = @p2", f.FeeDescription, code, LicenseType.LicenseTypeKey);
			if (t == null) return Fail(FeeResultCode.InvalidFeeType, "Invalid fee type");
			// The group is checked only when one was given: it must exist, and it must be the fee
			// type's own group.
			if (f.FeeGroup.Length > 0)
			{
				if (Db.Row("SELECT Code FROM FeeGroup WHERE Code = @p0", f.FeeGroup) == null) return Fail(FeeResultCode.InvalidFeeGroup, "Invalid fee group");
				if (f.FeeGroup != Text(t, "FeeGroup")) return Fail(FeeResultCode.InvalidFeeGroupTypeCombination, "Fee group and fee type don't match");
			}
			// Description, code and group are written from the fee type row, while amounts,
			// status, flags, comment and endorsement key come from the fee as given.
			Db.Execute("INSERT INTO Fee (ApplicationKey, FeeTypeKey, FeeDescription, FeeCode, FeeGroup, Value, Quantity, TotalAmount, Status, IsWaived, IsHidden,"
				+ " Comment, EndorsementKey) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)",
				Application.ApplicationKey, Int(t, "FeeTypeKey"), Text(t, "FeeDescription"), Text(t, "FeeCode"), Text(t, "FeeGroup"), f.Value, f.Quantity,
				f.TotalAmount, f.FeeStatus.ToString(), f.IsWaived ? 1 : 0, f.IsHiddenInApplication ? 1 : 0, f.Comment, f.EndorsementKey);
			// An endorsement key of 1 or less means the fee is not an endorsement fee, so it skips
			// this check.
			if (f.EndorsementKey > 1 && !Flag(t, "ForEndorsement"))
				return Fail(FeeResultCode.InvalidFeeTypeKeyCombination, "The fee type is not meant for endorsements");
			return Result.Success;
		}

		/// <summary>
		/// Returns a row only for a fee on this licence's application. It adds the fee type's
		/// current value as TypeValue, plus its limit columns under the names Version reads.
		/// </summary>
		DataRow OwnFee(int key) { return Db.Row("SELECT b.*, t.IsWaivable, t.Value AS TypeValue, t.UseMinimum, t.MinimumAmount, t.UseMaximum, t.MaximumAmount"
			+ " FROM FeeBalance b JOIN FeeType t ON t.FeeTypeKey = b.FeeTypeKey WHERE b.ApplicationFeeKey = @p0 AND b.ApplicationKey = @p1", key, Application.ApplicationKey); }

		/// <summary>Waives the fees; each must be on this licence, waivable and not yet waived.</summary>
		public Result WaiveFees(ArrayList applicationFeeKeys, string comment, bool hideInApplication)
		{
			// An empty list returns NoDataFound without touching the database.
			if (applicationFeeKeys.Count == 0) return Result.NoDataFound;
			// Every key is checked before any is updated, so one bad key leaves all the fees
			// unchanged; list elements must be boxed ints or the foreach cast throws.
			foreach (int key in applicationFeeKeys)
			{
				DataRow row = OwnFee(key);
				if (row == null || !Flag(row, "IsWaivable") || Text(row, "Status") == "Waived") return Fail("Fee " + key + " cannot be waived");
			}
			foreach (int key in applicationFeeKeys)
				Db.Execute("UPDATE Fee SET Status = 'Waived', IsWaived = 1, IsHidden = @p0, Comment = @p1 WHERE ApplicationFeeKey = @p2",
					hideInApplication ? 1 : 0, comment ?? "", key);
			return Result.Success;
		}

		/// <summary>Recomputes unpaid fees from their fee type's current value, within its minimum and maximum.</summary>
		public Result RecalculateFees(ArrayList applicationFeeKeys)
		{
			if (applicationFeeKeys.Count == 0) return Result.NoDataFound;
			// Reads every row first, then fails on the first missing or waived fee, naming the key
			// at the same position.
			var rows = applicationFeeKeys.Cast<int>().Select(OwnFee).ToList();
			for (int i = 0; i < rows.Count; i++)
				if (rows[i] == null || Text(rows[i], "Status") == "Waived") return Fail("Fee " + applicationFeeKeys[i] + " cannot be recalculated");
			foreach (DataRow row in rows)
			{
				decimal value = Money(row, "TypeValue");
				// Example: a fee type now valued 4.00, with the fee's quantity 3 and a minimum of
				// 15 in use, saves Value 4.00 and TotalAmount 15.00.
				Db.Execute("UPDATE Fee SET Value = @p0, TotalAmount = @p1 WHERE ApplicationFeeKey = @p2",
					value, Version(row).Total(value, (double)Money(row, "Quantity")), Int(row, "ApplicationFeeKey"));
			}
			return Result.Success;
		}

		/// <summary>Refunds part or all of what was paid on a fee; a fee that isn't refundable needs a supervisor when the setting says so.</summary>
		public Result RefundFee(IFee fee, IFeeTransaction tran, ISupervisorApproval approval)
		{
			// Loads the stored fee for its paid amounts and application; fee.TotalAmount is read
			// as the amount to refund, not the fee's total.
			var paid = new Fee { ApplicationFeeKey = fee.ApplicationFeeKey };
			paid.LoadByKey();
			if (paid.Application.ApplicationKey != Application.ApplicationKey) return Fail("The fee is not on this licence");
			// With no at-cost amount, the limit is what was paid. Otherwise it is the at-cost
			// amount less earlier FeeRefund rows: 100 at cost with 30 refunded before leaves 70,
			// so asking for 80 fails.
			decimal limit = paid.TotalPaidAtCost == 0 ? paid.TotalPaidAmount : paid.TotalPaidAtCost - DataProvider.GetDecimal(
				Db.Scalar("SELECT SUM(Amount) FROM FeeTransaction WHERE Kind = 'FeeRefund' AND ApplicationFeeKey = @p0", fee.ApplicationFeeKey));
			if (fee.TotalAmount <= 0 || fee.TotalAmount > limit) return Fail("Invalid refund amount");
			// A missing CDR configuration counts as requiring approval.
			var config = (CDRConfig)ServerApplication.ConfigContext.GetConfig("CDR");
			string supervisor = approval.Supervisor.UserName.Trim();
			// Approval matters only for a fee not marked refundable; in that case an empty or
			// all-blank supervisor user name fails.
			if (!paid.IsRefundable && (config == null || config.RefundFeeRequiresApproval(Application.CDRProductFamily)) && supervisor.Length == 0)
				return Fail("Supervisor approval is required");
			((FeeTransaction)tran).Record("FeeRefund", Application.ApplicationKey, fee.TotalAmount, fee.ApplicationFeeKey, 1, 1, 1, supervisor, approval.Comments);
			return Result.Success;
		}

		// ---- payments ----

		Result Own(IFeePayment payment, string status, out FeePayment stored)
		{
			// Keys of 1 or less fail before any query; otherwise the stored payment must load and
			// belong to this licence's application.
			stored = new FeePayment { PaymentKey = payment.PaymentKey };
			if (payment.PaymentKey <= 1 || !stored.LoadByKey().IsSuccess || stored.ApplicationKey != Application.ApplicationKey)
				return Fail("The payment is not on this licence");
			// A status mismatch reports the stored status in lower case, such as "The payment is
			// confirmed".
			return stored.Status == status ? Result.Success : Fail("The payment is " + stored.Status.ToLower());
		}

		/// <summary>Saves the amount confirmed; the payment is confirmed once all of it is.</summary>
		public Result ConfirmPayment(IFeePayment payment)
		{
			FeePayment stored;
			Result result = Own(payment, "Awaiting", out stored);
			if (result.HasFailed) return result;
			// The confirmed amount must grow and may not exceed the payment. With 100 paid and 40
			// confirmed, 40 fails, 70 is saved as Awaiting and 100 as Confirmed.
			if (payment.AmountConfirmed <= stored.AmountConfirmed || payment.AmountConfirmed > stored.PaymentAmount) return Fail("Invalid confirmed amount");
			Db.Execute("UPDATE Payment SET AmountConfirmed = @p0, Status = @p1 WHERE PaymentKey = @p2", payment.AmountConfirmed,
				payment.AmountConfirmed == stored.PaymentAmount ? "Confirmed" : "Awaiting", payment.PaymentKey);
			return Result.Success;
		}

		/// <summary>Voids a payment awaiting confirmation: the fees it paid are owed again.</summary>
		public Result VoidPayment(IFeePayment payment)
		{
			FeePayment stored;
			Result result = Own(payment, "Awaiting", out stored);
			// Only an awaiting payment is voided; no transaction row is written.
			if (result.IsSuccess) Db.Execute("UPDATE Payment SET Status = 'Voided' WHERE PaymentKey = @p0", payment.PaymentKey);
			return result;
		}

		/// <summary>Reverses a confirmed payment: the fees it paid are owed again.</summary>
		public Result ReversePayment(IFeePayment payment, IFeeTransaction tran)
		{
			FeePayment stored;
			Result result = Own(payment, "Confirmed", out stored);
			if (result.HasFailed) return result;
			// The status leaves the valid set, so the payment no longer counts in
			// TotalOverpayments; the Reversal row records its full amount.
			Db.Execute("UPDATE Payment SET Status = 'Reversed' WHERE PaymentKey = @p0", payment.PaymentKey);
			((FeeTransaction)tran).Record("Reversal", Application.ApplicationKey, stored.PaymentAmount, 1, payment.PaymentKey, 1, 1, "");
			return Result.Success;
		}

		/// <summary>
		/// Returns this failure whatever payment is passed.
		/// </summary>
		public Result ReversePaymentBilling(Welririx.Billing.IPayment payment) { return Fail("CDR Billing is not licensed"); }

		// ---- overpayments ----

		Result CheckOverpayment(IFeeTransaction tran)
		{
			// The amount must be at least 0.001 and no more than the current overpayment, which is
			// queried afresh on each call.
			return tran.Amount < 0.001m || tran.Amount > Application.TotalOverpayments ? Fail("Invalid amount") : Result.Success;
		}

		/// <summary>Moves part or all of the overpayment to another licence.</summary>
		public Result TransferOverPayments(ILicenseApplication target, IFeeTransaction tran)
		{
			var to = (LicenseApplication)target;
			// A target whose application key is still 1 or less is loaded by its LicenseKey first;
			// one already loaded is used as it is.
			Result result = to.Application.ApplicationKey > 1 ? Result.Success : to.LoadByKey();
			if (result.HasFailed) return result;
			if (to.Application.ApplicationKey == Application.ApplicationKey) return Fail("The overpayment cannot be transferred to the same licence");
			result = CheckOverpayment(tran);
			if (result.HasFailed) return result;
			var transaction = (FeeTransaction)tran;
			// Writes a pair of rows, each naming the other application: TransferOut lowers this
			// licence's overpayment and TransferIn raises the target's by the same amount.
			transaction.Record("TransferOut", Application.ApplicationKey, tran.Amount, 1, 1, 1, to.Application.ApplicationKey, "");
			transaction.Record("TransferIn", to.Application.ApplicationKey, tran.Amount, 1, 1, 1, Application.ApplicationKey, "");
			return Result.Success;
		}

		/// <summary>Refunds part or all of the overpayment to a contact of the application, with a supervisor's approval where the setting asks for it.</summary>
		public Result RefundOverpayments(ref IRefundTransaction refundTran, ILicenseContact applicant, IFeeTransaction tran, ISupervisorApproval approval)
		{
			Result result = CheckOverpayment(tran);
			if (result.HasFailed) return result;
			var config = (CDRConfig)ServerApplication.ConfigContext.GetConfig("CDR");
			string supervisor = approval.Supervisor.UserName.Trim();
			// Unlike RefundFee, approval here does not depend on the fee being refundable. A
			// missing configuration or a setting turned on, together with a blank supervisor,
			// fails with the approval error code.
			if ((config == null || config.RefundOverpaymentsRequiresApproval(Application.CDRProductFamily)) && supervisor.Length == 0)
				return Result.Failure((long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_APPR_LEVEL, "A supervisor's approval is required");
			var payee = (LicenseContact)applicant;
			// A payee whose applicant or contact row is missing, or who belongs to another
			// application, is refused.
			if (payee.LoadByKey().IsNoDataFound || payee.ApplicationKey != Application.ApplicationKey) return Fail("The payee is not a contact of this application");
			// The key returned by Record becomes the refund transaction number, so the caller can
			// load the RefundTransaction with it.
			refundTran.RefundTransactionNumber = ((FeeTransaction)tran).Record("OverpaymentRefund", Application.ApplicationKey, tran.Amount, 1, 1,
				payee.Contact.ContactKey, 1, supervisor, approval.Comments);
			return Result.Success;
		}

		// ---- applicants ----

		Result Applicant(string where, ref ICommonApplicant applicant)
		{
			// The where fragment is appended to the query text; when no applicant matches,
			// applicant keeps its incoming value.
			DataRow row = Db.Row("SELECT * FROM Applicant WHERE ApplicationKey = @p0 AND " + where, Application.ApplicationKey);
			if (row == null) return Result.NoDataFound;
			applicant = new Applicant(row);
			return Result.Success;
		}

		public Result GetRespAccountHolder(ref ICommonApplicant applicant) { return Applicant("IsRespAccountHolder = 1", ref applicant); }

		public Result GetPrimaryApplicant(ref ICommonApplicant applicant) { return Applicant("IsPrimary = 1", ref applicant); }

		public Result GetApplicants(out DataSet ds)
		{
			ds = new DataSet();
			// Role reads Licensee for the primary applicant, and gcRespAccountHolder reads Yes for
			// the responsible account holder; otherwise each is empty text.
			ds.Tables.Add(Db.Query("SELECT a.ApplicantKey, c.FirstName || ' ' || c.LastName AS Name, CASE a.IsPrimary WHEN 1 THEN 'Licensee' ELSE '' END AS Role,"
				+ " CASE a.IsRespAccountHolder WHEN 1 THEN 'Yes' ELSE '' END AS gcRespAccountHolder FROM Applicant a JOIN Contact c ON c.ContactKey = a.ContactKey"
				+ " WHERE a.ApplicationKey = @p0 ORDER BY a.ApplicantKey", Application.ApplicationKey));
			return Result.Success;
		}
	}

	public interface IFeeType : IComponent
	{
		string FeeDescription { set; }
		string FeeCode { set; }
		LicenseTypeInfo LicenseType { get; set; }
		FeeGroup FeeGroup { get; }
		Result GetFeeTypes(out DataSetPager pager);
	}

	public class FeeType : CDRComponent, IFeeType
	{
		public int FeeTypeKey { get; set; } = 1;
		public string FeeDescription { get; set; } = "";
		public string FeeCode { get; set; } = "";
		public LicenseTypeInfo LicenseType { get; set; } = new LicenseTypeInfo();
		public FeeGroup FeeGroup { get; private set; } = new FeeGroup();

		public override Result LoadByKey()
		{
			DataRow row = Db.Row("SELECT * FROM FeeType WHERE FeeTypeKey = @p0", FeeTypeKey);
			if (row == null) return Result.NoDataFound;
			FeeDescription = Text(row, "FeeDescription");
			FeeCode = Text(row, "FeeCode");
			FeeGroup.Code = Text(row, "FeeGroup");
			return Result.Success;
		}

		/// <summary>The fee types of the licence type whose description starts with, and code and group equal, the ones set.</summary>
		public Result GetFeeTypes(out DataSetPager pager)
		{
			// An empty description, code or group, or a licence type key of 1 or less, drops that
			// filter. The description matches as a prefix, so "Sign" finds every type starting
			// with it, and the key comes back as APLICFEETYPEKEY.
			pager = new DataSetPager(Db.Query<DataTablePager>("SELECT FeeTypeKey AS APLICFEETYPEKEY, FeeGroup, FeeDescription, FeeCode, Value, ForEndorsement"
				+ " FROM FeeType WHERE (@p0 = '' OR FeeDescription LIKE @p0 || '%') AND (@p1 = '' OR FeeCode = @p1) AND (@p2 = '' OR FeeGroup = @p2)"
				+ " AND (@p3 <= 1 OR LicenseTypeKey = @p3) ORDER BY FeeDescription", FeeDescription ?? "", FeeCode ?? "", FeeGroup.Code ?? "", LicenseType.LicenseTypeKey));
			// The pager is set even when empty, alongside NoDataFound.
			return pager.Tables[0].Rows.Count == 0 ? Result.NoDataFound : Result.Success;
		}
	}

	public class Employee
	{
		public bool IsSupervisor { get; set; }
	}

	public class Supervisor
	{
		public string UserName { get; set; } = "";
		public Employee Employee { get; private set; } = new Employee();

		/// <summary>Loads the user; fails when there is no such user.</summary>
		public Result Load()
		{
			// The user name is matched as given, without trimming.
			DataRow row = DataProvider.Current.Row("SELECT IsSupervisor FROM AppUser WHERE UserName = @p0", UserName);
			if (row == null) return Result.Failure(-1, "There is no user " + UserName);
			// Only a stored 1 makes the user a supervisor.
			Employee.IsSupervisor = DataProvider.Current.GetInt(row[0]) == 1;
			return Result.Success;
		}
	}

	public interface ISupervisorApproval : IComponent
	{
		ILicenseApplication LicenseApplication { set; }
		Supervisor Supervisor { get; }
		string Comments { get; }
	}

	public class SupervisorApproval : CDRComponent, ISupervisorApproval
	{
		public ILicenseApplication LicenseApplication { get; set; }
		public Supervisor Supervisor { get; private set; } = new Supervisor();
		public string Comments { get; set; } = "";

		/// <summary>
		/// Loading the approval loads its supervisor by Supervisor.UserName.
		/// </summary>
		public override Result LoadByKey() { return Supervisor.Load(); }
	}

	public interface ILicenseContact : IComponent
	{
		int ApplicantKey { set; }
		Contact Contact { get; }
	}

	/// <summary>A contact of a licence application, by its applicant key.</summary>
	public class LicenseContact : CDRComponent, ILicenseContact
	{
		public int ApplicantKey { get; set; } = 1;
		public int ApplicationKey { get; private set; } = 1;
		public Contact Contact { get; private set; } = new Contact();

		public override Result LoadByKey()
		{
			// Looks up the applicant row, then replaces Contact and loads it, so the method
			// returns the contact's load result.
			DataRow row = Db.Row("SELECT * FROM Applicant WHERE ApplicantKey = @p0", ApplicantKey);
			if (row == null) return Result.NoDataFound;
			ApplicationKey = Int(row, "ApplicationKey");
			Contact = new Contact { ContactKey = Int(row, "ContactKey") };
			return Contact.LoadByKey();
		}
	}
}
