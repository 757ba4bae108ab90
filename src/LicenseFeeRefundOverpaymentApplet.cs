/*
 * Runs a multi-page wizard that refunds overpayments on a license application. The flow goes from
 * choosing the payee, to entering the refund amount, to optional supervisor approval, to a
 * receipt. A stack of page names kept in state records the page being shown, and InitialLoad sets
 * up each page by the name on top of that stack. The event handlers check the input, store the
 * chosen applicant, amount and refund key in state, and push the next page. SetDefaultValues must
 * run first, because it seeds that state and builds the components every later step reads back
 * from CompList by the ID constants.
 */
using System;
using System.Collections;
using Welririx.Core;
using Welririx.CDR.BusinessLicense;
using Welririx.Core.Business;
using Welririx.Core.Utility;
using Welririx.Core.AccessControl;
using Welririx.Resources;
using Welririx.CDR;
using Welririx.CDR.BusinessLicense.AddOns;
using CDRCommonApplet;
using Welririx.UI.Web.Controls;
using Welririx.Core.ConfigurationNew.Derived.CDR;

namespace Welririx.CDR.BusinessLicense
{
	/// <summary>
	/// Summary description for LicenseFeeRefundOverpayment.
	/// </summary>
	public class LicenseFeeRefundOverpaymentApplet :CDRFeePayAppletBase
	{
		#region Private Constant

		/// <summary>
		/// IDs under which the four business components are kept in CompList; every later step
		/// fetches them with GetByID using these same strings.
		/// </summary>
		private const string m_Trade = "LicenseApplication";
		private const string m_FeeTransaction = "FeeTransaction";
		private const string m_Fee = "Fee";
		private const string m_SupervisorApproval = "SupervisorApproval";

		/// <summary>
		/// Keys for values kept in the applet's state across pages; CleanUpStateSettings clears
		/// each one. m_ApplicantKey also doubles as the Bind name of the grid column read in
		/// GetSelectedApplicant. m_SaveRefundKey holds a string or an int depending on the CDR
		/// Billing license (see PerformTheRefund).
		/// </summary>
		private const string m_PageNav = "PageNav";
		private const string m_ApplicantKey = "ApplicantKey";		
		private const string m_ContactType = "ContactType";
		private const string m_SaveOverpayment = "SaveOverpayment";
		private const string m_ActOverpayment = "ActOverpayment";
		private const string m_SaveRefundKey = "SaveRefundKey";

		#endregion

		public LicenseFeeRefundOverpaymentApplet():base()
		{			
			
		}


		#region Applet Overrides & Overloaded Methods

		protected override Welririx.Core.Result RetrieveStateSettings()
		{
			Result res = base.RetrieveStateSettings();

			return res;
		}

		protected override void SaveStateSettings(bool final) 
		{
			base.SaveStateSettings(final);				
		}

		/// <summary>
		/// Clears the six wizard state keys after the base cleanup, including m_ContactType, which
		/// SetDefaultValues never seeds.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			//Remove variables in side the stock state object
			this.ClearStateValue(m_PageNav);
			this.ClearStateValue(m_ApplicantKey);			
			this.ClearStateValue(m_ContactType);	
			this.ClearStateValue(m_SaveOverpayment);
			this.ClearStateValue(m_ActOverpayment);
			this.ClearStateValue(m_SaveRefundKey);
		}

