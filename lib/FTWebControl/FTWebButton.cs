/*
 * Renders a button whose inline style carries a background image, with its URL kept in view state
 * so that it survives postbacks.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FTWebControl
{
    /// <summary>A button that shows the image at ImageUrl behind its text.</summary>
    public class FTWebButton : Button
    {
        public string ImageUrl
        {
            // An unset value reads as an empty string, so callers never get null.
            get { return (string)ViewState["ImageUrl"] ?? string.Empty; }
            set { ViewState["ImageUrl"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            if (ImageUrl.Length > 0)
            {
                // ResolveClientUrl turns an app-relative path such as "~/img/a.png" into one the
                // browser can load from this page.
                writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundImage, ResolveClientUrl(ImageUrl));
            }
            base.AddAttributesToRender(writer);
        }
    }
}
