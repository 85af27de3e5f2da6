using System.Configuration;

namespace LORVETRO.GenericBL
{
    /// <summary>The portfolio's title, and the disclaimer link's text and target from the site's settings.</summary>
    public static class ConfigManager
    {
        public const string MY_PORTFOLIO = "My Portfolio";

        public static string PORTFOLIO_DISCLAIMER_TITLE
        {
            get { return ConfigurationManager.AppSettings["PortfolioDisclaimerTitle"]; }
        }

        public static string PORTFOLIO_DISCLAIMER
        {
            get { return ConfigurationManager.AppSettings["PortfolioDisclaimer"]; }
        }
    }

    /// <summary>Image files of the skin, under BasePage.CachedSkinFolder.</summary>
    public static class SkinConst
    {
        public const string IMG_REFRESH_ALT_SKIN = "General/btn_refresh.png";
    }
}
