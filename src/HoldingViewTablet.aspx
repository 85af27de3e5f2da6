<%@ Page Language="C#" AutoEventWireup="true" CodeFile="HoldingViewTablet.aspx.cs" Inherits="HoldingPortfolio" %>
<%@ Register Src="~/UserControls/PortfolioNavigator.ascx" TagName="PortfolioNavigator" TagPrefix="uc1" %>
<%@ Register Assembly="FTWebControl" Namespace="FTWebControl" TagPrefix="cc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
    <link id="lnkCss" runat="server" rel="Stylesheet" href="../CSS/Portfolio.css" type="text/css" />
    <script type="text/javascript" src="<%= JSFolder %>jquery.js"></script>
    <script type="text/javascript" src="<%= JSFolder %>NetPosition.js"></script>
    <script type="text/javascript" src="<%= JSFolder %>registrationJS.js"></script>
    <script type="text/javascript" src="<%= JSFolder %>Portfolio.js"></script>
    <script type="text/javascript" language="javascript" src="<%= JSFolder %>Constants.js"></script>
    <script type="text/javascript" language="javascript" src="<%= JSFolder %>Global.js"></script>
    <script language="javascript" src="<%= JSFolder %>jquery.simplemodal.js" type="text/javascript"></script>
    <script type="text/javascript" language="javascript" src="<%= JSFolder %>Function.js"></script>
    <script type="text/javascript">
        $(function () {
            var divObj = document.getElementById('<%= Div.ClientID %>');
            var divGrid = document.getElementById('<%= GridView1.ClientID %>');

            if (divObj != null && divGrid != null) {

                if (divGrid.offsetHeight != 0) 
                {
                    fixHeader('<%= GridView1.ClientID %>');
                }
                else 
                {
                    RelaodPortfolio();
                }
                
            }
            HidePopUpHeader('<%= LORVETRO.GenericBL.ConfigManager.MY_PORTFOLIO %>');

            if (document.getElementById("PopUpOrFrame").value == 'FRAME')
                document.getElementById("tphdr").style.display = 'none';
            else
                document.getElementById("tphdr").style.display = 'block';
        });
    </script>
