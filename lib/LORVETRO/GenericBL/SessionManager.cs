using System.Web;

namespace LORVETRO.GenericBL
{
    /// <summary>The signed-in user, as the sign-in puts it into the session.</summary>
    public class User
    {
        public int UserId { get; set; }
        public int GroupId { get; set; }
        public string UserCode { get; set; }
        public string GroupCode { get; set; }
        public int ManagerVersion { get; set; }
        public UserInfo UserInfo { get; set; }
    }

    /// <summary>Where the user's data is held: the databases and the RMS request queue.</summary>
    public class UserInfo
    {
        public string OMConString { get; set; }
        public string OFConString { get; set; }
        public string RMSMsmqpath { get; set; }
    }

    public static class SessionManager
    {
        /// <summary>The User held in the session under "LoggedinUser", or null when nobody is signed in.</summary>
        public static User GetLoggedinUser
        {
            get { return HttpContext.Current.Session["LoggedinUser"] as User; }
        }
    }
}
