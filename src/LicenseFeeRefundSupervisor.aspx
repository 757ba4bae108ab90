<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeRefundSupervisor" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="gbFeeRefundSupervisor" runat="server" />
<wx:GroupBox id="gbComments" runat="server" />
<wx:EditBox id="ebUserName" runat="server" Bind="SupervisorApproval.Supervisor.UserName" />
<wx:EditBox id="ebPassword" runat="server" />
<wx:HTMLComments id="HTMLSupervisorComments" runat="server" Bind="SupervisorApproval.Comments" />
<wx:NavigationBar id="nbFeeRefundSupervisor" runat="server">
  <wx:Button id="btnPrevious" runat="server" Text="Previous" Handler="OnFeeRefundPrevious" />
  <wx:Button id="btnRefund" runat="server" Text="Refund" Handler="OnFeeRefund" />
</wx:NavigationBar>
