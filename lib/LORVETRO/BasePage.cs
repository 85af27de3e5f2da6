using System.Web.UI;

namespace LORVETRO
{
    /// <summary>
    /// The site's base page: the folders that pages take their scripts, images and skin from, and
    /// the texts of the grid headers and of the no-data message.
    /// </summary>
    public class BasePage : Page
    {
        public const string IMAGESFolder = "Images/";
        public const string JSFolder = "JS/";
        public const string CachedSkinFolder = "Skin/";

        public const string NO_DATA_FOR_SELECTED_COMBO = "No data for the selected combination";
        public const string COMPANY_NAME = "Company Name";
        public const string LTP_CHANGE = "LTP & Change";
        public const string QTY = "Qty";
        public const string AVG_BUY_PRICE = "Avg Buy Price";
        public const string MKT_VAL_INVST_COST = "Current Mkt. Value <br/> Investment Cost";
        public const string UNREALIZED_GAIN_LOSS = "Unrealized <br/>Gain/ Loss";
        public const string DAYS_GAIN_LOSS = "Day's Gain/Loss";

        protected string disclaimerURL;
    }
}
