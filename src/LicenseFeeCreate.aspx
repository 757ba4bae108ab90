<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeCreate" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="Groupbox2" runat="server" />
<wx:GroupBox id="Groupbox3" runat="server" />
<wx:EditBox id="ebFeeGroup" runat="server" Bind="Fee.FeeGroup" Handler="OnFeeGroupPopup" />
<wx:EditBox id="ebFeeDescription" runat="server" Bind="Fee.FeeDescription" Handler="OnFeeDescPopup" />
<wx:EditBox id="ebFeeCode" runat="server" Bind="Fee.FeeCode" />
<wx:EditBox id="ebQtyDecVal" runat="server" Bind="Fee.Quantity" Handler="OnQtyChange" />
<wx:EditBox id="ebValueDecVal" runat="server" Bind="Fee.Value" Handler="OnValueChange" />
<wx:EditBox id="ebFeeAmount" runat="server" Bind="Fee.TotalAmount" />
<wx:DropDownBox id="ddbWaive" runat="server" Handler="OnWaivedDropDownSelectionChanged" Value="None">
  <wx:DropDownItem id="ddiNone" runat="server" Value="None" Text="Do not waive" />
  <wx:DropDownItem id="ddiWaive" runat="server" Value="Waive" Text="Waive" />
  <wx:DropDownItem id="ddiWaiveHide" runat="server" Value="WaiveHide" Text="Waive and hide" />
</wx:DropDownBox>
<wx:CheckBox id="cbWaived" runat="server" Handler="OnWaivedCheckboxChange" />
<wx:CheckBox id="cbLien" runat="server" />
<wx:HTMLComments id="hcComments" runat="server" Bind="Fee.Comment" />
<wx:NavigationBar id="NavigationBar1" runat="server">
  <wx:Button id="btnSave" runat="server" Text="Save" Handler="OnLicFeeCreate" />
  <wx:Button id="btnSaveClose" runat="server" Text="Save and Close" Handler="OnSaveAndClose" />
  <wx:Button id="btnClose" runat="server" Text="Close" Handler="CloseLicFeeCreateWindow" />
</wx:NavigationBar>
