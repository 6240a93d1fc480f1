// Stand-in for the POS staff sign-in, which is not part of this code: any Staff ID signs in.
using System;

public partial class Login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string sStaffID = Request.Form["txtStaffID"];

        // Only a non-empty posted txtStaffID is put in the session; otherwise the page just
        // renders.
        if (!String.IsNullOrEmpty(sStaffID))
        {
            Session["StaffID"] = sStaffID;
            Response.Redirect("Preferences/ShopCategoryInfo.aspx");
        }
    }
}
