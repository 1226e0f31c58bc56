<%@ Page Title="Informe" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="Web._Default" %>
<%@ Register Src="~/UserControls/DatosInformeGasTeam.ascx" TagPrefix="uc" TagName="DatosInformeGasTeam" %>

<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:ObjectDataSource ID="odsTeams" runat="server" TypeName="Web._Default" SelectMethod="GetTeams" />
    <ej:DropDownList ID="ddlTeam" runat="server" DataSourceID="odsTeams" DataTextField="Nombre" DataValueField="Id" />
    <ej:Button ID="btnGenerarInforme" runat="server" Text="Generar informe" OnClick="btnGenerarInforme_Click" />
    <asp:ValidationSummary ID="modelStateError" runat="server" />
    <ej:WaitingPopup ID="target" runat="server" />
    <ej:Tab ID="tabTeams" runat="server" />
    <ej:ListBox ID="lbCiudades" runat="server" DataSourceID="odsTeams" DataTextField="Nombre" DataValueField="Id" AutoPostBack="true" OnValueSelect="lbCiudades_ValueSelect" />
    <uc:DatosInformeGasTeam ID="DatosInformeGasTeam" runat="server" />
</asp:Content>
