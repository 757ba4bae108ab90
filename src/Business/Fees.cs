/*
 * Reads and summarises the fees, payments and fee transactions of one application from the
 * database. CDRApplication runs the listing queries for the fee and payment grids, each scoped to
 * its ApplicationKey, and derives the overpayment and per-fee balances. Fee, FeePayment,
 * FeeTransaction and RefundTransaction each load one row by key into their properties once the key
 * is set; a key of 1 is the cleared, empty state. FeeTypeVersion turns a value and quantity into a
 * total within optional limits. FeeTransaction.Record writes the ledger rows whose kinds
 * TotalOverpayments later sums.
 */
namespace Welririx.CDR
{
	using System;
	using System.Data;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.Core.Data.Paging;

	/// <summary>The fee and payment side of a licence application.</summary>
	public class CDRApplication
	{
		/// <summary>
		/// Payment statuses that count as money received; voided and reversed payments fall outside
		/// this set and drop out of TotalOverpayments.
		/// </summary>
		const string Valid = "('Awaiting','Confirmed')";

		static DataProvider Db { get { return DataProvider.Current; } }

		public int ApplicationKey { get; set; } = 1;
		public CDRProductFamily CDRProductFamily { get { return CDRProductFamily.Licenses; } }
		/// <summary>Billing refund keys; only the "CDR Billing" module sets them.</summary>
		public string RefundKeysBilling { get { return ""; } }

		/// <summary>What valid payments brought beyond their allocations, plus transfers in, less transfers out and refunds.</summary>
		public decimal TotalOverpayments
		{
			get
			{
				// Example: valid payments of 150, allocations from them of 120, a TransferIn of 10
				// and an OverpaymentRefund of 25 give 150 - 120 + 10 - 25 = 15.00. Each IFNULL
				// turns an empty sum into 0, and the result is rounded to two places.
				return Math.Round(DataProvider.GetDecimal(Db.Scalar(
					"SELECT IFNULL((SELECT SUM(PaymentAmount) FROM Payment WHERE ApplicationKey = @p0 AND Status IN " + Valid + "), 0)"
					+ " - IFNULL((SELECT SUM(a.Amount) FROM Allocation a JOIN Payment p ON p.PaymentKey = a.PaymentKey WHERE p.ApplicationKey = @p0 AND p.Status IN " + Valid + "), 0)"
					+ " + IFNULL((SELECT SUM(CASE Kind WHEN 'TransferIn' THEN Amount WHEN 'TransferOut' THEN -Amount WHEN 'OverpaymentRefund' THEN -Amount ELSE 0 END)"
					+ " FROM FeeTransaction WHERE ApplicationKey = @p0), 0)", ApplicationKey)), 2);
			}
		}

		DataSetPager Pager(string sql) { return new DataSetPager(Db.Query<DataTablePager>(sql, ApplicationKey)); }

		/// <summary>
		/// Puts a single table into a new DataSet, so callers find it at Tables[0].
		/// </summary>
		static DataSet Set(DataTable table) { var ds = new DataSet(); ds.Tables.Add(table); return ds; }

		/// <summary>
		/// Ends with "p.Status = " so callers append a quoted status and their ORDER BY; the left
		/// join keeps payments that have no payer contact.
		/// </summary>
		const string Payments = "SELECT p.PaymentKey, p.Method AS PaymentMethod, p.PaymentAmount, p.AmountConfirmed, p.PaymentDate,"
			+ " c.FirstName || ' ' || c.LastName AS Payer FROM Payment p LEFT JOIN Contact c ON c.ContactKey = p.PayerContactKey"
			+ " WHERE p.ApplicationKey = @p0 AND p.Status = ";

		public Result GetAwaitingFeePayments(out DataSetPager ds, CDRProductFamily family)
		{
			ds = Pager(Payments + "'Awaiting' ORDER BY p.PaymentKey");
			return Result.Success;
		}

		public Result GetPaidFeePayments(out DataSetPager ds, CDRProductFamily family)
		{
			ds = Pager(Payments + "'Confirmed' ORDER BY p.PaymentKey");
			return Result.Success;
		}

		public Result GetPaidFees(out DataSet ds, CDRProductFamily family)
		{
			// Lists only fees with some amount paid, fully or in part.
			ds = Set(Db.Query("SELECT ApplicationFeeKey, FeeDescription, FeeCode, TotalAmount, PaidAmount FROM FeeBalance"
				+ " WHERE ApplicationKey = @p0 AND PaidAmount > 0 ORDER BY ApplicationFeeKey", ApplicationKey));
			return Result.Success;
		}

