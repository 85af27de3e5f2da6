<%@ Control Language="C#" ClassName="PortfolioNavigator" %>
<%-- Moves between the holdings, today's and the combined portfolio; the page marks the one it shows. --%>
<script runat="server">
    public string CurrentPage { get; set; }
</script>
<asp:Button ID="lnkHoldingPortfolio" runat="server" Text="Holding" CausesValidation="false" />
<asp:Button ID="lnkTodaysPortfolio" runat="server" Text="Today's" CausesValidation="false" />
<asp:Button ID="lnkCombinedPortfolio" runat="server" Text="Combined" CausesValidation="false" />
