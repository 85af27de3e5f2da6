/*
 * Shows the logged-in user's stock holdings in a grid with a totals footer. Page_Load sets
 * headers, labels and links on every request; on the first request it also marks the menu, picks
 * popup or frame mode from the query string, and calls LoadPortfolio. LoadPortfolio sends a
 * request through Reports and, only when that returns "Y", fetches the stock table and binds it to
 * GridView1, or else shows the no-data label. Binding raises GridView1_RowDataBound once per row:
 * data rows are rounded, colored and added to the page's running total fields, and the footer row,
 * bound after the data rows, writes those totals. The refresh button runs LoadPortfolio again on
 * postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using System.Drawing;
using FTWebControl;
using LORVETRO;
using LORVETRO.GenericBL;
using LORVETRO.TradingBL;

public partial class HoldingPortfolio : LORVETRO.BasePage
{

    #region Declare object

    /// <summary>
    /// Filled from the session by LoadPortfolio and read there for every connection string and id
    /// passed to Reports.
    /// </summary>
    User objUser = null;
    /// <summary>
    /// Running totals are filled while data rows bind and read when the footer binds. They start at
    /// zero because each request gets a new page object.
    /// </summary>
    double totalQty = 0;
    double totalCrntMktVal = 0;
    double totalInvstCost = 0;
    double totalDailyGL = 0;
    double totalDailyGLPer = 0;
    double totalGL = 0;
    /// <summary>
    /// Stays null when no user is logged in or the request call does not return "Y", which sends
    /// LoadPortfolio down the no-data path.
    /// </summary>
    DataTable dt;
    #endregion

    /// <summary>
    /// Headers are set by column position on every request, postbacks included, so columns 0 to 6
    /// must keep this order.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        RefreshImageButton.ImageUrl = CachedSkinFolder + SkinConst.IMG_REFRESH_ALT_SKIN;
        NoDataLabel.Text = NO_DATA_FOR_SELECTED_COMBO;
        GridView1.Columns[0].HeaderText = COMPANY_NAME;
        GridView1.Columns[1].HeaderText = LTP_CHANGE;
        GridView1.Columns[2].HeaderText = QTY;
        GridView1.Columns[3].HeaderText = AVG_BUY_PRICE;
        GridView1.Columns[4].HeaderText = MKT_VAL_INVST_COST;
        GridView1.Columns[5].HeaderText = UNREALIZED_GAIN_LOSS;
        GridView1.Columns[6].HeaderText = DAYS_GAIN_LOSS;
        GridView1.Columns[1].FooterStyle.Height = new System.Web.UI.WebControls.Unit(20);
        // Read again further down to set the disclaimer link on every request.
        disclaimerURL = LORVETRO.GenericBL.ConfigManager.PORTFOLIO_DISCLAIMER;
        ClientLogoImage.ImageUrl = CachedSkinFolder + "General/bg_clientlogo.png";
        // The grid and the no-data label start hidden on every request; LoadPortfolio shows the
        // one that applies.
        GridView1.Visible = false;
        NoDataLabel.Visible = true;
        if (!IsPostBack)
        {
            PFMenu.CurrentPage = "TabletHoldingView";
        }
        // On a postback that does not go through LoadPortfolio, this leaves both the grid and the
        // no-data label hidden.
        NoDataLabel.Visible = false; 
        lnkDisclaimer.NavigateUrl = disclaimerURL;

        if (!this.Page.IsPostBack)
        {
            // Either key being present, even with an empty value, gives POPUP.
            if (Request.QueryString["MenuId"] != null || Request.QueryString["FromSL"] != null)
            {
                PopUpOrFrame.Value = "POPUP";
            }
            else
            {
                PopUpOrFrame.Value = "FRAME";
            }
            this.PortfolioHeaderLabel.Text = LORVETRO.GenericBL.ConfigManager.MY_PORTFOLIO;
            // On the first request this replaces the skin logo set at the top of Page_Load; on
            // postbacks the skin logo stays.
            this.ClientLogoImage.ImageUrl = LORVETRO.BasePage.IMAGESFolder + "clientlogoP.gif";
            lnkDisclaimer.Text = LORVETRO.GenericBL.ConfigManager.PORTFOLIO_DISCLAIMER_TITLE;
            lnkDisclaimer.NavigateUrl = LORVETRO.GenericBL.ConfigManager.PORTFOLIO_DISCLAIMER;


            ((Button)PFMenu.FindControl("lnkHoldingPortfolio")).CssClass = "Selectedbtn";
            ((Button)PFMenu.FindControl("lnkTodaysPortfolio")).CssClass = "btn";
            ((Button)PFMenu.FindControl("lnkCombinedPortfolio")).CssClass = "btn";

            LoadPortfolio();
        }
    }

    private void LoadPortfolio()
    {
        objUser = SessionManager.GetLoggedinUser;
        


        try
        {
            // Checks the same session property that objUser was just read from, so objUser is
            // non-null inside this block.
            if (SessionManager.GetLoggedinUser != null)
            {
                int SegmentId = 1;
                int OrderId = 0;
                // The stock table is fetched only when this call returns exactly "Y"; any other
                // answer leaves dt unchanged.
                if (Reports.GenerateRMSQSRequest(objUser.UserInfo.OMConString, objUser.UserId, objUser.GroupId, objUser.UserCode, objUser.GroupCode, 4, objUser.UserInfo.RMSMsmqpath, objUser.ManagerVersion) == "Y")
                {
                    dt = LORVETRO.TradingBL.Reports.GetStockView(objUser.UserInfo.OMConString, objUser.UserId, objUser.GroupId, OrderId, string.Empty, string.Empty, objUser.ManagerVersion, objUser.UserInfo.OFConString, SegmentId);
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure is rethrown wrapped with the page name, so the grid and label code below
            // does not run.
            throw new Exception("HoldingPortfolio", ex);
        }

        // An empty table is treated the same as no table and shows the no-data text.
        if (dt != null && dt.Rows.Count > 0)
        {
            GridView1.DataSource = dt;
            GridView1.DataBind();
            GridView1.Visible = true;
        }
        else
        {
            
            NoDataLabel.Text = "No Stocks Available";
            NoDataLabel.Visible = true;
        }

        // The scroll handler is attached whether or not data was found, and it gets the grid's
        // client id.
        Div.Attributes.Add("onscroll", "setonScroll\t(this,'" + GridView1.ClientID + "');");
    }

    #region GridView events

    /// <summary>
    /// Formats each data row, totals its values into the page fields, and writes those totals into
    /// the footer cells.
    /// </summary>
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // RowIndex counts data rows from zero, so the first, third and fifth rows get grdRows.
            // In the browser the header is row 0, so there those rows have odd indexes.
            e.Row.CssClass = (e.Row.RowIndex % 2 == 0) ? "grdRows" : "grdAltRows";
            // Hovering replaces every class, pfitem included; the mouse-out handler puts back the
            // same pair the server gave the row.
            e.Row.Attributes.Add("onmouseover", "javascript:this.className = 'grdhighlight';");
            e.Row.Attributes.Add("onmouseout", "javascript:this.className=((this.rowIndex % 2==1) ? 'grdRows pfitem':'grdAltRows pfitem');");
            e.Row.CssClass += " pfitem";
        }
        else if (e.Row.RowType == DataControlRowType.Header)
        {
            e.Row.CssClass += " pfhead";
        }

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            Label LastTradedPriceLabel = (Label)e.Row.FindControl("LastTradedPriceLabel");
            // Text that parses to NaN is left as bound; otherwise, for example, "12.5" becomes
            // "12.50".
            if (!string.IsNullOrEmpty(LastTradedPriceLabel.Text) && !double.IsNaN(Convert.ToDouble(LastTradedPriceLabel.Text)))
            {
                LastTradedPriceLabel.Text = Convert.ToDouble(LastTradedPriceLabel.Text).ToString("0.00");
            }

            Label PercentChangeLabel = (Label)e.Row.FindControl("PercentChangeLabel");
            double dPercentChangeLabel = 0;
            if (!string.IsNullOrEmpty(PercentChangeLabel.Text))
            {
                dPercentChangeLabel = Convert.ToDouble(PercentChangeLabel.Text);
            }


            // Only positive values are reformatted. For example, 1.5 becomes "+1.50", while zero
            // or negative text keeps its bound form.
            if (dPercentChangeLabel > 0)
            {
                PercentChangeLabel.Text = "+" + dPercentChangeLabel.ToString("0.00");
            }

            Label ActualChangeLabel = (Label)e.Row.FindControl("ActualChangeLabel");

            double dActualChangeLabel = 0;
            if (!string.IsNullOrEmpty(ActualChangeLabel.Text) && !double.IsNaN(Convert.ToDouble(ActualChangeLabel.Text)))
            {
                dActualChangeLabel = Convert.ToDouble(ActualChangeLabel.Text);
            }

            // Rounding happens before coloring, so -0.004 rounds to 0 and gets no color, matching
            // the "0.00" shown.
            ChangeDecimalPlaces(ActualChangeLabel, ref dActualChangeLabel);
            ChangeColor(ActualChangeLabel, dActualChangeLabel);

            ActualChangeLabel.Text = dActualChangeLabel.ToString("0.00");

            Label AverageBuyPriceLabel = (Label)e.Row.FindControl("AverageBuyPriceLabel");
            double dAverageBuyPriceLabel = 0;

            if (!string.IsNullOrEmpty(AverageBuyPriceLabel.Text) && !double.IsNaN(Convert.ToDouble(AverageBuyPriceLabel.Text)))
            {
                dAverageBuyPriceLabel = Convert.ToDouble(AverageBuyPriceLabel.Text);
            }


            ChangeDecimalPlaces(AverageBuyPriceLabel, ref dAverageBuyPriceLabel);
            AverageBuyPriceLabel.Text = dAverageBuyPriceLabel.ToString("0.00");


            // The per-row percentage is only rounded; the footer percentage is worked out from the
            // totals instead.
            Label PercentUnrealizedLabel = (Label)e.Row.FindControl("PercentUnrealizedLabel");
            double dPercentUnrealizedLabel = 0;
            if (!string.IsNullOrEmpty(PercentUnrealizedLabel.Text) && !double.IsNaN(Convert.ToDouble(PercentUnrealizedLabel.Text)))
            {
                dPercentUnrealizedLabel = Convert.ToDouble(PercentUnrealizedLabel.Text);
            }


            ChangeDecimalPlaces(PercentUnrealizedLabel, ref dPercentUnrealizedLabel);
            PercentUnrealizedLabel.Text = dPercentUnrealizedLabel.ToString("0.00");

            Label UnrealizedGainLossLabel = (Label)e.Row.FindControl("UnrealizedGainLossLabel");
            double dUnrealizedGainLossLabel = 0;
            if (!string.IsNullOrEmpty(UnrealizedGainLossLabel.Text) && !double.IsNaN(Convert.ToDouble(UnrealizedGainLossLabel.Text)))
            {
                dUnrealizedGainLossLabel = Convert.ToDouble(UnrealizedGainLossLabel.Text);
            }

            ChangeDecimalPlaces(UnrealizedGainLossLabel, ref dUnrealizedGainLossLabel);
            ChangeColor(UnrealizedGainLossLabel, dUnrealizedGainLossLabel);
            // The totals add the value of each row as rounded to the two decimals shown, so the
            // footer adds up the figures in the rows.
            totalGL = totalGL + dUnrealizedGainLossLabel;
            UnrealizedGainLossLabel.Text = dUnrealizedGainLossLabel.ToString("0.00");

            Label DailyGainLossLabel = (Label)e.Row.FindControl("DailyGainLossLabel");
            double dDailyGainLossLabel = 0;
            if (!string.IsNullOrEmpty(DailyGainLossLabel.Text) && !double.IsNaN(Convert.ToDouble(DailyGainLossLabel.Text)))
            {
                dDailyGainLossLabel = Convert.ToDouble(DailyGainLossLabel.Text);
            }

            ChangeDecimalPlaces(DailyGainLossLabel, ref dDailyGainLossLabel);
            ChangeColor(DailyGainLossLabel, dDailyGainLossLabel);
            // Daily gain or loss is summed after rounding, like the unrealized total above.
            totalDailyGL = totalDailyGL + dDailyGainLossLabel;
            DailyGainLossLabel.Text = dDailyGainLossLabel.ToString("0.00");

            Label QuantityLabel = (Label)e.Row.FindControl("QuantityLabel");
            double dQuantity = 0;
            if (!string.IsNullOrEmpty(QuantityLabel.Text) && !double.IsNaN(Convert.ToDouble(QuantityLabel.Text)))
            {
                dQuantity = Convert.ToDouble(QuantityLabel.Text);
            }

            // Quantity is summed unrounded, and the footer prints it with default formatting. For
            // example, 10 and 5 give "15".
            totalQty = totalQty + dQuantity;

            Label CurrentMktValLabel = (Label)e.Row.FindControl("CurrentMarketValueLabel");
            double dCrntMktVal = 0;
            if (!string.IsNullOrEmpty(CurrentMktValLabel.Text) && !double.IsNaN(Convert.ToDouble(CurrentMktValLabel.Text)))
            {
                dCrntMktVal = Convert.ToDouble(CurrentMktValLabel.Text);
            }

            ChangeDecimalPlaces(CurrentMktValLabel, ref dCrntMktVal);
            totalCrntMktVal = totalCrntMktVal + dCrntMktVal;
            CurrentMktValLabel.Text = dCrntMktVal.ToString("0.00");

            Label InvestmentCostLabel = (Label)e.Row.FindControl("InvestmentCostLabel");
            double dInvstCost = 0;
            if (!string.IsNullOrEmpty(InvestmentCostLabel.Text) && !double.IsNaN(Convert.ToDouble(InvestmentCostLabel.Text)))
            {
                dInvstCost = Convert.ToDouble(InvestmentCostLabel.Text);
            }

            ChangeDecimalPlaces(InvestmentCostLabel, ref dInvstCost);
            totalInvstCost = totalInvstCost + dInvstCost;
            InvestmentCostLabel.Text = dInvstCost.ToString("0.00");

            
            // The arrow uses the rounded actual change, so its direction matches the figure shown
            // in the row.
            System.Web.UI.WebControls.Image ArrowImage = (System.Web.UI.WebControls.Image)e.Row.FindControl("ImageLabel");
            ChangeImage(ArrowImage, dActualChangeLabel);


        }

        // Only cells 0, 2, 4, 5 and 6 are written; cells 1 and 3 keep whatever the grid puts
        // there.
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            e.Row.Cells[0].Text = "Total";
            e.Row.Cells[0].CssClass = "fs14 ff txtbd";

            e.Row.Cells[2].Text = totalQty.ToString();
            e.Row.Cells[2].CssClass = "fs14 ff txtRt";

            e.Row.Cells[4].CssClass = "fs14 ff txtRt";
            // The market value total is shown in bold above the investment cost total.
            e.Row.Cells[4].Text = "<b>" + totalCrntMktVal.ToString("0.00") + "</b><br/>" + totalInvstCost.ToString("0.00");

            e.Row.Cells[6].Text = totalDailyGL.ToString("0.00");
            e.Row.Cells[6].CssClass = "fs14 ff txtRt txtbd";

            // A zero total counts as green here, unlike ChangeColor, which leaves zero uncolored.
            if (totalDailyGL < 0)
            {
                e.Row.Cells[6].ForeColor = Color.Red;
            }
            else
            {
                e.Row.Cells[6].ForeColor = Color.Green;
            }

            double UnrealizedGainLossPercentageTotal = 0;

            // The guard keeps a zero total cost from dividing by zero; the percentage then stays
            // at 0. For example, a value of 1100 on a cost of 1000 gives (100 / 1000) * 100 =
            // 10.00 %.
            if (totalInvstCost != 0)
            {
                UnrealizedGainLossPercentageTotal = ((totalCrntMktVal - totalInvstCost) / totalInvstCost) * 100;
                
            }


            // The amount comes from summed row values, while the percentage comes from the market
            // value and cost totals.
            e.Row.Cells[5].Text = "<b>" + totalGL.ToString("0.00") + "</b><br/>" + UnrealizedGainLossPercentageTotal.ToString("0.00") + " %";
            e.Row.Cells[5].CssClass = "fs14 ff txtRt";

            if (totalGL < 0)
            {
                e.Row.Cells[5].ForeColor = Color.Red;
            }
            else
            {
                e.Row.Cells[5].ForeColor = Color.Green;
            }


        }
    }

    #endregion

    #region Custom Methods

    //Color differentiation for Positive(Green),Negative(Red), Zero(default color) values
    public void ChangeColor(Label LabelToChange, double Value)
    {
       if (Value < 0)
        {
            LabelToChange.ForeColor = Color.Red;
        }
        else if (Value > 0)
        {
            LabelToChange.ForeColor = Color.Green;
        }
    }

    //Image differentiation for Positive(uparrow),Negative(downarrow), Zero(equal) values
    public void ChangeImage(System.Web.UI.WebControls.Image ImageToChange, double Value)
    {
        if (Value < 0)
        {
            ImageToChange.ImageUrl = LORVETRO.BasePage.IMAGESFolder + "downarrow.gif";
            ImageToChange.Visible = true;
        }
        else if (Value > 0)
        {
            ImageToChange.Visible = true;
            ImageToChange.ImageUrl = LORVETRO.BasePage.IMAGESFolder + "uparrow.gif";
        }
        else
        {
            ImageToChange.Visible = true;
            ImageToChange.ImageUrl = LORVETRO.BasePage.IMAGESFolder + "Aeq.gif";
        }

    }

    //Rounds the value to the two decimals that the grid shows
    public void ChangeDecimalPlaces(Label LabelToChange, ref double Value)
    {
        // Midpoints round away from zero, so 0.125 becomes 0.13 where the default rounding would
        // give 0.12. The label argument is not read.
        Value = Math.Round(Value, 2, MidpointRounding.AwayFromZero);
    }

    #endregion

    /// <summary>
    /// Rebinds the grid on postback, because Page_Load hides it on every request.
    /// </summary>
    protected void RefreshImageButton_Click(object sender, EventArgs e)
    {
        try
        {
            // Builds a query string from MenuId and FromSL. With both it looks like
            // ?MenuId=5&FromSL=1; with only FromSL it is ?FromSL=1.
            string strMenuId = string.Empty;
            if (Request.QueryString["MenuId"] != null)
            {
                strMenuId = "?MenuId=" + Request.QueryString["MenuId"];
            }
            if (Request.QueryString["FromSL"] != null)
            {
                if (!string.IsNullOrEmpty(strMenuId))
                {
                    strMenuId = strMenuId + "&FromSL=" + Request.QueryString["FromSL"];

                }
                else
                {
                    strMenuId = "?FromSL=" + Request.QueryString["FromSL"];
                }
            }

            // Running the fresh fetch here shows the grid or the no-data label again after
            // Page_Load hid them.
            LoadPortfolio();
        }
        catch (Exception ex)
        {
            // Errors, including the wrapped one from LoadPortfolio, are written to the log and do
            // not reach the page. After a failure both the grid and the no-data label stay hidden.
            LORVETRO.LogWriter.WriteLog("PortfolioNavigator.ascx", "lnkHoldingPortfolio_Click", ex.ToString());
        }
    }
}