</head>
<body >
    <div style="display:none" id="ocDiv" runat="server" class="subscriber ocResponse"></div>
    <form id="form1" runat="server">     
    <div id="divMenu" class="boxP">
        <div id="tphdr" class="bgColr1 pfheader">
            <table id="tblhdr" cellspacing="0" cellpadding="0" width="100%" border="0">
                <tr>
                    <td>
                        <asp:Label CssClass="fsX txtbd txtColr1 pL5" ID="PortfolioHeaderLabel" runat="server" Visible="false"></asp:Label>
                    </td>
                    <td class="txtRt pA2">
                        <asp:Image ID="ClientLogoImage" runat="server" />
                    </td>
                </tr>
            </table>   
        </div>
        <div class="tablebg">
            <div id="divButton">
                <table cellspacing="0" cellpadding="0" width="100%" class = "pfnavtable"> 
                   <tr valign="middle">
                       <td>
                           <uc1:PortfolioNavigator ID="PFMenu" runat="server" />
                       </td>
                       <td class="txtRt pR6">
                           <cc1:FTWebButton ID="RefreshImageButton" runat="server" CssClass="Altbtn" Text="Refresh" CausesValidation="false" OnClick="RefreshImageButton_Click" />
                       </td>
                   </tr>          
                </table>
            </div>
            
  
            <div id="Div" runat="server" class="pfdatadiv">
               <asp:Label ID="NoDataLabel" runat="server" CssClass="ff fs11"></asp:Label>
               <asp:GridView ShowFooter="true" ID="GridView1" runat="server" AutoGenerateColumns="false" GridLines="None"
                    EmptyDataText="No Stocks Found" CellSpacing="1" CellPadding="0" CssClass="pfgrdview"
                    OnRowDataBound="GridView1_RowDataBound">
                    <HeaderStyle CssClass="grdHead fs12 ff " />
                    <FooterStyle CssClass="GVFixedFooter" />
                    <FooterStyle CssClass="grdFooter ff fs11" />
                    <RowStyle CssClass="grdRows ff fs11" />
                    <AlternatingRowStyle CssClass="grdAltRows ff fs11" />
                    <Columns>
                        <asp:TemplateField ItemStyle-HorizontalAlign="Left" HeaderText="Company Name" HeaderStyle-CssClass="txtLf">
                            <ItemTemplate>
                            <table>
                                <tr><td class="fs12 txtColr2 txtbd"><asp:Label ID="companyNameLabel" runat="server" Text='<%# Bind("CompanyName") %>'></asp:Label></td></tr>
                                <tr><td class="fs11 ff"><asp:Label ID="ExchangeLabel" runat="server" Text='<%# Bind("Exchange") %>'></asp:Label></td></tr>
                            </table>
                        </ItemTemplate>
                            <HeaderStyle CssClass="col1Holding txtLf" />
                            <ItemStyle CssClass="col1Holding" />
                            <FooterStyle CssClass="col1Holding" />
                        </asp:TemplateField>
                        <asp:TemplateField ItemStyle-HorizontalAlign="Right" HeaderText="LTP &amp; Change">
                            <ItemTemplate>
                            <table>
                                <tr>
                                    <td colspan="3" class="fs14 ff txtbd txtRt"><asp:Label ID="LastTradedPriceLabel" runat="server" Text='<%# Bind("LastTradedPrice") %>'></asp:Label></td>
                                    <td><asp:Image ID="ImageLabel" runat="server" /></td>
                                </tr>
                                <tr>
                                    <td class="fs11 ff"><asp:Label ID="ActualChangeLabel" runat="server" Text='<%# Bind("ActualChange") %>'></asp:Label></td>
                                    <td class="fs11 ff">(</td>
                                    <td class="fs11 ff"><asp:Label ID="PercentChangeLabel" runat="server" Text='<%# Bind("PercentChange") %>'></asp:Label></td>
                                    <td class="fs11 ff txtRt">%)</td>
                                </tr>
                            </table>
                        </ItemTemplate>
                            <HeaderStyle CssClass="col2Holding txtRt" />
                            <ItemStyle CssClass="col2Holding" />
                            <FooterStyle CssClass="col2Holding" />
                        </asp:TemplateField>
                        <asp:TemplateField ItemStyle-HorizontalAlign="Right" HeaderText="Qty">
                            <ItemTemplate>
                            <table>
                                <tr><td class="fs12 ff txtColr2"><asp:Label ID="QuantityLabel" runat="server" Text='<%# Bind("Quantity") %>'></asp:Label></td></tr>
                                <tr><td>&nbsp;</td></tr>
                            </table>
                        </ItemTemplate>
                            <HeaderStyle CssClass="col3Holding txtRt" />
                            <ItemStyle CssClass="col3Holding" />
                            <FooterStyle CssClass="col3Holding" />
                        </asp:TemplateField>
                        <asp:TemplateField ItemStyle-HorizontalAlign="Right" HeaderText="Avg Buy Price">
                            <ItemTemplate>
                            <table>
                                <tr><td class="fs12 ff txtbd"><asp:Label ID="AverageBuyPriceLabel" runat="server" Text='<%# Bind("AveragePrice") %>'></asp:Label></td></tr>
                                <tr><td>&nbsp;</td></tr>
                            </table>
                        </ItemTemplate>
                            <HeaderStyle CssClass="col4Holding txtRt" />
                            <ItemStyle CssClass="col4Holding" />
                            <FooterStyle CssClass="col4Holding" />
                        </asp:TemplateField>
                        <asp:TemplateField ItemStyle-HorizontalAlign="Right" HeaderText="Current Mkt. Value &lt;br/&gt; Investment Cost">
                            <ItemTemplate>
                            <table>
                                <tr><td class="fs12 ff txtbd"><asp:Label ID="CurrentMarketValueLabel" runat="server" Text='<%# Bind("CurrentMarketValue") %>'></asp:Label></td></tr>
                                <tr><td class="fs11 ff txtRt"><asp:Label ID="InvestmentCostLabel" runat="server" Text='<%# Bind("InvestmentCost") %>'></asp:Label></td></tr>
                            </table>
                        </ItemTemplate>
                            <HeaderStyle CssClass="col5Holding txtRt" />
                            <ItemStyle CssClass="col5Holding" />
                            <FooterStyle CssClass="col5Holding" />
                        </asp:TemplateField>
                        <asp:TemplateField ItemStyle-HorizontalAlign="Right" HeaderText="Unrealized &lt;br/&gt;Gain/ Loss">
                            <ItemTemplate>
                            <table>
                                <tr><td colspan="2" class="fs12 ff txtbd"><asp:Label ID="UnrealizedGainLossLabel" runat="server" Text='<%# Bind("UnrealizedGainLoss") %>'></asp:Label></td></tr>
                                <tr><td class="fs11 ff"><asp:Label ID="PercentUnrealizedLabel" runat="server" Text='<%# Bind("PercentUnrealized") %>'></asp:Label></td><td>%</td></tr>
                            </table>
                        </ItemTemplate>
                            <HeaderStyle CssClass="col6Holding txtRt" />
                            <ItemStyle CssClass="col6Holding" />
                            <FooterStyle CssClass="col6Holding" />
                        </asp:TemplateField>
                        <asp:TemplateField ItemStyle-HorizontalAlign="Right" HeaderText="Day's Gain/Loss">
                            <ItemTemplate>
                            <table>
                                <tr><td class="fs12 ff txtbd"><asp:Label ID="DailyGainLossLabel" runat="server" Text='<%# Bind("DailyGainLoss") %>'></asp:Label></td></tr>
                                <tr><td>&nbsp;</td></tr>
                            </table>
                        </ItemTemplate>
                            <HeaderStyle CssClass="col7Holding txtRt" />
                            <ItemStyle CssClass="col7Holding" />
                            <FooterStyle CssClass="col7Holding" />
                        </asp:TemplateField>
                    </Columns>
               </asp:GridView>
            </div>
            <div id="divDis">
                 <asp:HyperLink ID="lnkDisclaimer" runat="server" CssClass="ff txtColr2 fs11" Text="*Disclaimer :" NavigateUrl="#" Target="_blank" rel="noreferrer noopener"></asp:HyperLink>                                       
            </div>
            <input type="hidden" id="PopUpOrFrame" runat="server" />
        </div>
    </div>
    </form>
    
</body>
</html>
