using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using FTWebControl;
using FT;
using TradingBL;
using Globals;
using GenericBL;
public partial class HoldingPortfolio : BasePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        RefreshImageButton.ImageUrl = CachedSkinFolder + SkinConst.IMG_REFRESH_ALT_SKIN;
        NoDataLabel.Text = NO_DATA_FOR_SELECTED_COMBO;
        // The indexes follow the column order in the markup, so moving or adding a column there
        // means renumbering these header assignments.
        GridView1.Columns[0].HeaderText = COMPANY_NAME;
        GridView1.Columns[1].HeaderText = LTP_CHANGE;
        GridView1.Columns[2].HeaderText = QTY;
        GridView1.Columns[3].HeaderText = AVG_BUY_PRICE;
        GridView1.Columns[4].HeaderText = MKT_VAL_INVST_COST;
        GridView1.Columns[5].HeaderText = UNREALIZED_GAIN_LOSS;
        GridView1.Columns[6].HeaderText = DAYS_GAIN_LOSS;
        // A plain Unit(20) is 20 pixels.
        GridView1.Columns[1].FooterStyle.Height = new System.Web.UI.WebControls.Unit(20);
        disclaimerURL = GlobalConstants.DISCLAIMER_URL;
        ClientLogoImage.ImageUrl = CachedSkinFolder + "General/bg_clientlogo.png";
        // The grid is hidden on every request; the page script sees its zero height and calls
        // RelaodPortfolio instead of fixing the header.
        GridView1.Visible = false;
        NoDataLabel.Visible = true;
        if (!IsPostBack)
        {
            // Set only on the first request, not on postbacks.
            PFMenu.CurrentPage = "TabletHoldingView";
        }
        NoDataLabel.Visible = false; 
        lnkDisclaimer.NavigateUrl = disclaimerURL;
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // RowIndex counts data rows from zero, so the first, third and fifth rows get grdRows.
            e.Row.CssClass = (e.Row.RowIndex % 2 == 0) ? "grdRows" : "grdAltRows";
            e.Row.Attributes.Add("onmouseover", "javascript:this.className = 'grdhighlight';");
            e.Row.Attributes.Add("onmouseout", "javascript:this.className=((this.rowIndex % 2==0) ? 'grdRows':'grdAltRows');");
            e.Row.CssClass += " pfitem";
        }
        else if (e.Row.RowType == DataControlRowType.Header)
        {
            e.Row.CssClass += " pfhead";
        }
    }
    protected void RefreshImageButton_Click(object sender, EventArgs e)
    {
        RelaodPortfolio();
    }
}