		public Result GetUnpaidFees(out DataSet ds, CDRProductFamily family, bool flag1, bool flag2)
		{
			// AmountDue is the total less what was paid; waived fees and fees already paid in full
			// are left out.
			ds = Set(Db.Query("SELECT ApplicationFeeKey, FeeDescription, FeeCode, Value, Quantity, TotalAmount, TotalAmount - PaidAmount AS AmountDue"
				+ " FROM FeeBalance WHERE ApplicationKey = @p0 AND Status <> 'Waived' AND TotalAmount - PaidAmount > 0 ORDER BY ApplicationFeeKey", ApplicationKey));
			return Result.Success;
		}

		public Result GetWaivableFees(out DataSetPager ds, CDRProductFamily family)
		{
			// Only fee types marked waivable qualify; TotalUnpaidPenaltyAmount is a constant 0
			// column here.
			ds = Pager("SELECT b.ApplicationFeeKey, b.FeeDescription, b.FeeCode, b.TotalAmount, b.TotalAmount - b.PaidAmount AS AmountDue,"
				+ " 0 AS TotalUnpaidPenaltyAmount FROM FeeBalance b JOIN FeeType t ON t.FeeTypeKey = b.FeeTypeKey"
				+ " WHERE b.ApplicationKey = @p0 AND b.Status <> 'Waived' AND t.IsWaivable = 1 AND b.TotalAmount - b.PaidAmount > 0 ORDER BY b.ApplicationFeeKey");
			return Result.Success;
		}

		/// <summary>For each fee key above 1: money available (the confirmed share of what payments paid) less the balance paid on it in all.</summary>
		public Result GetAllBalances(decimal[] balances, APFeeBalanceFlags flags, int[] feeKeys, CDRProductFamily family)
		{
			// Walks only as far as the shorter of the two arrays; slots for keys of 1 or less are
			// skipped and keep whatever the caller put there.
			for (int i = 0; i < feeKeys.Length && i < balances.Length; i++)
			{
				if (feeKeys[i] <= 1) continue;
				DataRow row = Db.Row("SELECT PaidAmount, ConfirmedPaid FROM FeeBalance WHERE ApplicationFeeKey = @p0 AND ApplicationKey = @p1", feeKeys[i], ApplicationKey);
				// Stops at the first fee not on this application; balances already written for
				// earlier keys stay in the array.
				if (row == null) return Result.Failure(-1, "Fee " + feeKeys[i] + " is not on this application");
				// Each flag adds its term only when set: with both flags, ConfirmedPaid 80 and
				// PaidAmount 100 give -20; with MoneyAvailable alone they give 80; with neither
				// flag they give 0.
				balances[i] = ((flags & APFeeBalanceFlags.MoneyAvailable) != 0 ? DataProvider.GetDecimal(row["ConfirmedPaid"]) : 0m)
					- ((flags & APFeeBalanceFlags.BalanceDue) != 0 ? DataProvider.GetDecimal(row["PaidAmount"]) : 0m);
			}
			return Result.Success;
		}
	}

	public class FeeTypeVersion
	{
		public bool UseMinimumFeeAmount { get; set; }
		public decimal MinimumFeeAmount { get; set; }
		public bool UseMaximumFeeAmount { get; set; }
		public decimal MaximumFeeAmount { get; set; }

		/// <summary>Value × quantity rounded to cents, held within the minimum and maximum in use.</summary>
		public decimal Total(decimal value, double quantity)
		{
			// Example: value 2.50 × quantity 3 is 7.50; a minimum of 10 in use lifts it to 10, and
			// a maximum of 5 in use caps it at 5. The maximum is applied last, so it wins when the
			// minimum is larger. Converting the quantity to decimal throws OverflowException for
			// NaN, infinity or values out of decimal range.
			decimal total = Math.Round(value * (decimal)quantity, 2);
			if (UseMinimumFeeAmount && total < MinimumFeeAmount) total = MinimumFeeAmount;
			if (UseMaximumFeeAmount && total > MaximumFeeAmount) total = MaximumFeeAmount;
			return total;
		}
	}

