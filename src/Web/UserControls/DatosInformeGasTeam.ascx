<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="DatosInformeGasTeam.ascx.cs" Inherits="Web.UserControls.DatosInformeGasTeam" %>
<ej:Grid ID="gridOperacionesTerminadasTipoOperacion" runat="server" OnServerExcelExporting="gridOperacionesTerminadasTipoOperacion_ServerExcelExporting" />