		/// <summary>
		/// Seeds the wizard state, then rebuilds the component list. Order matters: the base
		/// defaults run after the state is seeded and before the list is cleared.
		/// </summary>
		protected override Welririx.Core.Result SetDefaultValues()
		{
			Result res = Result.Success;

			try
			{	
				Stack pagenav = new Stack();
				if (pagenav != null)
				{
					this.SaveStateValue(m_PageNav, pagenav);
				}

				// Applicant key 1 and refund key 1 are placeholders. GetSelectedApplicant falls
				// back to 1 when nothing is chosen, and the receipt page loads a refund
				// transaction only when the key is greater than 1.
				this.SaveStateValue(m_ApplicantKey, 1);
				this.SaveStateValue(m_SaveOverpayment, 0.0m);
				this.SaveStateValue(m_ActOverpayment, 0.0m);
				this.SaveStateValue(m_SaveRefundKey, 1);

				// CompList is cleared after the base call, so the list ends up holding only the
				// components added below.
				res = base.SetDefaultValues();

				if (this.CompList != null)
				{
					this.CompList.Clear();
				}

				//BusinessLicense Transaction component
				this.CompList.Add(NewComponent("Welririx.CDR.BusinessLicense.LicenseApplication", this.Context.CurrentUser), m_Trade);
							
				//FeeTransaction component
				if (this.CompList.GetByID(m_FeeTransaction) == null)
				{
					IFeeTransaction feeTransaction = (IFeeTransaction)Welririx.Core.ServerApplication.NewComponent("Welririx.CDR.FeeTransaction", null, this.CurrentUser);
					if (feeTransaction != null)
					{	
						this.CompList.Add(feeTransaction, m_FeeTransaction);
					}
				}

				//Fee component
				if (this.CompList.GetByID(m_Fee) == null)
				{
					IFee fee = (IFee)Welririx.Core.ServerApplication.NewComponent("Welririx.CDR.Fee", null, this.CurrentUser);
					if (fee != null)
					{	
						this.CompList.Add(fee, m_Fee);
					}
				}

				//Supervisor Approval component
				if (this.CompList.GetByID(m_SupervisorApproval) == null)
				{
					ISupervisorApproval supervisorapproval = (ISupervisorApproval)Welririx.Core.ServerApplication.NewComponent("Welririx.CDR.BusinessLicense.SupervisorApproval", null, this.CurrentUser);
					if (supervisorapproval != null)
					{	
						this.CompList.Add(supervisorapproval, m_SupervisorApproval);
					}
				}

			}
			catch (Exception ex)
			{
				// Any exception is shown in an error box, and the method returns whatever res held
				// when it was thrown.
				this.OpenErrorBox(ex);
			}
			
			return res;
		}

		/// <summary>
		/// Runs base loading, then configures whichever of three wizard pages is on top of the page
		/// stack, matched by exact file name. A name matching none of the three gets no extra
		/// setup.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result res = Result.Success;

			res += base.InitialLoad();
			
