<%@ Page Language="C#" Inherits="Welririx.CDR.BusinessLicense.LicenseFeeSupervisor" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupBox id="gbFeeSupervisor" runat="server" />
<wx:GroupBox id="gbComments" runat="server" />
<wx:EditBox id="ebUserName" runat="server" />
<wx:EditBox id="ebPassword" runat="server" />
<wx:HTMLComments id="HTMLSupervisorComments" runat="server" />
<wx:Grid id="gEscrowAccount" runat="server">

</wx:Grid>
<wx:NavigationBar id="nbFeeSupervisor" runat="server">

</wx:NavigationBar>
