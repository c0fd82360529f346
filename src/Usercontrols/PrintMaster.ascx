<%@ Control Language="C#" AutoEventWireup="true" CodeFile="PrintMaster.ascx.cs" Inherits="Usercontrols_PrintMaster" %>
<div id="printarea">
    <asp:Label ID="lbltitle" runat="server" Font-Bold="True" Font-Names="Book Antiqua" Font-Size="Large"></asp:Label>
    <asp:Table ID="tblprint" runat="server" GridLines="Both" CellPadding="3" Font-Names="Book Antiqua" Font-Size="Small">
    </asp:Table>
    <asp:Label ID="lblpage" runat="server" Font-Names="Book Antiqua" Font-Size="Small"></asp:Label>
</div>
