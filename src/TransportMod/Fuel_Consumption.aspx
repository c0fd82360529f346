<%@ Page Title="" Language="C#" MasterPageFile="~/TransportMod/TransportSubSiteMaster.master"
    AutoEventWireup="true" CodeFile="Fuel_Consumption.aspx.cs" Inherits="Fual_Consumption"
    EnableEventValidation="false" MaintainScrollPositionOnPostBack="true" %>

<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="asp" %>
<%@ Register Assembly="FarPoint.Web.Spread" Namespace="FarPoint.Web.Spread" TagPrefix="FarPoint" %>
<%@ Register Src="~/Usercontrols/PrintMaster.ascx" TagName="printmaster" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="Server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">
    <asp:ScriptManager ID="ScriptManager1" runat="server">
    </asp:ScriptManager>
    <link href="Styles/css/Style.css" rel="Stylesheet" type="text/css" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <div style="top: 70px; position: absolute;">
                <div>
                    <asp:Panel ID="Panel2" runat="server" BackImageUrl="~/Menu/Top Band-2.jpg" Style="position: absolute;
                        width: 1020px; height: 21px; margin-bottom: 0px; top: 8px; left: 10px;">
                        <asp:Label ID="Label2" runat="server" Text="Fuel Consumption Report" Font-Bold="True"
                            Font-Names="Book Antiqua" Font-Size="Medium" ForeColor="White" Style="color: White;
                            font-family: Book Antiqua; font-size: medium; font-weight: bold; position: absolute;
                            left: 415px;"></asp:Label>
                    </asp:Panel>
                </div>
            </div>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <br />
            <table style="border-style: solid; border-color: gray; border-width: 1px; margin-left: 10px;
                margin-top: 42px;">
                <tr>
                    <td style="width=200px;">
                        <asp:Label ID="lblvehicleid" runat="server" Text="Vehicle ID" Font-Bold="True" Font-Size="Medium"
                            Font-Names="Book Antiqua"></asp:Label>
                    </td>
                    <td style="width=200px;">
                        <asp:UpdatePanel ID="UpdatePanel9" runat="server">
                            <ContentTemplate>
                                <asp:TextBox ID="txt_vech" runat="server" CssClass="textbox  textbox1 txtheight3"
                                    Width="165px" ReadOnly="true" Text="-- Select--"></asp:TextBox>
                                <asp:Panel ID="Panel6" runat="server" BackColor="White" BorderColor="Black" BorderStyle="Solid"
                                    BorderWidth="2px" CssClass="multxtpanel" Height="250px" Width="120px" Style="position: absolute;">
                                    <asp:CheckBox ID="vehiclecheck" runat="server" Text="Select All" AutoPostBack="True"
                                        OnCheckedChanged="vehiclecheck_CheckedChanged" />
                                    <asp:CheckBoxList ID="vehiclechecklist" runat="server" AutoPostBack="True" OnSelectedIndexChanged="vehiclechecklist_SelectedIndexChanged">
                                    </asp:CheckBoxList>
                                </asp:Panel>
                                <asp:PopupControlExtender ID="PopupControlExtender8" runat="server" TargetControlID="txt_vech"
                                    PopupControlID="Panel6" Position="Bottom">
                                </asp:PopupControlExtender>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </td>
                    <td>
                        <asp:CheckBox ID="Chkdate" runat="server" />
                    </td>
                    <td>
                        <asp:Label ID="lblfromdate" runat="server" Text="From Date" Font-Bold="True" Font-Size="Medium"
                            Font-Names="Book Antiqua"></asp:Label>
                    </td>
                    <td>
                        <asp:TextBox ID="txtfromdate" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                            Font-Size="Medium" Height="24px" Width="92px" AutoPostBack="True" OnTextChanged="txtfromdate_TextChanged"></asp:TextBox>
                        <asp:CalendarExtender ID="CalendarExtender2" runat="server" Format="dd/MM/yyyy" TargetControlID="txtfromdate">
                        </asp:CalendarExtender>
                    </td>
                    <td>
                        <asp:Label ID="lbltodate" runat="server" Text="To Date" Font-Bold="True" Font-Size="Medium"
                            Font-Names="Book Antiqua"></asp:Label>
                    </td>
                    <td>
                        <asp:TextBox ID="txttodate" runat="server" Font-Bold="True" Font-Names="Book Antiqua"
                            Font-Size="Medium" Height="24px" Width="92px" AutoPostBack="True" OnTextChanged="txttodate_TextChanged"></asp:TextBox>
                        <asp:CalendarExtender ID="CalendarExtender1" runat="server" Format="dd/MM/yyyy" TargetControlID="txttodate">
                        </asp:CalendarExtender>
                    </td>
                    <td style="width: 30px;">
                    </td>
                    <td>
                        <asp:UpdatePanel ID="btngoUpdatePanel" runat="server">
                            <ContentTemplate>
                                <asp:Button ID="btnMainGo" runat="server" Text="Go" Font-Bold="True" Font-Names="Book Antiqua"
                                    Font-Size="Medium" OnClick="btnMainGo_Click" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </td>
                </tr>
            </table>
            <br />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td style="margin-left: 100px">
                        <FarPoint:FpSpread ID="Fp_Fuel" runat="server" BorderColor="Black" BorderStyle="Solid"
                            BorderWidth="1px" Height="200px" Width="800px">
                            <CommandBar BackColor="Control" ButtonFaceColor="Control" ButtonHighlightColor="ControlLightLight"
                                ButtonShadowColor="ControlDark" ButtonType="PushButton">
                            </CommandBar>
                            <Sheets>
                                <FarPoint:SheetView SheetName="Sheet1">
                                </FarPoint:SheetView>
                            </Sheets>
                        </FarPoint:FpSpread>
                    </td>
                </tr>
                <tr>
                    <td>
                        <asp:Label ID="errmsg" runat="server" ForeColor="Red" Font-Size="Medium"></asp:Label>
                    </td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <br />
            <table>
                <tr>
                    <td>
                        <asp:UpdatePanel ID="btnprintupdatepanel" runat="server">
                            <ContentTemplate>
                                <asp:Button ID="btnprintmaster" runat="server" Text="Print" Font-Names="Book Antiqua"
                                    Font-Size="Medium" Font-Bold="True" OnClick="btnprintmaster_Click" />
                                <uc1:printmaster ID="Printcontrol" runat="server" Visible="false" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                        <asp:CheckBox ID="cbhourwise" runat="server" Text="Hourwise" Font-Bold="True" Font-Names="Book Antiqua"
                            Font-Size="Medium" Visible="false" />
                    </td>
                </tr>
            </table>
        </ContentTemplate>
    </asp:UpdatePanel>
    <center>
        <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="btngoUpdatePanel">
            <ProgressTemplate>
            </ProgressTemplate>
        </asp:UpdateProgress>
        <asp:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="UpdateProgress1"
            PopupControlID="UpdateProgress1">
        </asp:ModalPopupExtender>
    </center>
    <center>
        <asp:UpdateProgress ID="UpdateProgress3" runat="server" AssociatedUpdatePanelID="btnprintupdatepanel">
            <ProgressTemplate>
            </ProgressTemplate>
        </asp:UpdateProgress>
        <asp:ModalPopupExtender ID="ModalPopupExtender3" runat="server" TargetControlID="UpdateProgress3"
            PopupControlID="UpdateProgress3">
        </asp:ModalPopupExtender>
    </center>
</asp:Content>
