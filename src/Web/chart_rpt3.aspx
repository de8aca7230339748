<%@ Page Language="C#" Inherits="CHART_RPT3" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>請修占比統計</title>
</head>
<body>
<form id="form1" runat="server">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<dx:ASPxPageControl ID="ASPxPageControl1" runat="server">
    門市 <dx:ASPxComboBox ID="cbNO_STORE" runat="server" DataSourceID="edsPOS_storedat" DataTextField="STORE" DataValueField="STORE" />
    日期 <dx:ASPxDateEdit ID="deBEGDT" runat="server" /> ~ <dx:ASPxDateEdit ID="deENDDT" runat="server" />
    <dx:ASPxButton ID="btnQUERY" runat="server" Text="查詢" OnClick="btnQUERY_Click" />
    <asp:Panel ID="Panel7" runat="server">
        統計類別 <dx:ASPxComboBox ID="cbSORT" runat="server">
            <asp:ListItem>問題分類統計</asp:ListItem>
            <asp:ListItem>請修狀態統計</asp:ListItem>
            <asp:ListItem>維修期限已過期統計</asp:ListItem>
        </dx:ASPxComboBox>
    </asp:Panel>
    <asp:Panel ID="Panel8" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
        <dx:ASPxPanel ID="ASPxPanel2" runat="server">
            <asp:Panel ID="Panel5" runat="server"><dxchart:WebChartControl ID="WebChartControl2" runat="server" /></asp:Panel>
            <dx:ASPxLabel ID="ASPxLabel2" runat="server" Text="請修占比統計" />
        </dx:ASPxPanel>
    </ContentTemplate></asp:UpdatePanel>
    <dx:ASPxButton ID="btnQUERY0" runat="server" Text="條件查詢" />
    <dx:ASPxLabel ID="labNO_STORE" runat="server" />
    <dx:ASPxLabel ID="labBEGDT" runat="server" />
    <dx:ASPxLabel ID="labSORT" runat="server" />
    <dx:ASPxPopupControl ID="ASPxPopupControl1" runat="server">
        <asp:Panel ID="Panel6" runat="server">
            門市 <dx:ASPxComboBox ID="cbNO_STORE0" runat="server" DataSourceID="edsPOS_storedat" DataTextField="STORE" DataValueField="STORE" />
            統計類別 <dx:ASPxComboBox ID="cbSORT0" runat="server">
                <asp:ListItem>問題分類統計</asp:ListItem>
                <asp:ListItem>請修狀態統計</asp:ListItem>
                <asp:ListItem>維修期限已過期統計</asp:ListItem>
            </dx:ASPxComboBox>
            日期 <dx:ASPxDateEdit ID="deBEGDT0" runat="server" /> ~ <dx:ASPxDateEdit ID="deENDDT0" runat="server" />
            <dx:ASPxButton ID="btnOK" runat="server" Text="確定" OnClick="btnOK_Click" />
        </asp:Panel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <dx:ASPxPanel ID="ASPxPanel3" runat="server" />
        </ContentTemplate></asp:UpdatePanel>
    </dx:ASPxPopupControl>
    <%-- No view state: Mono's SqlDataSource fails to load that of SelectParameters, which the page sets anew on each query. --%>
    <asp:SqlDataSource ID="SqlDataSource3" runat="server" EnableViewState="false" OnSelecting="SqlDataSource3_Selecting"
        ConnectionString="<%$ ConnectionStrings:HQConnectionString %>"
        ProviderName="<%$ ConnectionStrings:HQConnectionString.ProviderName %>" />
    <asp:EntityDataSource ID="edsPOS_storedat" runat="server" ConnectionString="name=HQConnectionString"
        EntitySetName="POS_storedat" Select="it.NO_STORE + ';' + it.NM_STORE AS STORE" />
</dx:ASPxPageControl>
</form>
</body>
</html>