			if (res.IsSuccess)
			{                                 
				string fname = this.GetCurrentPage();

				if (fname.CompareTo(@"LicenseFeeRefundOverpayment.aspx") == 0)
				{
					ILicenseApplication trade = (ILicenseApplication)this.CompList.GetByID(m_Trade);
					IFeeTransaction feetran = (IFeeTransaction)this.CompList.GetByID(m_FeeTransaction);

					#region Fee Transaction
					//Setup the refund amount.
                    if (trade != null && feetran != null)
                        feetran.Amount = trade.Application.TotalOverpayments;
					#endregion

					#region Refund Overpayment Detail
					NavigationBar navBar = (NavigationBar)this.FindControl("nbTradeRefundOverpaymentDetail");
					if (navBar != null)
					{
						// Exactly one of two navigation paths is left on the page. When approval
						// is not required, the Commit button is removed, so the refund goes
						// straight through. Otherwise the first button whose ID contains
						// "btnRefund" is removed, leaving the path that leads to the supervisor
						// page.
						CDRConfig cfg = (CDRConfig)ServerApplication.ConfigContext.GetConfig("CDR");
						if ((cfg != null) && (cfg.RefundOverpaymentsRequiresApproval(trade.Application.CDRProductFamily) == false))
						{
							int index = navBar.Items.FindButton(Button.PredefinedButtons.CommitTransaction);
							if (index != -1)
							{
								navBar.Items.RemoveAt(index);
							}
						}
						else
						{
							foreach (Button btn in navBar.Items)
							{
								if (btn.ID != null && btn.ID.Contains(@"btnRefund"))
								{
									navBar.Items.Remove(btn);
									// Stopping right after the removal removes only the first
									// match and keeps the foreach from going on over a collection
									// it just changed.
									break;
								}
							}
						}

					}
					#endregion
				}
				else if (fname.CompareTo(@"LicenseFeeRefundOverpaymentApplicant.aspx") == 0)
				{
					//Initialize the applicant to Licensee.
					ILicenseApplication trade = (ILicenseApplication)this.CompList.GetByID(m_Trade);

                    // Keeps the total overpayment as a decimal so the receipt page can show it
                    // with a decimal cast.
                    this.SaveStateValue(m_SaveOverpayment, trade.Application.TotalOverpayments);

					if (trade != null)
					{		
						#region SetupUserControl
						// Without the CDR Billing license, the payee is fixed to the licensee and
						// shown through the read-only contact applet bound to the licensee's
						// ContactKey. With the license, the responsible account holder decides the
						// default.
						if (!this.CurrentUser.HasPurchasedServerLicense(@"CDR Billing"))
						{
							DropDownBox ddbContactType = (DropDownBox)this.FindControl("ddbContactType");
							if (ddbContactType != null)
							{
								string pagePath = "";	
								string uses = "";

								ddbContactType.DefaultValue = "Licensee";
								this.SaveStateValue(m_ContactType, "Licensee");

								pagePath = @"Welririx.Resources.ContactReadOnlyApplet";
								uses = @"LicenseApplication.Licensee.ContactKey";

								res = this.ChangeContainerChild("uccPayeeSwap", null, pagePath, uses, false, new object[] { false, false});						
							}
						}
						else
						{
							ICommonApplication respAccountHolderApp = this.CompList.GetById<ICommonApplication>(m_Trade);
							if (respAccountHolderApp != null)
							{
								ICommonApplicant respAccountHolderApplicant = null; 

								// Fills respAccountHolderApplicant by ref; the contact-type
								// defaults below are set only when this succeeds and returns an
								// applicant.
								res = respAccountHolderApp.GetRespAccountHolder(ref respAccountHolderApplicant);
								if (res.IsSuccess && respAccountHolderApplicant != null)
								{
									DropDownBox ddbContactType = (DropDownBox)this.FindControl("ddbContactType");
									if (ddbContactType != null)
									{
										//Default responsible account holder to primary account holder [licensee].
										if (respAccountHolderApplicant.IsPrimary)
										{
											string pagePath = "";	
											string uses = "";
											ddbContactType.DefaultValue = "Licensee";

											this.SaveStateValue(m_ContactType, "Licensee");

											pagePath = @"Welririx.Resources.ContactReadOnlyApplet";
											uses = @"LicenseApplication.Licensee.ContactKey";

											res = this.ChangeContainerChild("uccPayeeSwap", null, pagePath, uses, false, new object[] { false, false});
										}
										else
										{
											//Default responsible account holder to additional contact type - user courtesy.
											ddbContactType.DefaultValue = "AdditionalContacts";

											this.SaveStateValue(m_ContactType, "AdditionalContacts");
											this.SwapView("uccPayeeSwap", PagePath + "/LicenseFeeAdditionalContacts.ascx");
											Grid gridApplicants = this.FindControl<Grid>("gApplicants");
											if (gridApplicants != null)
											{	
												ICommonApplicant respApplicant = null;
												// The responsible-holder grid column is shown or
												// hidden only if this selection call succeeds.
												res = this.SelectAndGetResponsibleAccountHolder(respAccountHolderApp, gridApplicants, out respApplicant);
												if (res.IsSuccess)
												{
													res = this.ShowHideRespAccountHolderGridColumn(gridApplicants, respAccountHolderApp.CommonApplicationType, null, @"gcRespAccountHolder");
												}
											}
										}
									}
								}	
							}
						}
						#endregion
					}
				}
				else if (fname.CompareTo(@"LicenseFeeRefundOverpaymentReceipt.aspx") == 0)
				{					
					// Receipt page: the overpayment total comes from the decimal saved when the
					// applicant page loaded.
					decimal overpayment = (decimal)this.GetStateValue(m_SaveOverpayment);
					this.SetControlValue("lbOverpayAmt", overpayment.ToString());

					string conName = "";
					string conAddr = "";

					if (this.CurrentUser.HasPurchasedServerLicense(@"CDR Billing"))
					{
						// m_ActOverpayment holds the amount as a string here, saved by
						// OnFeeRefundDetailOverpaymentNext before the refund ran.
						this.SetControlValue("lbRefundAmt", (string)this.GetStateValue(m_ActOverpayment));						

						//Get the refund trasaction key from CDR billing.
						string refundkeys = (string)this.GetStateValue(m_SaveRefundKey);
						ShowRefundDetails(refundkeys);								
						
						//Refund to customer.
						int applicantKey = (int)this.GetStateValue(m_ApplicantKey);
						
						// The payee shown on the receipt is the contact loaded by the applicant
						// key chosen in GetSelectedApplicant.
						ILicenseContact contact = Welririx.Core.ServerApplication.NewComponent("Welririx.CDR.BusinessLicense.LicenseContact", null, this.CurrentUser) as ILicenseContact;
						
						contact.ApplicantKey = applicantKey;
						res += contact.LoadByKey();
						if (res.IsSuccess)
						{
							// The name is built as first, optional middle plus a period, then
							// last: F, M, L gives "F M. L", and with no middle name, "F L". The
							// address joins each non-empty line with a newline, then "City State,
							// Postal". For example Line1 "1 Main", empty Line2, "Town", "ST",
							// "12345" gives "1 Main\nTown ST,  12345".
							conName = contact.Contact.Identity.FirstName.ToString() + " ";
							if (contact.Contact.Identity.MiddleName.Length > 0)
							{
								conName = conName + contact.Contact.Identity.MiddleName.ToString() + ". ";
							}
							conName = conName + contact.Contact.Identity.LastName.ToString();

							conAddr = conAddr + contact.Contact.AddressLine1.ToString();
							if (contact.Contact.AddressLine1.Length > 0)
							{
								conAddr = conAddr + "\n";
							}
							conAddr = conAddr + contact.Contact.AddressLine2.ToString();
							if (contact.Contact.AddressLine2.Length > 0)
							{
								conAddr = conAddr + "\n";
							}
							conAddr = conAddr + contact.Contact.City.ToString() + @" ";
							if (contact.Contact.State.Length > 0)
							{
								conAddr = conAddr + contact.Contact.State.ToString() + @",  ";
							}
							conAddr = conAddr + contact.Contact.PostalCode.ToString();
						}

					}
					else
					{
						int refundTransKey = (int)this.GetStateValue(m_SaveRefundKey);
						// Only a key above the placeholder 1 loads a refund transaction; otherwise
						// the amount, number and date labels are left unset.
						if (refundTransKey > 1)
						{
							IRefundTransaction refundTrans = (IRefundTransaction)Welririx.Core.ServerApplication.NewComponent("Welririx.CDR.RefundTransaction", null, this.CurrentUser);
							if (refundTrans != null)
							{
								//Refund Transaction Key.								
								refundTrans.RefundTransactionNumber = refundTransKey;
								refundTrans.LoadByKey();

								this.SetControlValue("lbRefundAmt", refundTrans.RefundAmount.ToString());
								this.SetControlValue("lbTransNo", refundTrans.RefundTransactionNumber.ToString());
								this.SetControlValue("lbTransDateTime", refundTrans.TransactionDateTime.ToString());
								// The contact is loaded only when the refund has one with a key
								// above 1; the name and address use the same format as the billing
								// branch.
								if (refundTrans.Contact != null && refundTrans.Contact.ContactKey > 1)
								{
									res = refundTrans.Contact.LoadByKey();
									if (res.IsSuccess)
									{
										conName = refundTrans.Contact.Identity.FirstName.ToString() + " ";
										if (refundTrans.Contact.Identity.MiddleName.Length > 0)
										{
											conName = conName + refundTrans.Contact.Identity.MiddleName.ToString() + ". ";
										}
										conName = conName + refundTrans.Contact.Identity.LastName.ToString();

										conAddr = conAddr + refundTrans.Contact.AddressLine1.ToString();
										if (refundTrans.Contact.AddressLine1.Length > 0)
										{
											conAddr = conAddr + "\n";
										}
										conAddr = conAddr + refundTrans.Contact.AddressLine2.ToString();
										if (refundTrans.Contact.AddressLine2.Length > 0)
										{
											conAddr = conAddr + "\n";
										}
										conAddr = conAddr + refundTrans.Contact.City.ToString() + @" ";
										if (refundTrans.Contact.State.Length > 0)
										{
											conAddr = conAddr + refundTrans.Contact.State.ToString() + @",  ";
										}
										conAddr = conAddr + refundTrans.Contact.PostalCode.ToString();
									}
								}
							}
						}
					}

					Label labelCustomer = (Label)this.FindControl("lbCustomer");
					// The customer label is set only when a name was built, while the address
					// label is always set, possibly to an empty string.
					if (labelCustomer != null && conName.Length > 0)
					{
						labelCustomer.Text = conName + "\n";
					}

					Label addr = (Label)this.FindControl("lbAddr");
					if (addr != null)
					{
						addr.Text = conAddr;
					}
				}
			}

