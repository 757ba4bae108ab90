<%@ Control Language="C#" Inherits="System.Web.UI.UserControl" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:Grid id="gApplicants" runat="server" Handler="OngApplicantsSelect">
  <wx:GridColumn id="ApplicantKey" runat="server" Bind="ApplicantKey" />
  <wx:GridColumn id="Name" runat="server" />
  <wx:GridColumn id="Role" runat="server" />
  <wx:GridColumn id="gcRespAccountHolder" runat="server" />
</wx:Grid>
