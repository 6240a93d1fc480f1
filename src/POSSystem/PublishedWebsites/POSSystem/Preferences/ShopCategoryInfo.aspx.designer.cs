public partial class Preferences_ShopCategoryInfo
{
    protected global::System.Web.UI.WebControls.TextBox txtShopCat;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tbContent;
}