			return res;
		}

		/// <summary>
		/// objKey must be an int license key; any other type throws on the cast and ends in the
		/// error box. After the application loads, the applicant page opens at 800 by 636 and its
		/// name is pushed, so InitialLoad recognises it.
		/// </summary>
		public override Result InitView(object objKey)
		{
			Result res = Result.Success;

			try
			{
				int LicApplKey = (int)objKey;

				ILicenseApplication LicApp = (ILicenseApplication)this.CompList.GetByID(m_Trade);

				LicApp.LicenseKey = LicApplKey;
				res = LicApp.LoadByKey();
				if (res.IsSuccess)
				{
					res = this.OpenWindow(this.PagePath + "/" + "LicenseFeeRefundOverpaymentApplicant.aspx", 800, 636);
					AddCurrentPage(@"LicenseFeeRefundOverpaymentApplicant.aspx");
				}
			}
			catch (Exception ex)
			{
				this.OpenErrorBox(ex);
			}
			
			return res;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Each forward move pushes the page it opens, so the top of the stack always names the
		/// current page.
		/// </summary>
		private void AddCurrentPage(string sCurrentPageUrl)
		{
			Stack pagenav = (Stack)this.GetStateValue(m_PageNav);
			if (pagenav != null)
			{
				pagenav.Push(sCurrentPageUrl);
			}
		}

		/// <summary>
		/// Pops the current page and returns the new top without removing it, so the returned page
		/// becomes current again. For example, the stack Applicant, Overpayment (top) becomes just
		/// Applicant, and "Applicant" is returned.
		/// </summary>
		private string GetPreviousPage()
		{
			string previousPage = "";
			Stack pagenav = (Stack)this.GetStateValue(m_PageNav);
			if (pagenav != null)
			{
				pagenav.Pop();
				previousPage = (string)pagenav.Peek();
			}
			return previousPage;
		}

		/// <summary>
		/// InitialLoad branches on this value, so it must match one of the page names pushed by
		/// AddCurrentPage.
		/// </summary>
		private string GetCurrentPage()
		{
			string currentPage = "";
			Stack pagenav = (Stack)this.GetStateValue(m_PageNav);
			if (pagenav != null)
			{
				currentPage = (string)pagenav.Peek();
			}
			return currentPage;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Drops all components before closing, so a reopened wizard starts from the list
		/// SetDefaultValues builds.
		/// </summary>
		public Result OnRefundOverpaymentClose()
		{	
			this.CompList.Clear();
			return this.CloseView(true);
		}

		/// <summary>
		/// Goes back only when a previous page name came back; the stack was already popped by
		/// GetPreviousPage.
		/// </summary>
		public void OnFeeRefundPrevious()
		{	
			string previousPage = "";
			string path = "";
			
			previousPage = this.GetPreviousPage();
			if (previousPage.Length > 0)
			{
				path = this.PagePath + "/" + previousPage;
				this.SetViewPage(path);
			}

		}

		/// <summary>
		/// Advances to the refund detail page unless GetSelectedApplicant reports NoDataFound; any
		/// other result code still advances, and the result is returned.
		/// </summary>
		public Result OnRefundOverpaymentApplicantNext()
		{
			Result res = Result.Success;

			res = this.GetSelectedApplicant();
			if (res.Code != Result.NoDataFound.Code)
			{
				string path = this.PagePath + "/" + "LicenseFeeRefundOverpayment.aspx";
				this.SetViewPage(path);

				AddCurrentPage(@"LicenseFeeRefundOverpayment.aspx");

			}

			return res;
		}

		/// <summary>
		/// The amount must not exceed the total of overpayments and must be at least 0.001. With a
		/// total of 50.00, both 50.00 and 0.001 pass, while 50.01 and 0 are rejected. On a
		/// rejection the message is set and Success is returned, so the user stays on the page. The
		/// accepted amount is saved as a string for the receipt.
		/// </summary>
		public Result OnFeeRefundDetailOverpaymentNext()
		{
			Result res = Result.Success;

			if (this.ValidatePageControls())
			{
				ILicenseApplication trade = (ILicenseApplication)this.CompList.GetByID(m_Trade);
				IFeeTransaction feeTran = (IFeeTransaction)this.CompList.GetByID(m_FeeTransaction);

				if (feeTran != null && trade != null)
				{
					if (feeTran.Amount > trade.Application.TotalOverpayments || feeTran.Amount < 0.001m)
					{	
						this.SetValidationMessage(@"ebRefundAmt", @"Invalid refund amount");
						return res;
					}
				}

				this.SaveStateValue(m_ActOverpayment, feeTran.Amount.ToString());

				CDRConfig cfg = (CDRConfig)ServerApplication.ConfigContext.GetConfig("CDR");
				// When approval is not required, the refund runs at once with the supervisor
				// component as stored; otherwise the supervisor page is opened and pushed.
				if ((cfg != null) && (cfg.RefundOverpaymentsRequiresApproval(trade.Application.CDRProductFamily) == false))
				{
					ISupervisorApproval supervisor = (ISupervisorApproval)this.CompList.GetByID(m_SupervisorApproval);

					res = this.PerformTheRefund(supervisor);
				}
				else
				{
					string path = this.PagePath + "/" + "LicenseFeeRefundSupervisor.aspx";
					this.SetViewPage(path);
					AddCurrentPage("LicenseFeeRefundSupervisor.aspx");
				}
			}

			return res;
		}

		/// <summary>
		/// Handles the supervisor page. A user name other than empty or a single space is loaded
		/// and must belong to an employee flagged as supervisor, and the entered password is
		/// checked against that user. Either failure sets a message and returns without refunding.
		/// </summary>
		public Result OnFeeRefund()
		{	
			Result res = Result.Success;

			bool isValid = true;

			string responsibleAccountHolder = (string)this.GetStateValue(m_ContactType);
			if (this.ValidatePageControls())
			{
				ISupervisorApproval supervisor = (ISupervisorApproval)this.CompList.GetByID(m_SupervisorApproval);
				if (supervisor != null)
				{
					if (isValid && supervisor.Supervisor.UserName.Length > 0 && supervisor.Supervisor.UserName.CompareTo(@" ") != 0)
					{	
						res = supervisor.Supervisor.Load();
						if (res.IsSuccess)
						{
							if (supervisor.Supervisor.Employee.IsSupervisor != true)
							{
								this.SetValidationMessage(@"ebUserName", @"This user name does not belong to a supervisor");
								isValid = false;
								return res;
							}
							else
							{	
								IAccessUser user = (IAccessUser) Welririx.Core.ServerApplication.NewComponent("Welririx.Core.AccessControl.AccessUser", null, this.CurrentUser);
								if (user != null)
								{	
									string enterpwd = "";
									enterpwd = (string)this.GetControlValue("ebPassword");

									user.UserName = supervisor.Supervisor.UserName;

									user.Load();
									// compare starts true, so the password message appears only
									// when ComparePassword succeeds and reports a mismatch.
									bool compare = true;

									res += user.ComparePassword(enterpwd, ref compare);
									if (res.IsSuccess && compare == false)
									{
										this.SetValidationMessage(@"ebPassword", @"Invalid Password");
										isValid = false;
										return res;
									}
								}
							}
						}
					}

					if (res.IsSuccess)
					{	
						if (isValid)
						{
							res = this.PerformTheRefund(supervisor);
						}
					}
				}
			}

			return res;
		}

		/// <summary>
		/// Links the fee transaction and the approval to the loaded application and builds the
		/// payee contact from the stored applicant key. It then asks the application to perform the
		/// refund, which fills refundTran by ref. On success, the refund key is stored in the form
		/// the receipt page casts it back to, and the receipt page is opened.
		/// </summary>
		private Result PerformTheRefund(ISupervisorApproval supervisorApproval)
		{
			Result res = Result.Success;

			ILicenseApplication trade = (ILicenseApplication)this.CompList.GetByID(m_Trade);
			IFeeTransaction feeTran = (IFeeTransaction)this.CompList.GetByID(m_FeeTransaction);
			IFee fee = (IFee)this.CompList.GetByID(m_Fee);

			ILicenseContact appl = (ILicenseContact)Welririx.Core.ServerApplication.NewComponent("Welririx.CDR.BusinessLicense.LicenseContact", null, this.CurrentUser);
			IRefundTransaction refundTran = (IRefundTransaction)Welririx.Core.ServerApplication.NewComponent("Welririx.CDR.RefundTransaction", null, this.CurrentUser);
			
			feeTran.Application.ApplicationKey = trade.Application.ApplicationKey;
			supervisorApproval.LicenseApplication = trade;

			appl.ApplicantKey = (int)this.GetStateValue(m_ApplicantKey);

				
			res = trade.RefundOverpayments(ref refundTran, appl, feeTran, supervisorApproval);
			if (res.IsSuccess)
			{
				if (this.CurrentUser.HasPurchasedServerLicense(@"CDR Billing"))
				{
					// With billing, the key stored is the application's RefundKeysBilling string;
					// without billing, it is the int refund transaction number. The receipt page
					// reads each with the matching cast.
					this.SaveStateValue(m_SaveRefundKey, trade.Application.RefundKeysBilling);
				}
				else
				{
					this.SaveStateValue(m_SaveRefundKey, refundTran.RefundTransactionNumber);
				}

				string path = this.PagePath + "/" + "LicenseFeeRefundOverpaymentReceipt.aspx";
				this.SetViewPage(path);

				AddCurrentPage(@"LicenseFeeRefundOverpaymentReceipt.aspx");
			}
			else 
			{
				// Only the seven approval-not-allowed codes produce a message box, each with its
				// own suffix. For example, APPROVAL_NOT_ALLOWED_NO_APPR_AMT gives "Overpayment
				// approval not allowed - Approval amounts are all zero." The result is then
				// replaced by the message box's result. Any other failure is returned unchanged.
				bool msgbox = false;
				string diagMsg = "Overpayment approval not allowed";

				if ((res.Code == (long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_LINE_ITEM)
					|| (res.Code == (long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_BILL_TYPE)
					|| (res.Code == (long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_APPR_LEVEL)
					|| (res.Code == (long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_APPR_LEVEL_SETUP)
					|| (res.Code == (long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_APPR_AMT)
					|| (res.Code == (long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_APPR_LEVEL_SET)
					|| (res.Code == (long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_DEF_ADJ_SETUP))
				{
					switch(res.Code)
					{
						case (long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_LINE_ITEM:
							diagMsg = diagMsg + @" - No line item setup associated.";
							break;

						case (long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_BILL_TYPE:
							diagMsg = diagMsg + @" - No bill type defined.";
							break;

						case (long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_APPR_LEVEL:
							diagMsg = diagMsg + @" - No Approval level.";
							break;

						case (long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_APPR_LEVEL_SETUP:
							diagMsg = diagMsg + @" - Approval setup not defined.";
							break;

						case (long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_APPR_AMT:
							diagMsg = diagMsg + @" - Approval amounts are all zero.";
							break;

						case (long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_APPR_LEVEL_SET:
							diagMsg = diagMsg + @" - Approval level not set.";                            
							break;

						case (long)Result.ErrorCodes.APPROVAL_NOT_ALLOWED_NO_DEF_ADJ_SETUP:
							diagMsg = diagMsg + @" - No default adjustment setup.";							
							break;
					}
					msgbox = true;
				}

				if (msgbox)
				{
					res = this.OpenMessageBox(diagMsg);
				}
			}

			return res;
		}

		/// <summary>
		/// Stores the chosen contact type and resolves the applicant key. "Licensee", in any letter
		/// case, uses the primary applicant of the application. Any other choice takes the key from
		/// the ApplicantKey cell of the selected grid rows, and with several rows selected the last
		/// one wins. A null dropdown value leaves the state untouched and returns Success.
		/// </summary>
		private Result GetSelectedApplicant()
		{
			Result res = Result.Success;

			string contactType = (string)this.GetControlValue("ddbContactType");
			if (contactType != null)
			{
				this.SaveStateValue(m_ContactType, contactType);

				if (contactType.ToUpper() == "LICENSEE")
				{
					ICommonApplication respAccntHolderApp = this.CompList.GetById<ICommonApplication>(m_Trade);
					if (respAccntHolderApp != null)
					{
						ICommonApplicant respAccntHolder = null;
						// If finding the primary applicant fails, its failure is returned and the
						// stored applicant key keeps its previous value.
						res = respAccntHolderApp.GetPrimaryApplicant(ref respAccntHolder);
						if (res.IsSuccess && respAccntHolder != null)
						{
							this.SaveStateValue(m_ApplicantKey, respAccntHolder.PrimaryKey);
						}	
					}
					else
					{
						this.SaveStateValue(m_ApplicantKey, 1);
						res = Result.NoDataFound;
					}
				}
				else
				{
                    
					string controlId = "gApplicants";						

					if (controlId != null)
					{
						GridState gridState = this.GetControlValueContaining(controlId) as GridState;
						if (gridState != null)
						{
							if (gridState.SelectedRows.Count > 0)
							{
								foreach (GridState.GridRow selRow in gridState.SelectedRows)
								{
									foreach (GridState.GridCell cell in selRow.Cells)
									{
										if (cell.Column.ID != null)
										{
											if (cell.Column.Bind.CompareTo(m_ApplicantKey) == 0)
											{
												int appKey = int.Parse(cell.Value.ToString());
                                                
												this.SaveStateValue(m_ApplicantKey, appKey);
											}
										}
									}
								}
							}
							else
							{
								// No selected row resets the key to the placeholder 1 and returns
								// NoDataFound, which stops OnRefundOverpaymentApplicantNext from
								// advancing.
								this.OpenMessageBox("There is no selected license contact");
								this.SaveStateValue(m_ApplicantKey, 1);
								
								res = Result.NoDataFound;
							}
						}
					}
				}
			}	

			return res;
		}

		/// <summary>
		/// Called when the contact type changes. It swaps the payee container the same way
		/// InitialLoad's defaults do: the read-only licensee contact for "Licensee", otherwise the
		/// additional-contacts grid with its responsible-holder column.
		/// </summary>
		public Result OnPayeeOptionSelect()
		{
			Result res = Result.Success;

			string contactType = (string)this.GetControlValue("ddbContactType");
			if (contactType != null)
			{
				if (contactType.ToUpper() == "LICENSEE")
				{
					string pagePath = "";	
					string uses = "";

					pagePath = @"Welririx.Resources.ContactReadOnlyApplet";
					uses = @"LicenseApplication.Licensee.ContactKey";

					res = this.ChangeContainerChild("uccPayeeSwap", null, pagePath, uses, false, new object[] { false, false});						
				}
				else
				{	
					this.SwapView("uccPayeeSwap", PagePath + "/LicenseFeeAdditionalContacts.ascx");

					ICommonApplication respAccntHolderApp = this.CompList.GetById<ICommonApplication>(m_Trade);

					Grid gridApplicants = this.FindControl<Grid>("gApplicants");
					if (gridApplicants != null)
					{	
						ICommonApplicant respAccntHolder = null;
						res = this.SelectAndGetResponsibleAccountHolder(respAccntHolderApp, gridApplicants, out respAccntHolder);
						if (res.IsSuccess)
						{
							res = this.ShowHideRespAccountHolderGridColumn(gridApplicants, respAccntHolderApp.CommonApplicationType, null, @"gcRespAccountHolder");
						}
					}
				}
			}
			return res;
		}

		/// <summary>
		/// Grid selection needs no work here; GetSelectedApplicant reads the selected rows from the
		/// grid state when Next is pressed.
		/// </summary>
		public Result OngApplicantsSelect()
		{
			return Result.Success;
		}
		#endregion
	}
}
