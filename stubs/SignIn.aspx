<%-- Stand-in for the larger site's sign-in, which is not part of this project. It puts a User
     into the session where SessionManager reads it: ids and codes from the query string, the
     databases and the RMS queue from Web.config. Then it opens the portfolio page. --%>
<%@ Page Language="C#" %>
<%@ Import Namespace="System.Configuration" %>
<%@ Import Namespace="LORVETRO.GenericBL" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        User user = new User();
        user.UserId = int.Parse(Request.QueryString["UserId"]);
        user.GroupId = int.Parse(Request.QueryString["GroupId"] ?? "1");
        user.UserCode = Request.QueryString["UserCode"] ?? "U" + user.UserId;
        user.GroupCode = Request.QueryString["GroupCode"] ?? "G" + user.GroupId;
        user.ManagerVersion = 1;
        user.UserInfo = new UserInfo();
        user.UserInfo.OMConString = ConfigurationManager.ConnectionStrings["OMConString"].ConnectionString;
        user.UserInfo.OFConString = ConfigurationManager.ConnectionStrings["OFConString"].ConnectionString;
        user.UserInfo.RMSMsmqpath = ConfigurationManager.AppSettings["RMSMsmqpath"];
        Session["LoggedinUser"] = user;
        Response.Redirect("HoldingViewTablet.aspx");
    }
</script>