	public interface IFee : IComponent
	{
		int ApplicationFeeKey { get; set; }
		int FeeType { get; set; }
		string FeeDescription { get; set; }
		string FeeCode { get; set; }
		bool IsWaived { get; set; }
		bool IsHiddenInApplication { get; set; }
		FeeStatus FeeStatus { get; set; }
		int EndorsementKey { get; set; }
		bool IsWaivable { get; }
		bool IsRefundable { get; }
		decimal Value { get; set; }
		double Quantity { get; set; }
		decimal TotalAmount { get; set; }
		FeeTypeVersion FeeTypeVersion { get; }
		decimal TotalPaidAmount { get; }
		decimal TotalPaidAtCost { get; }
		CDRApplication Application { get; }
		decimal TotalUnpaidPenaltyAmount { get; }
		int LineItemKey { get; }
		void Clear();
		void CopyFrom(IFee source, bool all);
	}

	public class Fee : CDRComponent, IFee
	{
		/// <summary>
		/// Starts in the cleared state, so a new fee has key 1, empty texts, and a fresh
		/// application and fee type version.
		/// </summary>
		public Fee() { Clear(); }

		public int ApplicationFeeKey { get; set; }
		public int FeeType { get; set; }
		public string FeeDescription { get; set; }
		public string FeeCode { get; set; }
		public string FeeGroup { get; set; }
		public string Comment { get; set; }
		public bool IsWaived { get; set; }
		public bool IsHiddenInApplication { get; set; }
		public FeeStatus FeeStatus { get; set; }
		public int EndorsementKey { get; set; }
		public bool IsWaivable { get; set; }
		public bool IsRefundable { get; set; }
		public decimal Value { get; set; }
		public double Quantity { get; set; }
		public decimal TotalAmount { get; set; }
		public FeeTypeVersion FeeTypeVersion { get; set; }
		public decimal TotalPaidAmount { get; private set; }
		public decimal TotalPaidAtCost { get; private set; }
		public CDRApplication Application { get; private set; }
		public decimal TotalUnpaidPenaltyAmount { get { return 0m; } }
		public int LineItemKey { get { return 1; } }

		public void Clear()
		{
			// Keys reset to 1, the empty value, rather than 0.
			ApplicationFeeKey = FeeType = EndorsementKey = 1;
			FeeDescription = FeeCode = FeeGroup = Comment = "";
			IsWaived = IsHiddenInApplication = IsWaivable = IsRefundable = false;
			FeeStatus = FeeStatus.Invoiced;
			Value = TotalAmount = TotalPaidAmount = TotalPaidAtCost = 0m;
			Quantity = 0;
			FeeTypeVersion = new FeeTypeVersion();
			// A fresh CDRApplication also resets its ApplicationKey to 1.
			Application = new CDRApplication();
		}

		/// <summary>Copies what the user entered and the fee type loaded; the copy is a new fee.</summary>
		public void CopyFrom(IFee source, bool all)
		{
			// The cast throws InvalidCastException for any IFee that is not a Fee.
			var from = (Fee)source;
			// Leaves ApplicationFeeKey, TotalPaidAmount, TotalPaidAtCost and Application untouched
			// on this fee.
			FeeType = from.FeeType; FeeDescription = from.FeeDescription; FeeCode = from.FeeCode; FeeGroup = from.FeeGroup;
			Comment = from.Comment; IsWaived = from.IsWaived; IsHiddenInApplication = from.IsHiddenInApplication;
			FeeStatus = from.FeeStatus; EndorsementKey = from.EndorsementKey; IsWaivable = from.IsWaivable;
			IsRefundable = from.IsRefundable; Value = from.Value; Quantity = from.Quantity; TotalAmount = from.TotalAmount;
			// Assigns the same FeeTypeVersion object, so changing the limits on one fee changes
			// them on the other.
			FeeTypeVersion = from.FeeTypeVersion;
		}

