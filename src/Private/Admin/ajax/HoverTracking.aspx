<%@ Page Language="C#" AutoEventWireup="true" Src="HoverTracking.aspx.cs" Inherits="ajax_HoverTracking" %>
<div id="divResult" runat="server"></div>
