<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeWaiveGrid" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="GroupBox1" runat="server" />
<wx:Grid id="gFeeWaiveGrid" runat="server" Handler="OnFeeSelect">
  <wx:GridColumn id="ApplicationFeeKey" runat="server" Bind="Fee.ApplicationFeeKey" />
  <wx:GridColumn id="FeeDescription" runat="server" />
  <wx:GridColumn id="FeeCode" runat="server" />
  <wx:GridColumn id="TotalAmount" runat="server" Bind="Fee.TotalAmount" />
  <wx:GridColumn id="AmountDue" runat="server" />
  <wx:GridColumn id="TotalUnpaidPenaltyAmount" runat="server" InternalColumnID="TotalUnpaidPenaltyAmount" />
</wx:Grid>
<wx:EditBox id="ebTotalSelectedFees" runat="server" />
<wx:EditBox id="ebWaiveComment" runat="server" />
<wx:CheckBox id="cbHideInApplication" runat="server" />
<wx:NavigationBar id="nbTradeFeeWaive" runat="server">
  <wx:Button id="btnWaive" runat="server" Text="Waive" Handler="OnFeeWaive" />
  <wx:Button id="btnWaivePenalty" runat="server" Text="Waive Penalty" Handler="OnWaiveLineItemPenalty" />
  <wx:Button id="btnClose" runat="server" Text="Close" Handler="OnFeeWaiveClose" />
</wx:NavigationBar>
