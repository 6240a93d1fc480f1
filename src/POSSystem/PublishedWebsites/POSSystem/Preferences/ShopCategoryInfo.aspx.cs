/*
 * Lets a logged-in staff member list, rename, soft-delete and add shop categories. Each load opens
 * a database connection into the shared conn field, applies any edit or delete named by the "act"
 * request parameter, then rebuilds the category table as raw HTML. The add button's handler reuses
 * that connection, since ASP.NET runs Page_Load before click events, and then rebuilds the table
 * again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MySql.Data.MySqlClient;
using POSMySQL.POSControl;
using POSMySQL.POSUtil;
using System.Text;

public partial class Preferences_ShopCategoryInfo : System.Web.UI.Page
{
    CDBUtil dbUtil = new CDBUtil();
    MySqlConnection conn = new MySqlConnection();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without a StaffID in session, every request is sent to the login page and nothing
        // touches the database.
        if (Session["StaffID"] != null)
        {
            try
            {
                conn = dbUtil.EstablishConnection();
            }
            catch (Exception)
            {
            }

            // "s" saves a renamed category and "d" soft-deletes one. Any other value falls
            // through, so only the table is rendered.
            if (Request.Params.Get("act") != null)
            {
                switch (Request.Params.Get("act"))
                {
                    case "s":
                        UpdateShopCategoryData();
                        break;
                    case "d":
                        DeleteShopCategoryData();
                        break;
                }
            }

            // Runs after the action so the rendered list already reflects the change.
            GenShopCategoryDataHtmlTable();
        }
        else
        {           
            Response.Redirect("../Login.aspx");
        }
    }

    protected void UpdateShopCategoryData()
    {
        string sSQL = " UPDATE shopcategoryinfo SET ShopCategoryDesp=@ShopCategoryName  WHERE ShopCategoryID=@ShopCategoryId";

        MySqlCommand cmd = new MySqlCommand(sSQL, conn);
        // A missing name is sent as an empty string, so the description is cleared rather than set
        // to NULL.
        cmd.Parameters.AddWithValue("@ShopCategoryName", Request.Params.Get("ShopCategoryName") ?? "");
        cmd.Parameters.AddWithValue("@ShopCategoryId", Request.Params.Get("ShopCategoryId"));
        cmd.ExecuteNonQuery();
    }

    protected void DeleteShopCategoryData()
    {
        // Rows are flagged rather than removed. GetShopCategory hides them, but their IDs still
        // count toward GetMaxCategoryID, so a deleted ID is not handed out again.
        string sSQL = " UPDATE shopcategoryinfo SET Deleted=1 WHERE ShopCategoryID=@CatId";

        MySqlCommand cmd = new MySqlCommand(sSQL, conn);
        cmd.Parameters.AddWithValue("@CatId", Request.Params.Get("CatId"));
        cmd.ExecuteNonQuery();
    }

    protected void btnAddShopCat_Click(object sender, EventArgs e)
    {
        // An empty textbox skips the insert, but the box is still cleared and the table rebuilt.
        if (txtShopCat.Text != "")
        {
            int intMaxShopCatId = GetMaxCategoryID();

            // The insert is positional, so it depends on the table's column order: ID,
            // description, then the Deleted flag as 0.
            string sSQL = " INSERT INTO shopcategoryinfo VALUES ( \n @ShopCategoryId, @ShopCategoryName, '0' ) ";

            MySqlCommand cmd = new MySqlCommand(sSQL, conn);
            cmd.Parameters.AddWithValue("@ShopCategoryId", intMaxShopCatId);
            cmd.Parameters.AddWithValue("@ShopCategoryName", txtShopCat.Text.Trim());
            cmd.ExecuteNonQuery();
        }

        txtShopCat.Text = "";

        GenShopCategoryDataHtmlTable();

    }

    protected void GenShopCategoryDataHtmlTable()
    {      
        StringBuilder sb = new StringBuilder();

        DataTable dt = GetShopCategory();

        sb.Append("<table style=\"width:60% !important;\" class=\"blue\">");

        sb.Append("<tr>");
        sb.Append("<th class=\"smallTdHeader\">#</th><th style=\"display:none;\"></th><th class=\"smallTdHeader\">Shop Category</th><th>&nbsp;</th>");
        sb.Append("</tr>");

        sb.Append("<tbody>");

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            sb.Append("<tr class=\"data\">");

            // The # column is the 1-based display position, not the category ID.
            sb.Append("<td style=\"width:4%; text-align:right;\" class=\"smalltext\">" + (i + 1) + "</td>");
            // The hidden ID cell and the i-suffixed element IDs let the client-side onEditRow,
            // onSaveRow and onRestoreRow scripts find each row's cells by index.
            sb.Append("<td style=\"display:none\" id=\"tdShopCateId_" + i + "\">" + dt.Rows[i]["ShopCategoryID"] + " </td>");
            sb.Append("<td id=\"tdShopCateName_" + i + "\" class=\"smalltext\">" + "<a href=\"#\" title=\"Add Shop Category Data\" onclick=\"window.open('ShopCategoryData.aspx?Cat=" + dt.Rows[i]["ShopCategoryID"] + "', 'newWindow', 'width=650,height=400,location=no,menubar=no', true);\">" + HttpUtility.HtmlEncode(dt.Rows[i]["ShopCategoryDesp"]) + "</a></td>");

            // The name in the delete prompt is JavaScript-encoded and then attribute-encoded
            // because it sits in a JS string inside an HTML attribute. Confirming navigates back
            // here with act=d and the category ID.
            sb.Append("<td style=\"text-align:center; width:10%;\" class=\"smalltext\">" +
                                         "<a id=\"btnE_" + i + "\" title=\"Edit\" href=\"#\" onclick=\"onEditRow('" + i + "')\"><img src=\"../images/Backoffice/edit.png\" /></a>" +                                   
                                         "<a id=\"btnS_" + i + "\" title=\"Save\" href=\"#\" onclick=\"onSaveRow('" + i + "')\" style=\"display:none;\"><img src=\"../images/Backoffice/save.gif\" /></a>" +
                                         "<a id=\"btnD_" + i + "\" title=\"Delete\" href=\"#\" onclick=\"if(confirm('Do you want to delete " + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dt.Rows[i]["ShopCategoryDesp"].ToString())) + " ? ')) window.location='ShopCategoryInfo.aspx?act=d&CatId=" + dt.Rows[i]["ShopCategoryID"] + "';\"><img src=\"../images/Backoffice/delete.png\" /></a>" +
                                         "<a id=\"btnRe_" + i + "\" title=\"Cancel\" href=\"#\" onclick=\"onRestoreRow('" + i + "')\" style=\"display:none;\"><img src=\"../images/Backoffice/undo.png\" /></a> " +
                                     "</td>");

            sb.Append("</tr>");
        }


        sb.Append("</tbody>");
        sb.Append("</table>");

        tbContent.InnerHtml = sb.ToString();
    }

    /// <summary>
    /// Returns one more than the highest existing ID, counting soft-deleted rows.
    /// </summary>
    protected int GetMaxCategoryID()
    {
        int inMaxCategoryID = 0;

        string sSQL = "SELECT MAX(ShopCategoryID) AS MaxShopCategoryId FROM shopcategoryinfo";
        MySqlCommand cmd = new MySqlCommand(sSQL, conn);

        using (MySqlDataReader rdr = cmd.ExecuteReader())
        {
            if (rdr.Read())
            {
                // MAX over an empty table yields NULL, so the result stays 0 and the first
                // category gets ID 1. With a highest ID of 7 the method returns 8.
                if (rdr["MaxShopCategoryId"] != DBNull.Value)
                {
                    inMaxCategoryID = Convert.ToInt32(rdr["MaxShopCategoryId"]);
                }
            }
            return inMaxCategoryID + 1;
        }
    }

    protected DataTable GetShopCategory()
    {        
        // Only rows whose Deleted flag is 0 are listed.
        string sSQL = "SELECT * FROM shopcategoryinfo WHERE Deleted=0";

        return dbUtil.List(sSQL, conn); 
    }

}