		public override Result LoadByKey()
		{
			// Reads the balance view joined to the fee type for the waivable and refundable flags.
			DataRow row = Db.Row("SELECT b.*, t.IsWaivable, t.IsRefundable FROM FeeBalance b LEFT JOIN FeeType t ON t.FeeTypeKey = b.FeeTypeKey"
				+ " WHERE b.ApplicationFeeKey = @p0", ApplicationFeeKey);
			if (row == null) return Result.NoDataFound;
			FeeType = Int(row, "FeeTypeKey");
			FeeDescription = Text(row, "FeeDescription");
			FeeCode = Text(row, "FeeCode");
			FeeGroup = Text(row, "FeeGroup");
			Comment = Text(row, "Comment");
			IsWaived = Flag(row, "IsWaived");
			IsHiddenInApplication = Flag(row, "IsHidden");
			// Enum.Parse is case-sensitive here and throws ArgumentException when the stored
			// status is not Invoiced or Waived.
			FeeStatus = (FeeStatus)Enum.Parse(typeof(FeeStatus), Text(row, "Status"));
			EndorsementKey = Int(row, "EndorsementKey");
			IsWaivable = Flag(row, "IsWaivable");
			IsRefundable = Flag(row, "IsRefundable");
			Value = Money(row, "Value");
			// Quantity is read as a decimal and narrowed to double, the type IFee declares.
			Quantity = (double)Money(row, "Quantity");
			TotalAmount = Money(row, "TotalAmount");
			TotalPaidAmount = Money(row, "PaidAmount");
			TotalPaidAtCost = Money(row, "PaidAtCost");
			// Sets the key on the existing Application object instead of replacing it.
			Application.ApplicationKey = Int(row, "ApplicationKey");
			return Result.Success;
		}
	}

	public interface IFeePayment : IComponent
	{
		int PaymentKey { get; set; }
		decimal AmountConfirmed { get; set; }
		decimal PaymentAmount { get; }
		ApplicationPaymentMethod PaymentMethod { get; }
		Contact Contact { get; }
		void Clear();
		Result GetFeesPaidByPaymentKey(out DataSet ds);
		DataProvider GetProvider();
	}

	public class FeePayment : CDRComponent, IFeePayment
	{
		/// <summary>
		/// Constructed cleared: key 1, zero amounts, Cash, empty texts and an empty contact.
		/// </summary>
		public FeePayment() { Clear(); }

		public int PaymentKey { get; set; }
		public int ApplicationKey { get; private set; }
		public decimal AmountConfirmed { get; set; }
		public decimal PaymentAmount { get; private set; }
		public ApplicationPaymentMethod PaymentMethod { get; private set; }
		public string Status { get; private set; }
		public string PaymentDate { get; private set; }
		public string Bank { get; private set; }
		public string IdNumber { get; private set; }
		public string PayerName { get; private set; }
		public string CheckNumber { get; private set; }
		public string CardType { get; private set; }
		public string CardAuth { get; private set; }
		public string ExpireDate { get; private set; }
		public string Comments { get; set; }
		public Contact Contact { get; private set; }

		public void Clear()
		{
			PaymentKey = ApplicationKey = 1;
			AmountConfirmed = PaymentAmount = 0m;
			PaymentMethod = ApplicationPaymentMethod.Cash;
			Status = PaymentDate = Bank = IdNumber = PayerName = CheckNumber = CardType = CardAuth = ExpireDate = Comments = "";
			Contact = new Contact();
		}

		public override Result LoadByKey()
		{
			DataRow row = Db.Row("SELECT * FROM Payment WHERE PaymentKey = @p0", PaymentKey);
			if (row == null) return Result.NoDataFound;
			ApplicationKey = Int(row, "ApplicationKey");
			AmountConfirmed = Money(row, "AmountConfirmed");
			PaymentAmount = Money(row, "PaymentAmount");
			// Throws ArgumentException when the stored method is not one of the
			// ApplicationPaymentMethod names, matched case-sensitively.
			PaymentMethod = (ApplicationPaymentMethod)Enum.Parse(typeof(ApplicationPaymentMethod), Text(row, "Method"));
			Status = Text(row, "Status");
			PaymentDate = Text(row, "PaymentDate");
			Bank = Text(row, "Bank");
			IdNumber = Text(row, "IdNumber");
			PayerName = Text(row, "PayerName");
			CheckNumber = Text(row, "CheckNumber");
			CardType = Text(row, "CardType");
			CardAuth = Text(row, "CardAuth");
			ExpireDate = Text(row, "ExpireDate");
			Comments = Text(row, "Comments");
			// Only the payer's key is set; call Contact.LoadByKey to get the name and address.
			Contact = new Contact { ContactKey = Int(row, "PayerContactKey") };
			return Result.Success;
		}

		/// <summary>Fee key, description, budget number and amount of each fee the payment paid.</summary>
		public Result GetFeesPaidByPaymentKey(out DataSet ds)
		{
			// Builds its own table with fixed columns, so the result has the same four columns
			// even when no allocation matches.
			var table = new DataTable();
			table.Columns.Add("FeeKey", typeof(int));
			table.Columns.Add("Description", typeof(string));
			table.Columns.Add("BudgetNo", typeof(string));
			table.Columns.Add("Amount", typeof(decimal));
			// The inner join to Fee drops allocations whose fee row is missing; the left join to
			// FeeType keeps fees whose type has no row.
			foreach (DataRow row in Db.Query("SELECT a.ApplicationFeeKey, f.FeeDescription, t.BudgetNo, a.Amount FROM Allocation a"
				+ " JOIN Fee f ON f.ApplicationFeeKey = a.ApplicationFeeKey LEFT JOIN FeeType t ON t.FeeTypeKey = f.FeeTypeKey"
				+ " WHERE a.PaymentKey = @p0 ORDER BY a.ApplicationFeeKey", PaymentKey).Rows)
				table.Rows.Add(row[0], row[1], row[2], DataProvider.GetDecimal(row[3]));
			ds = new DataSet();
			ds.Tables.Add(table);
			return Result.Success;
		}

		public DataProvider GetProvider() { return Db; }
	}

	public interface IFeeTransaction : IComponent
	{
		CDRApplication Application { get; set; }
		decimal Amount { get; set; }
	}

	/// <summary>A reversal, refund or transfer, with the reason, authorisation and comments of its detail page.</summary>
	public class FeeTransaction : CDRComponent, IFeeTransaction
	{
		public int TransactionKey { get; set; } = 1;
		public CDRApplication Application { get; set; } = new CDRApplication();
		public decimal Amount { get; set; }
		public string Reason { get; set; } = "";
		public string AuthorizedBy { get; set; } = "";
		public string Comments { get; set; } = "";

		public override Result LoadByKey()
		{
			DataRow row = Db.Row("SELECT * FROM FeeTransaction WHERE TransactionKey = @p0", TransactionKey);
			if (row == null) return Result.NoDataFound;
			// Replaces Application with a new object that carries only the key read.
			Application = new CDRApplication { ApplicationKey = Int(row, "ApplicationKey") };
			Amount = Money(row, "Amount");
			Reason = Text(row, "Reason");
			AuthorizedBy = Text(row, "AuthorizedBy");
			Comments = Text(row, "Comments");
			return Result.Success;
		}

		/// <summary>Records the transaction of the given kind; returns its key.</summary>
		internal int Record(string kind, int applicationKey, decimal amount, int feeKey, int paymentKey, int payeeKey, int otherApplicationKey, string supervisor,
			string supervisorComments = "")
		{
			// Reason, AuthorizedBy and Comments come from this instance, so set them before
			// recording. The timestamp is local time in the yyyy-MM-dd HH:mm:ss form that
			// RefundTransaction parses back. Callers pass 1 for keys that do not apply.
			return Db.Execute("INSERT INTO FeeTransaction (Kind, ApplicationKey, ApplicationFeeKey, PaymentKey, Amount, TransactionDateTime, PayeeContactKey,"
				+ " OtherApplicationKey, Reason, AuthorizedBy, Comments, Supervisor, SupervisorComments)"
				+ " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)",
				kind, applicationKey, feeKey, paymentKey, amount, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), payeeKey, otherApplicationKey,
				Reason, AuthorizedBy, Comments, supervisor, supervisorComments);
		}
	}

	public interface IRefundTransaction : IComponent
	{
		int RefundTransactionNumber { get; set; }
		decimal RefundAmount { get; }
		DateTime TransactionDateTime { get; }
		Contact Contact { get; }
	}

	/// <summary>An overpayment refund, read back by its transaction number.</summary>
	public class RefundTransaction : CDRComponent, IRefundTransaction
	{
		public int RefundTransactionNumber { get; set; } = 1;
		public decimal RefundAmount { get; private set; }
		public DateTime TransactionDateTime { get; private set; }
		public Contact Contact { get; private set; } = new Contact();

		public override Result LoadByKey()
		{
			// Matches only rows of kind OverpaymentRefund, so the key of a transfer, reversal or
			// fee refund gives NoDataFound.
			DataRow row = Db.Row("SELECT * FROM FeeTransaction WHERE TransactionKey = @p0 AND Kind = 'OverpaymentRefund'", RefundTransactionNumber);
			if (row == null) return Result.NoDataFound;
			RefundAmount = Money(row, "Amount");
			// DateTime.Parse uses the current culture and throws FormatException on text it cannot
			// read.
			TransactionDateTime = DateTime.Parse(Text(row, "TransactionDateTime"));
			// Holds only the payee's contact key; load the contact separately for its details.
			Contact = new Contact { ContactKey = Int(row, "PayeeContactKey") };
			return Result.Success;
		}
	}
}
